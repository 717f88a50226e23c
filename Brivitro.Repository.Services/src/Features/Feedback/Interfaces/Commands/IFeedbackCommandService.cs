/*
 * Declares one awaitable delete that takes a feedback entity object, not an id.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.Feedback.Interfaces.Commands;

public interface IFeedbackCommandService
{
    Task Delete(EntityFrameworkModel.Models.Feedback feedback);
}
