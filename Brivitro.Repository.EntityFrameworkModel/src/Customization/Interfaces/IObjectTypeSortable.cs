using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    /// <summary>A row that OrderByObjectType can sort by its object type.</summary>
    public interface IObjectTypeSortable : IObjectType
    {
    }
}
