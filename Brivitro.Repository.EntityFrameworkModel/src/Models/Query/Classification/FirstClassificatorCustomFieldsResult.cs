using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models.Query.Classification
{
    /// <summary>The first type (DOMAIN) and classification custom field of a policy; either may be null.</summary>
    public record FirstClassificatorCustomFieldsResult(CustomFields TypeCustomField, CustomFields ClassificationCustomField);
}
