// Stand-in for EF Core's SQL Server provider (its EF.Functions), handing on to PostgreSQL: the methods
// exist only for LINQ queries; SqlServerFunctionsTranslator writes their PostgreSQL SQL.
using System;
using Microsoft.EntityFrameworkCore.Diagnostics;

namespace Microsoft.EntityFrameworkCore
{
    public static class SqlServerDbFunctionsExtensions
    {
        /// <summary>
        /// DATEDIFF(minute, startDate, endDate): the number of minute boundaries crossed from
        /// startDate to endDate.
        /// </summary>
        public static int DateDiffMinute(this DbFunctions _, DateTime startDate, DateTime endDate)
            => throw new InvalidOperationException(CoreStrings.FunctionOnClient(nameof(DateDiffMinute)));
    }
}
