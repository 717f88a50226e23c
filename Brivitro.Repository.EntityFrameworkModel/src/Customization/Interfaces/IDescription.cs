/*
 * Adds plain and search forms of the description to IBaseDescription; one implementing property
 * serves the repeated Description.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface IDescription : IBaseDescription
    {
        string Description { get; set; }
        string DescriptionPlain { get; set; }
        string DescriptionSearch { get; set; }
    }
}
