/*
 * Single read-write Name, which ISourceName builds on.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface IName
    {
        string Name { get; set; }
    }
}
