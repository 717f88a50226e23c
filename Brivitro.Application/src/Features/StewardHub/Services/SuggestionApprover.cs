/*
 * Marks suggestions as approved or rejected in memory, stamping each with the current user's login
 * and the database server's current time; no save happens here, so persisting is left to the
 * caller.
 */
using Brivitro.Persistence;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.User;

namespace Brivitro.Application.Features.StewardHub.Services;

public class SuggestionApprover : ISuggestionApprover
{
  private readonly IBaseCurrentUserService _currentUserService;
  private readonly IUnitOfWork _unitOfWork;

  public SuggestionApprover(IBaseCurrentUserService currentUserService, IUnitOfWork unitOfWork)
  {
    _currentUserService = currentUserService;
    _unitOfWork = unitOfWork;
  }
  
  public void ApproveSuggestions<T>(IList<T> suggestions) where T : ApprovableSuggestion
  {
    foreach (var suggestion in suggestions)
    {
      suggestion.Approved = true;
      suggestion.ApprovedBy = _currentUserService.Login;
      // The time is fetched once per suggestion, so items in one batch can differ slightly; an
      // empty list changes nothing.
      suggestion.ApprovedAt = _unitOfWork.DatabaseInfoRepository.GetDatabaseDateTimeNow();
    }
  }

  public void RejectSuggestions<T>(IList<T> suggestions) where T : ApprovableSuggestion
  {
    foreach (var suggestion in suggestions)
    {
      // A rejection still sets ApprovedBy and ApprovedAt, recording who decided and when.
      suggestion.Approved = false;
      suggestion.ApprovedBy = _currentUserService.Login;
      suggestion.ApprovedAt = _unitOfWork.DatabaseInfoRepository.GetDatabaseDateTimeNow();
    }
  }
}
