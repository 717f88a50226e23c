/*
 * Checks a set of ILink objects and returns a LinksValidationResult. The optional predicate over
 * IObjectTypeSupportShared may be left null.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.Services.Features.LinkedAssets.Models;
using Brivitro.Shared.ObjectTypesSupport;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.LinkedAssets.Interfaces
{
    public interface ILinksValidationService
    {
        Task<LinksValidationResult> ValidateLinks(IEnumerable<ILink> objectsToLink, Func<IObjectTypeSupportShared, bool> supportPredicate = null);
    }
}
