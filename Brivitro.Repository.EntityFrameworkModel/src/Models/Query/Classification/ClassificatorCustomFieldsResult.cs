using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models.Query.Classification
{
    /// <summary>The type (DOMAIN) and classification custom fields of a policy, in ordinal order.</summary>
    public record ClassificatorCustomFieldsResult(IEnumerable<CustomFields> TypeCustomFields, IEnumerable<CustomFields> ClassificationCustomFields);
}
