using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings
{
    // The link rows of a feedback list: the same columns as FeedbackWithLinkResult (mapped on its
    // own, see RepositoryDbContext).
    public class FeedbackLinkResult : FeedbackWithLinkResult
    {
    }
}
