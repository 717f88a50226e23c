/*
 * Builds the JSON message arrays sent to a chat model to describe an object or one of its columns.
 * Each text goes through JsonConvert.ToString, which adds the surrounding quotes and escaping, and
 * role names come from OpenAIRoleEnum.GetRole. The main overloads frame the request with a system
 * prompt and a half-written assistant sentence. The backup overloads send a single user message
 * whose text the input model builds itself.
 */
using Brivitro.OpenAI.Enums;
using Newtonsoft.Json;

namespace Brivitro.OpenAI.Helpers;

public class MessageBuilder
{
    /// <summary>
    /// {0} is the lowercased object type and appears several times, so one string.Format argument
    /// fills every occurrence.
    /// </summary>
    private static readonly string objectSystemMessage = "You are a helpful AI assistant tasked with writing a description for {0}. Please ensure that the description does not redundantly mention the {0} properties provided by user. Please in description focus on deduced information about the content stored in a {0} based on the technical information provided by user. Avoid technical jargon and focus on presenting information in a clear and easily understandable manner";

    private static readonly string columnSystemMessage = "You are a helpful AI assistant tasked with writing a description for {0} column. Please ensure that the description does not redundantly mention the column technical properties provided by user. Please in description focus on deduced information about the content stored in a column based on the technical information provided by user. Avoid technical jargon and focus on presenting information in a clear and easily understandable manner";

    /// <summary>
    /// Ends mid-sentence so the model's reply continues it. With Name "Orders" and ObjectType
    /// "Table" it reads "The Orders table stores information about".
    /// </summary>
    private static readonly string assistantObjectMessage = "The {0} {1} stores information about";

    /// <summary>
    /// Arguments are column name, parent name and lowercased parent type, so Id, Orders and View
    /// give "The Id column in the Orders view stores".
    /// </summary>
    private static readonly string assistantColumnMessage = "The {0} column in the {1} {2} stores";

    /// <summary>
    /// Returns three messages in this order: system instructions, the user's object details, then
    /// an unfinished assistant sentence for the model to continue. Each message text is written as
    /// an escaped JSON string, so quotes, backslashes and line breaks in names keep the JSON valid.
    /// </summary>
    public static string GetMessage(BaseInputModel objectModel)
    {
        return $"[{{\"role\": \"{OpenAIRoleEnum.GetRole(OpenAIRoleEnum.OpenAIRole.system)}\", \"content\": {JsonConvert.ToString(string.Format(objectSystemMessage, objectModel.ObjectType.ToLower()))}}}," +
               $"{{\"role\": \"{OpenAIRoleEnum.GetRole(OpenAIRoleEnum.OpenAIRole.user)}\", \"content\": {JsonConvert.ToString(objectModel.GetObjectMessage())}}}," +
               $"{{\"role\": \"{OpenAIRoleEnum.GetRole(OpenAIRoleEnum.OpenAIRole.assistant)}\", \"content\": {JsonConvert.ToString(string.Format(assistantObjectMessage, objectModel.Name, objectModel.ObjectType.ToLower()))}}}]";
    }
    /// <summary>
    /// Same three-message layout as the object overload, but the system text names the parent type
    /// and the assistant sentence names both the column and its parent.
    /// </summary>
    public static string GetMessage(ColumnInputModel column)
    {
        return $"[{{\"role\": \"{OpenAIRoleEnum.GetRole(OpenAIRoleEnum.OpenAIRole.system)}\", \"content\": {JsonConvert.ToString(string.Format(columnSystemMessage, column.ParentObjectType.ToLower()))}}}," +
               $"{{\"role\": \"{OpenAIRoleEnum.GetRole(OpenAIRoleEnum.OpenAIRole.user)}\", \"content\": {JsonConvert.ToString(column.GetColumnMessage())}}}," +
               $"{{\"role\": \"{OpenAIRoleEnum.GetRole(OpenAIRoleEnum.OpenAIRole.assistant)}\", \"content\": {JsonConvert.ToString(string.Format(assistantColumnMessage, column.Name, column.ParentName, column.ParentObjectType.ToLower()))}}}]";
    }

    /// <summary>
    /// Sends only a user message, with no system prompt or assistant prefix, so all prompt text
    /// comes from GetObjectBackupMessage.
    /// </summary>
    public static string GetBackupMessage(BaseInputModel objectModel)
    {
        return $"[{{\"role\": \"{OpenAIRoleEnum.GetRole(OpenAIRoleEnum.OpenAIRole.user)}\", \"content\": {JsonConvert.ToString(objectModel.GetObjectBackupMessage())}}}]";
    }

    public static string GetBackupMessage(ColumnInputModel column)
    {
        return $"[{{\"role\": \"{OpenAIRoleEnum.GetRole(OpenAIRoleEnum.OpenAIRole.user)}\", \"content\": {JsonConvert.ToString(column.GetColumnBackupMessage())}}}]";
    }
}
