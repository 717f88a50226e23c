/*
 * Tests the prompt JSON that OpenAIParameters builds from column and table input models, the
 * cleaning of answer text, and the error results of OpenAIClient and OutputModel. Every prompt is
 * parsed with JObject, so each prompt test also checks the body is valid JSON. The tests then read
 * the model, token and message fields. The client test expects a failed call to come back as an
 * OutputModel with an error value rather than as an exception.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.OpenAI;
using Brivitro.OpenAI.Enums;
using Brivitro.OpenAI.Helpers;
using Brivitro.OpenAI.Models;
using Brivitro.OpenAI.Models.OutputModels;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Brivitro.OpenAI.Tests
{
    public class OpenAIClientTests
    {
        /// <summary>
        /// Shared by the first prompt test and the client test; its foreign key target yields the
        /// prompt's foreign key sentence.
        /// </summary>
        private static readonly ColumnInputModel Email =
            new ColumnInputModel("c1", "email", "nvarchar(200)", false, "Users", "Table", fkTargetName: "Contacts");

        [Fact]
        public void Prompt_IsTheChatRequestBuiltFromTheInputModels()
        {
            // 500 is expected back as max_tokens and 0.25 as presence_penalty.
            var parameters = new OpenAIParameters("key", OpenAIModelEnum.OpenAIModel.gpt_4, 500, 0.5, 0.7, 0.25);

            var column = JObject.Parse(parameters.GetPrompt(Email));
            Assert.Equal("gpt-4", (string)column["model"]);
            Assert.Equal(500, (int)column["max_tokens"]);
            Assert.Equal(0.25, (double)column["presence_penalty"]);
            var messages = (JArray)column["messages"];
            // Three messages in this order: the system instruction, the user's metadata, and the
            // assistant's opening line for the answer to continue.
            Assert.Equal(new[] { "system", "user", "assistant" }, messages.Select(m => (string)m["role"]));
            Assert.Contains("description for table column", (string)messages[0]["content"]);
            Assert.Contains(" Column name is email; It comes from Table named Users; Column datatype is nvarchar(200);Column is not nullable; This column is a foreign key reference to Contacts table; ",
                (string)messages[1]["content"]);
            Assert.Equal("The email column in the Users table stores", (string)messages[2]["content"]);

            // Quotes and line breaks of the current description and term definitions are cleaned
            // so the body stays valid JSON.
            var table = new BaseInputModel("t1", "Orders", "Table", "Holds \"all\"\r\norders", schema: "sales",
                relatedTerms: new List<RelatedTerm> { new RelatedTerm("Order", "A \"purchase\"") }, columns: new List<string> { "id", "total" });
            var user = (string)JObject.Parse(parameters.GetPrompt(table))["messages"][1]["content"];
            Assert.StartsWith("Please expand overview description of table", user);
            Assert.Contains("Schema of table: sales; These are column names stored inside table: id, total, ", user);
            Assert.Contains("Terms related to Table Orders: 1. Related term name: Order term definition: A 'purchase'; ", user);
            Assert.EndsWith("Current description of table is : Holds 'all'  orders;", user);
        }

        [Fact]
        public void Prompt_KeepsQuotesBackslashesAndLineBreaksOfTheMetadata()
        {
            var parameters = new OpenAIParameters("key", OpenAIModelEnum.OpenAIModel.gpt_4);
            // Column metadata keeps its quotes, backslash and line break, unlike the table
            // description above; the JSON parse shows they were escaped, not stripped.
            var column = new ColumnInputModel("c2", "st\"ate", "varchar(10)", true, "Orders", "Table", defaultValue: "'\"new\"'", calculationFormula: "a\\b\r\nc");

            var messages = (JArray)JObject.Parse(parameters.GetPrompt(column))["messages"];

            Assert.EndsWith("Default value of column is '\"new\"'; Column value is calculated with formula: a\\b\r\nc; ", (string)messages[1]["content"]);
            Assert.Equal("The st\"ate column in the Orders table stores", (string)messages[2]["content"]);
            var table = JObject.Parse(parameters.GetPrompt(new BaseInputModel("t2", "Order \"Lines\"", "Table")));
            Assert.Equal("The Order \"Lines\" table stores information about", (string)table["messages"][2]["content"]);
        }

        [Fact]
        public void Prompt_TooLongForTheModel_FallsBackToTheShortQuestion()
        {
            var parameters = new OpenAIParameters("key", OpenAIModelEnum.OpenAIModel.gpt3_5);
            // 800 column names make the full prompt too long for gpt3_5, so a single short
            // question is sent instead.
            var table = new BaseInputModel("t1", "Orders", "Table", columns: Enumerable.Range(0, 800).Select(i => "column_" + i).ToList());

            var prompt = JObject.Parse(parameters.GetPrompt(table));

            var message = Assert.Single((JArray)prompt["messages"]);
            Assert.Equal("What table Orders can hold;", (string)message["content"]);
            // Even after the long prompt is dropped, max_tokens must stay between 1 and 1399.
            Assert.InRange((int)prompt["max_tokens"], 1, 1399);
        }

        [Fact]
        public void AnswerText_IsCleaned()
        {
            var cleaner = new MessageCleaner();
            // The leading colon, line break and spaces are dropped and the first letter is
            // capitalised.
            Assert.Equal("Stores orders: one row each.", new OutputModel(cleaner.RemoveSpecialCharacters(":\n  stores orders: one row each.")).Description);
            Assert.Null(cleaner.RemoveSpecialCharacters(null));
            // A lone backslash becomes a space, e.g. c\d gives c d, and escaped quotes, like plain
            // ones, turn to single quotes.
            Assert.Equal("a  b 'q' 'x' c d", cleaner.CleanDescription("a\r\nb \"q\" \\\"x\\\" c\\d"));
        }

        [Fact]
        public async Task UnreachableServer_GivesConnectionError()
        {
            using var client = new OpenAIClient(new OpenAIParameters("key", OpenAIModelEnum.OpenAIModel.gpt_4o));

            // The failure must come back as a result carrying the input's Id, not as an exception.
            OutputModel result = await client.GetDescription(Email);

            Assert.Equal("c1", result.Id);
            Assert.Equal(OpenAIErrorEnum.OpenAIError.connection_error, result.Error);
            Assert.Null(result.Description);
            Assert.NotEmpty(result.ErrorMessage);

            // A null model is reported as input_error.
            var empty = await client.GetDescription((BaseInputModel)null);
            Assert.Equal(OpenAIErrorEnum.OpenAIError.input_error, empty.Error);
        }

        [Fact]
        public void ApiErrorReply_HidesTheEchoedKey()
        {
            // The reply echoes part of the key; OutputModel swaps the whole message for a fixed
            // text, so none of the key reaches ErrorMessage.
            var reply = new ErrorResponse { Error = new Error { Message = "Incorrect API key provided: sk-12****. You can find your API key at https://platform.openai.com/account/api-keys." } };

            var result = new OutputModel(reply);

            // An API error reply is reported as connection_error, the same value as an unreachable
            // server.
            Assert.Equal(OpenAIErrorEnum.OpenAIError.connection_error, result.Error);
            Assert.Equal("Incorrect API key provided. Please contact your admin or double check the API key in settings.", result.ErrorMessage);
        }
    }
}
