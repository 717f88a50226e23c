/*
 * Immutable card data: a title, two progress values each with header and total text, and link
 * text.
 */
namespace Brivitro.Model.Data.StewardHub.Models;

public record StewardHubProgressData
(
    string Title,
    int ProgressValue1,
    string ProgressHeader1,
    string CounterTotal1,
    int ProgressValue2,
    string ProgressHeader2,
    string CounterTotal2,
    string HyperLinkText
);
