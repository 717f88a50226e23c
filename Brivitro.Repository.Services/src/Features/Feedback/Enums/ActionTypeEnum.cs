/*
 * Maps comment actions (comment, open, close) to and from the upper-case strings used for them;
 * any other value or string throws NotSupportedException.
 */
using System;

namespace Brivitro.Repository.Services.Features.Feedback.Enums
{
	public static class ActionTypeEnum
	{
		public enum ActionType
		{
			Comment,
			Open,
			Close
		}

		public static string TypeToString(ActionType type)
		{
			return type switch
			{
				ActionType.Comment => "COMMENT",
				ActionType.Close => "CLOSE",
				ActionType.Open => "OPEN",
				_ => throw new NotSupportedException($"Action type: {type} is not supported")
			};
		}

		/// <summary>
		/// Matching is exact and case-sensitive, so "open" or null also throw
		/// NotSupportedException.
		/// </summary>
		public static ActionType StringToType(string type)
		{
			return type switch
			{
				"COMMENT" => ActionType.Comment,
				"OPEN" => ActionType.Open,
				"CLOSE" => ActionType.Close,
				_ => throw new NotSupportedException("Feedback type: " + type + " is not supported.")
			};
		}
	}
}
