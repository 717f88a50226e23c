/*
 * Fills numeric-field statistics from the current reader row, reading minimum, maximum, average,
 * standard deviation and variance as nullable floats.
 */
using Brivitro.DataSources.Base.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDbDataReader;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using System;
using System.Data;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model
{
    public class InitializableNumericFieldGeneralStatistics : NumericFieldGeneralStatistics, IInitializable
    {
        public virtual void Initialize(DbDataReader dbDataReader)
        {
			// Each column is read in its own try block, so a read that fails leaves only that
			// property unchanged while the remaining columns are still read.
			try
			{
				Minimum = dbDataReader.Field<float?>("minimum");
            }
            catch (Exception)
			{
			}

			try
			{
                Maximum = dbDataReader.Field<float?>("maximum");
            }
            catch (Exception)
			{
			}

			try
			{
                Average = dbDataReader.Field<float?>("average");
            }
            catch (Exception)
			{
			}

			try
			{
                StandardDeviation = dbDataReader.Field<float?>("standard_deviation");
            }
            catch (Exception)
			{
			}

			try
			{
                Variance = dbDataReader.Field<float?>("variance");
            }
            catch (Exception)
			{
			}
        }
    }
}
