/*
 * Inserts literal text into a command's SQL by replacing named placeholders, and returns the same
 * command for chaining.
 */
namespace Brivitro.DataSources.DbConnection.Support.Extensions
{
    using System.Data.Common;

    /// <summary>
    /// Adding custom parameters to command
    /// </summary>
    public static class DbCommandCustomParametersExtensions
    {
        public static DbCommand AddCustomParameter(this DbCommand command, string name, string value)
        {
            // Every occurrence of {@CUSTOM_PARAMETER_<name>} is replaced. For example, name TABLE
            // and value Orders turn "FROM {@CUSTOM_PARAMETER_TABLE}" into "FROM Orders". A null
            // value fails at value.ToString().
            command.CommandText = command.CommandText.Replace("{@CUSTOM_PARAMETER_" + name + "}", value.ToString());
            return command;
        }
    }
}
