/*
 * Loads one feedback record together with its user from the shared repository context and hands it
 * to a validator, which the constructor creates over that same context, before returning it.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Interfaces.Validation;
using Brivitro.Repository.Services.SqlServer.Features.Feedback.Services.Validation;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.Services;

public class FeedbackUpdateDataService : BaseService
{
    private readonly IValidationService feedbackValidationService;

    public FeedbackUpdateDataService(RepositoryDbContext repositoryContext) : base(repositoryContext)
    {
        feedbackValidationService = new FeedbackValidationService(repositoryContext);
    }

    public async Task<Brivitro.Repository.EntityFrameworkModel.Models.Feedback> GetFeedback(int feedbackId, bool noTracking = false)
    {
        // Tracking is forced first so the returned entity is watched for changes by default; when
        // noTracking is true, AsNoTracking replaces that.
        var query = RepositoryContext.Feedback.AsTracking();

        if (noTracking)
        {
            query = query.AsNoTracking();
        }

        // FirstOrDefaultAsync yields null when no row has this id; that result goes to the
        // validator together with the requested id before being returned.
        var feedback = await query.Include(x => x.User).FirstOrDefaultAsync(x => x.FeedbackId == feedbackId);

        feedbackValidationService.Validate(feedback, feedbackId);

        return feedback;
    }
}
