/*
 * Holds the code and description for each outcome of the database health check; the code becomes
 * the reported status and the description the result message.
 */
using Brivitro.Persistence.Common.Errors;

namespace Brivitro.HealthChecks.Checks.Database;

public static class DatabaseErrors
{
    public static readonly ApplicationError connectionFailed = new ApplicationError(
        "DATABASE_CONNECTION_FAILED",
        "Database connection failed");

    public static readonly ApplicationError repositoryUnstable = new ApplicationError(
        "DATABASE_REPOSITORY_UNSTABLE",
        "Repository is in unstable state");

    public static readonly ApplicationError checkFailed = new ApplicationError(
        "DATABASE_CHECK_FAILED",
        "Database health check failed");

    /// <summary>
    /// Used for the success status too, even though the class is named for errors.
    /// </summary>
    public static readonly ApplicationError healthy = new ApplicationError(
        "DATABASE_CONNECTION_HEALTHY",
        "Database connection is healthy");
}
