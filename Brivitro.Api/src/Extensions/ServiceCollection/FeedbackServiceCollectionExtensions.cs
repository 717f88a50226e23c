/*
 * Registers the feedback and feedback-comment services with the dependency injection container,
 * pairing each query, command, create, update and delete interface with its SQL Server class.
 * Every registration is scoped, so within one request scope every consumer of a given interface or
 * class receives the same instance, and disposable instances are disposed when that scope ends.
 * AddFeedback must run on the IServiceCollection during startup, before the service provider is
 * built, because registrations added afterwards are not seen by the built provider.
 */
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Interfaces;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Interfaces.Commands;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Interfaces.Queries;
using Brivitro.Repository.Services.Features.Feedback.Interfaces;
using Brivitro.Repository.Services.Features.Feedback.Interfaces.Commands;
using Brivitro.Repository.Services.Features.Feedback.Interfaces.Queries;
using Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;
using Brivitro.Repository.Services.Features.Relationships.Interfaces;
using Brivitro.Repository.Services.SqlServer.Features.Feedback.FeedbackComments.Services;
using Brivitro.Repository.Services.SqlServer.Features.Feedback.FeedbackComments.Services.Actions;
using Brivitro.Repository.Services.SqlServer.Features.Feedback.FeedbackComments.Services.Commands;
using Brivitro.Repository.Services.SqlServer.Features.Feedback.FeedbackComments.Services.Queries;
using Brivitro.Repository.Services.SqlServer.Features.Feedback.Services;
using Brivitro.Repository.Services.SqlServer.Features.Feedback.Services.Actions;
using Brivitro.Repository.Services.SqlServer.Features.Feedback.Services.Commands;
using Brivitro.Repository.Services.SqlServer.Features.Feedback.Services.Queries;
using Brivitro.Repository.Services.SqlServer.Features.Feedback.Services.Widgets;
using Brivitro.Repository.Services.SqlServer.Features.Feedback.Tools.QueryBuilders;
using Brivitro.Repository.Services.SqlServer.Features.GlossaryEntries.Services.Links;
using Brivitro.Repository.Services.SqlServer.Features.Permissions.Factories;
using Brivitro.Repository.Services.SqlServer.Features.Relationships.Services;
using Microsoft.Extensions.DependencyInjection;
using Brivitro.Repository.Services.SqlServer.Features.Following.Factories;

namespace Brivitro.Api.Extensions.ServiceCollection;

public static class FeedbackServiceCollectionExtensions
{
    /// <summary>
    /// Returns nothing, so calls cannot be chained; calling it a second time would add every
    /// registration again as a duplicate.
    /// </summary>
    public static void AddFeedback(this IServiceCollection services)
    {
        // These five classes are registered under their own type with no interface, so
        // constructors must ask for the concrete class; asking for an interface or base type would
        // not resolve them.
        services.AddScoped<FeedbackPermissionServiceFactory>();
        services.AddScoped<CommentsService>();
        services.AddScoped<ObjectFeedbackQueryBuilder>();
        services.AddScoped<FollowingObjectPermissionServiceFactory>();
        services.AddScoped<BaseCollectionFeedbackService>();
        
        // Each interface below maps to one implementation here; if another registration for the
        // same interface is added later, a constructor taking a single instance gets the later
        // one, while IEnumerable of that interface yields both.
        services.AddScoped<IRatingService, RatingService>();
        services.AddScoped<IFeedbackService, FeedbackService>();
        services.AddScoped<IFeedbackCommentsService, FeedbackCommentsService>();
        services.AddScoped<IFeedbackWriteService, FeedbackWriteService>();
        services.AddScoped<IFeedbackCommentsWriteService, FeedbackCommentsWriteService>();
        services.AddScoped<IFeedbackCommentCreateService, FeedbackCommentCreateService>();
        services.AddScoped<IFeedbackCommentUpdateService, FeedbackCommentUpdateService>();
        services.AddScoped<IFeedbackCommentDeleteService, FeedbackCommentDeleteService>();
        services.AddScoped<IFeedbackCommentQueryService, FeedbackCommentQueryService>();
        services.AddScoped<IFeedbackCommentCommandService, FeedbackCommentCommandService>();
        services.AddScoped<IFeedbackUpdateService, FeedbackUpdateService>();
        services.AddScoped<IFeedbackCreateService, FeedbackCreateService>();
        services.AddScoped<IFeedbackDeleteService, FeedbackDeleteService>();
        services.AddScoped<IFeedbackQueryService, FeedbackQueryService>();
        services.AddScoped<IFeedbackLinksQueryService, FeedbackLinksQueryService>();
        services.AddScoped<IFeedbackCommandService, FeedbackCommandService>();
        services.AddScoped<ICollectionFeedbackService, CollectionFeedbackService>();
        services.AddScoped<IObjectCollectionFeedbackService, ObjectCollectionFeedbackService>();
        services.AddScoped<IObjectCollectionFeedbackIdsService, ObjectCollectionFeedbackIdsService>();

        // Relationships and glossary-entry links are registered in this method too, so any code
        // resolving IRelationshipsService or ILinkedGlossaryEntriesService depends on AddFeedback
        // having been called.
        services.AddScoped<IRelationshipsService, DatabaseRelationshipsService>();
        services.AddScoped<ILinkedGlossaryEntriesService, LinkedGlossaryEntriesService>();
    }
    
}
