/*
 * Common view of a feedback item: type, comment, last change time, a nullable resolved flag and a
 * nullable rating.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings
{
    public interface IFeedback
    {
        bool? Resolved { get; set; }
        string Type { get; set; }
        string Comment { get; set; }
        DateTime LastModificationDate { get; set; }
        int? Rating { get; set; }
    }
}
