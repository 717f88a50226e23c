/*
 * Turns grouped feedback counts, keyed by type and resolved state, into totals per category. The
 * constructor sums the dictionary values whose group Type matches a type string, while Open
 * instead sums unresolved WARNING and COMMENT groups. The setters are private, so the totals are
 * fixed once constructed.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.Features.Feedback.DTO
{
	public class FeedbackCountsDTO
	{
		public int Open { get; private set; }
		public int Comment { get; private set; }
		public int Warning { get; private set; }
		public int Rating { get; private set; }
		public int All { get; private set; }
		public int WorkflowHistory { get; private set; }

		public FeedbackCountsDTO(Dictionary<FeedbackGroup, int> input)
		{
			Open = GetOpenCount(input);
			// Only comment groups with a non-null Resolved count here; e.g. COMMENT/null=4,
			// COMMENT/false=2 and COMMENT/true=1 give 3.
			Comment = GetCount("COMMENT", input, x => x.Resolved != null);
			Warning = GetCount("WARNING", input);
			Rating = GetCount("RATING", input);
			// ALL is read from groups whose Type is literally "ALL", not summed from the other
			// categories.
			All = GetCount("ALL", input);
			WorkflowHistory = GetCount("WORKFLOW_HISTORY", input);
		}

		/// <summary>
		/// Type is matched exactly and case-sensitively, and a type absent from the input sums to
		/// zero.
		/// </summary>
		private int GetCount(string key, Dictionary<FeedbackGroup, int> input, System.Func<FeedbackGroup, bool> additionalFilterFunc = null)
		{
			var results = input
				.Where(x => x.Key.Type.Equals(key));
			if (additionalFilterFunc != null)
			{
				results = results.Where(x => additionalFilterFunc(x.Key));
			}
			return results.Sum(x => x.Value);
		}

		private int GetOpenCount(Dictionary<FeedbackGroup, int> input)
		{
			return input
				.Where(x => x.Key.Resolved == false && (x.Key.Type.Equals("WARNING") || x.Key.Type.Equals("COMMENT")))
				.Sum(x => x.Value);
		}
	}
}
