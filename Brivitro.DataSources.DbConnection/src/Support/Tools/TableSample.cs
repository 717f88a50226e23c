/*
 * Computes sampling inputs for taking a limited number of rows: a sample percentage and a random
 * offset.
 */
namespace Brivitro.DataSources.DbConnection.Support.Tools
{
    using System;
    using System.Linq;

    public static class TableSample
    {
        public static double GetSamplePercent(long rowsCount, int rowsToReturnCount)
        {
            double minValue = 0.000001;
            double maxValue = 99.99;

            double value = maxValue;
            if (rowsCount != 0)
            {
                // Clamped to the range 0.000001 to 99.99. For example, 500 of 1,000,000 rows gives
                // 0.05; 0 rows keeps 99.99.
                value = Math.Min(Math.Max(((rowsToReturnCount * 100d) / rowsCount), minValue), maxValue);
            }
            return value;
        }

        public static int GetOffsetValue(long rowsCount, int rowsToReturnCount, Random random)
        {
            // The bound is the row count, capped at int.MaxValue, minus the rows wanted, never
            // below 0. For example, 1,000 rows and 100 wanted gives 0..899, and Next(0, 0) returns
            // 0.
            int max = Math.Max((int)(Math.Min(int.MaxValue, rowsCount)) - rowsToReturnCount, 0);
            return random.Next(0, max);
        }
    }
}
