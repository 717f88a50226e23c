/*
 * Asks to set the title of the data source with the given id.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.DataSources.Commands.UpdateDataSourceTitle;

public record UpdateDataSourceTitleCommand(int Id, string Title) : ICommandRequest;
