/*
 * Command renaming the report with the given id to the given title.
 */
namespace Brivitro.Application.Features.Reports.Commands.UpdateReportTitle;

using Brivitro.Application.Common.Interfaces.Mediator;

public record UpdateReportTitleCommand(int Id, string Title) : ICommandRequest;
