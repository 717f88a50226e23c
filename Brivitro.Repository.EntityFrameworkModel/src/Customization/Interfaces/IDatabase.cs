/*
 * Contract for an object that carries a navigation to its Databases entity.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces
{
    public interface IDatabase
    {
        Databases Database { get; set; }
    }
}
