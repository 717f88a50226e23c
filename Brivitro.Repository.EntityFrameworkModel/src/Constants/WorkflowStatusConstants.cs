using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Constants
{
    public static class WorkflowStatusConstants
    {
        /// <summary>Ids of the seeded workflow statuses (workflow_statuses): Staged comes before Published.</summary>
        public const int Staged = 1;
        public const int Published = 2;
    }
}
