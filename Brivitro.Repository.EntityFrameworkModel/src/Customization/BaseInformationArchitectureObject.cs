using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Customization
{
    public abstract class BaseInformationArchitectureObject : CustomFieldsData
    {
        public string Title { get; set; }
    }
}
