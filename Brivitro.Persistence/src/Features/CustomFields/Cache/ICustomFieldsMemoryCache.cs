using Brivitro.MemoryCache.Base.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;
using System.Collections.Generic;
using System.Threading.Tasks;
using System;

namespace Brivitro.Persistence.Features.CustomFields.Cache;

/// <summary>
/// The cache that CustomFieldsMemoryCache fills (written from its callers).
/// </summary>
public interface ICustomFieldsMemoryCache : IBasicCache<IList<Brivitro.Repository.EntityFrameworkModel.Models.CustomFields>>
{
}
