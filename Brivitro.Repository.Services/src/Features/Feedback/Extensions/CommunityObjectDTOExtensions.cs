/*
 * Builds CommunityObjectDTO values from query results by looking up the matching records by
 * feedback ID and passing them through CommunityObjectDTOBuilder. The ID-result overloads find the
 * workflow history row or the feedback row and then build or delegate. The feedback overload
 * gathers the link, comment total and comments for that ID, then applies the default, feedback and
 * link steps in that order. The FeedbackLinkResult overload copies each link into a
 * FeedbackWithLinkResult, so both link shapes share one implementation.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.CommonModels.Models.DataSources;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.Feedback.Builders;
using Brivitro.Repository.Services.Features.Feedback.DTO;

namespace Brivitro.Repository.Services.Features.Feedback.Extensions;

public static class CommunityObjectDTOExtensions
{
	/// <summary>
	/// Treats the ID result's FeedbackId as a workflow history ID. A null input returns null, and a
	/// missing or null history list passes a null history on to the builder.
	/// </summary>
	public static CommunityObjectDTO CreateDTOFromWorkflow(
								this ObjectFeedbackIDsResult communityIdObject,
								IEnumerable<WorkflowStatusHistory> workflowHistories)
	{
		if (communityIdObject == null)
			return null;

		var workflowHistoryId = communityIdObject.FeedbackId;

		var workflowHistory = workflowHistories?.FirstOrDefault(wh => wh.WorkflowStatusHistoryId == workflowHistoryId);

		var defaultBuilder = new CommunityObjectDTOBuilder().DefaultFromWorkflowHistory(workflowHistory);
		return defaultBuilder
			.AppendWorkflow(workflowHistory)
			.GetDTO();
	}

	/// <summary>
	/// A null ID result returns null. If no link row has the ID, the inner overload receives null
	/// feedback and also returns null.
	/// </summary>
	public static CommunityObjectDTO CreateDTOFromFeedback(
		this ObjectFeedbackIDsResult communityIdObject,
		IEnumerable<FeedbackWithLinkResult> feedbackWithLinks,
		Dictionary<int, int> feedbackTotalComments,
		IEnumerable<FeedbackCommentsResult> comments,
		IEnumerable<SimpleDataSourceModel> dataSources)
	{
		if (communityIdObject == null)
			return null;

		var feedbackId = communityIdObject.FeedbackId;

		// The matching link row itself serves as the feedback, so link results must also carry the
		// feedback and user data.
		return CreateDTOFromFeedback(
				feedbackWithLinks?.FirstOrDefault(feedback => feedback.FeedbackId == feedbackId),
				feedbackWithLinks,
				feedbackTotalComments,
				comments,
				dataSources);
	}

	public static CommunityObjectDTO CreateDTOFromFeedback(
		this IFeedbackWithUser feedback,
		IEnumerable<FeedbackWithLinkResult> feedbackWithLinks,
		Dictionary<int, int> feedbackTotalComments,
		IEnumerable<FeedbackCommentsResult> comments,
		IEnumerable<SimpleDataSourceModel> dataSources)
	{
		if (feedback == null)
			return null;

		var feedbackId = feedback.FeedbackId;

		// When no link row matches, null is handed to AppendLink unchanged.
		var result = feedbackWithLinks?.FirstOrDefault(c => (c.FeedbackId == feedbackId));
		// Yields 0 when the feedback has no entry, but feedbackTotalComments itself must not be
		// null, unlike the other collections, which are null-checked.
		var totalComments = feedbackTotalComments.GetValueOrDefault(feedbackId);
		// Lazy filter keeping only comments for this feedback; it is null when comments is null.
		var commentsForFeedback = comments?.Where(x => x.FeedbackId == feedbackId);
		var defaultBuilder = new CommunityObjectDTOBuilder().DefaultFromFeedback(feedback);
		return defaultBuilder
			.AppendFeedback(feedback, commentsForFeedback, totalComments)
			.AppendLink(result, dataSources)
			.GetDTO();
	}

	public static CommunityObjectDTO CreateDTOFromFeedback(
					this IFeedbackWithUser feedback,
					IEnumerable<FeedbackLinkResult> feedbackWithLinks,
					Dictionary<int, int> feedbackTotalComments,
					IEnumerable<FeedbackCommentsResult> comments,
					IEnumerable<SimpleDataSourceModel> dataSources)
	{
		// Copies each field one to one, and the copy is lazy. feedbackWithLinks must be non-null,
		// since Select is called on it directly.
		var transform = feedbackWithLinks.Select(data => new FeedbackWithLinkResult
		{
			FeedbackId = data.FeedbackId,
			ObjectType = data.ObjectType,
			ObjectId = data.ObjectId,
			Schema = data.Schema,
			Name = data.Name,
			Title = data.Title,
			Source = data.Source,
			Status = data.Status,
			Subtype = data.Subtype,
			Path = data.Path,
			ParentName = data.ParentName,
			ParentObjectId = data.ParentObjectId,
			ParentSchema = data.ParentSchema,
			ParentSource = data.ParentSource,
			ParentStatus = data.ParentStatus,
			ParentSubtype = data.ParentSubtype,
			ParentTitle = data.ParentTitle,
			ParentType = data.ParentType,
			IconId = data.IconId,
			ContainerId = data.ContainerId
		});
		// Because transform's element type is FeedbackWithLinkResult, this call resolves to that
		// overload rather than back into this method; a null feedback then returns null there.
		return CreateDTOFromFeedback(feedback: feedback, feedbackWithLinks: transform, feedbackTotalComments, comments, dataSources);
	}
}
