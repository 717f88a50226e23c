/*
 * IName plus Source; one implementing Name property satisfies both declarations.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface ISourceName : IName
    {
        string Source { get; set; }
        string Name { get; set; }
    }
}
