/*
 * Provides an EF Core execution strategy that retries an operation only when SQL Server reports
 * error number 596, and a factory that builds it with at most two retries and a two-second cap on
 * the delay between attempts. Any other exception is not treated as retryable by this strategy.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using System;

namespace Brivitro.Repository.Services.SqlServer.Context.Strategies
{
    public class SessionKillStrategy : ExecutionStrategy
    {
        private const int SESSION_IS_IN_THE_KILL_STATE_ERROR_NUMBER = 596;
        public SessionKillStrategy(DbContext dbContext, int maxRetryCount, TimeSpan maxRetryDelay) : base(dbContext, maxRetryCount, maxRetryDelay)
        {
        }

        protected override bool ShouldRetryOn(Exception exception)
        {
            return exception is SqlException e && e.Number == SESSION_IS_IN_THE_KILL_STATE_ERROR_NUMBER;
        }
    }

    public static class SessionKillStrategyFactory
    {
        private static readonly TimeSpan maxRetryDelay = TimeSpan.FromSeconds(2);
        private const int MAX_RETRY_COUNT = 2;

        public static SessionKillStrategy Create(DbContext dbContext) => new SessionKillStrategy(dbContext, MAX_RETRY_COUNT, maxRetryDelay);
    }
}
