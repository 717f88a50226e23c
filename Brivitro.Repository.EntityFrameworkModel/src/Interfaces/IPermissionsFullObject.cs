/*
 * Empty marker interface; implementing it adds no members.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Interfaces
{
    public interface IPermissionsFullObject
    {

    }
}
