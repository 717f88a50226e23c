/*
 * Adds an integer Id and a Description to IBaseSCTChange; ColumnsChanges implements it.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface ISCTChange : IBaseSCTChange
    {
        int Id { get; set; }
        string Description { get; set; }
    }
}
