/*
 * A feedback row with exactly the members of ObjectFeedbackIDsResult, mapped as its own type.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings
{
    public class FeedbackResult : ObjectFeedbackIDsResult
    {

    }
}
