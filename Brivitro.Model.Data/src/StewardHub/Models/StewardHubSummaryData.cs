/*
 * Immutable caption, progress description and link text for a summary.
 */
namespace Brivitro.Model.Data.StewardHub.Models;

public record StewardHubSummaryData
(
    string Caption,
    string ProgressDescription,
    string LinkText
);
