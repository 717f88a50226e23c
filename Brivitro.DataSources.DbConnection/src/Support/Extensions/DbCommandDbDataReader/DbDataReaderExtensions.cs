/*
 * Reads typed values from the current row of a DbDataReader by column name or index, converting
 * through DbCommandExecuteExtensions.ConvertValue, and checks whether a column name is present.
 */
namespace Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDbDataReader
{
    using System;
    using System.Data.Common;

    /// <summary>
    /// Provides extensions to work with DbDataReader.
    /// </summary>
    public static class DbDataReaderExtensions
    {
        /// <summary>
        /// Gets value from column identified by column name.
        /// </summary>
        public static T Field<T>(this DbDataReader dbDataReader, string columnName)
        {
            // An IndexOutOfRangeException from the indexer is rethrown with the column name. Any
            // other failure, such as ConvertValue rejecting NULL for a non-nullable value type or
            // an unsupported T, becomes a plain Exception naming the column and T, with the
            // original as inner exception.
            try
            {
                return Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandExecuteExtensions.ConvertValue<T>(dbDataReader[columnName]);
            }
            catch (IndexOutOfRangeException exc)
            {
                throw new IndexOutOfRangeException($"Column \"{columnName}\" not exist.", exc);
            }
            catch (Exception exc)
            {
                throw new Exception($"Unable to convert value from column \"{columnName}\" as type {typeof(T)}.", exc);
            }
        }

        /// <summary>
        /// Gets value from column identified by column number.
        /// </summary>
        public static T Field<T>(this DbDataReader dbDataReader, int columnIndex)
        {
            // Same wrapping as the by-name overload, but the messages report the column index
            // instead of a name.
            try
            {
                return Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandExecuteExtensions.ConvertValue<T>(dbDataReader[columnIndex]);
            }
            catch (IndexOutOfRangeException exc)
            {
                throw new IndexOutOfRangeException($"Column with index {columnIndex} not exist.", exc);
            }
            catch (Exception exc)
            {
                throw new Exception($"Unable to convert value from column {columnIndex} as type {typeof(T)}.", exc);
            }
        }

        /// <summary>
        /// Checks if column identified by column name exists in reader.
        /// </summary>
        public static bool HasColumn(this DbDataReader dbDataReader, string columnName)
        {
            // Linear scan of column names using an invariant, case-insensitive compare, so "ID"
            // matches "Id". A reader with no columns returns false.
            for (int i = 0; i < dbDataReader.FieldCount; i++)
            {
                if (dbDataReader.GetName(i).Equals(columnName, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }
            return false;
        }
    }
}
