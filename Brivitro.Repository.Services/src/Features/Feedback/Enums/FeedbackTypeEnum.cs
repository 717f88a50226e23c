/*
 * Converts feedback types between the enum, upper-case storage strings such as WORKFLOW_HISTORY,
 * and display names. Each switch covers all four members, and any unmatched value or string throws
 * NotSupportedException.
 */
using System;

namespace Brivitro.Repository.Services.Features.Feedback.Enums
{
	public static class FeedbackTypeEnum
	{
		public enum FeedbackType
		{
			Warning,
			Rating,
			Comment,
			WorkflowHistory
		}

		/// <summary>
		/// FeedbackInformationComment lower-cases these names; e.g. WorkflowHistory becomes
		/// "workflow history".
		/// </summary>
		public static string TypeToDisplayName(FeedbackType type)
		{
			return type switch
			{
				FeedbackType.Comment => "Comment",
				FeedbackType.Warning => "Warning",
				FeedbackType.Rating => "Rating",
				FeedbackType.WorkflowHistory => "Workflow history",
				_ => throw new NotSupportedException($"Feedback type: {type} is not supported.")
			};
		}

		/// <summary>
		/// Turns a nullable resolved flag into a label: true gives "Closed", false gives "Opened",
		/// and null gives an empty string.
		/// </summary>
		public static string ResolvedState(bool? resolved)
		{
			if (resolved == true)
			{
				return "Closed";
			}
			if (resolved == false)
			{
				return "Opened";
			}
			return string.Empty;
		}

		/// <summary>
		/// Case-sensitive: lower-case or null input throws, and FeedbackTypeService passes its raw
		/// input here before upper-casing its own output.
		/// </summary>
		public static FeedbackType StringToType(string type)
		{
			return type switch
			{
				"COMMENT" => FeedbackType.Comment,
				"WARNING" => FeedbackType.Warning,
				"RATING" => FeedbackType.Rating,
				"WORKFLOW_HISTORY" => FeedbackType.WorkflowHistory,
				_ => throw new NotSupportedException("Feedback type: " + type + " is not supported.")
			};
		}

		public static string TypeToString(FeedbackType type)
		{
			return type switch
			{
				FeedbackType.Comment => "COMMENT",
				FeedbackType.Warning => "WARNING",
				FeedbackType.Rating => "RATING",
				FeedbackType.WorkflowHistory => "WORKFLOW_HISTORY",
				_ => throw new NotSupportedException($"Feedback type: {type} is not supported.")
			};
		}
	}
}
