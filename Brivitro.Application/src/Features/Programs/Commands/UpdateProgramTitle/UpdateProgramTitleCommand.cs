/*
 * Command carrying a program id and the new title to store.
 */
using Brivitro.Application.Common.Interfaces.Mediator;

namespace Brivitro.Application.Features.Programs.Commands.UpdateProgramTitle;

public record UpdateProgramTitleCommand(int Id, string Title) : ICommandRequest;
