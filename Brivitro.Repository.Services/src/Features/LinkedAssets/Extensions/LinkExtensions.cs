/*
 * Set-style filters and mappers for link records, used to compare link lists and to turn plain
 * links into area, domain and glossary rows. The generic filters match on ObjectId plus ObjectType
 * compared case-insensitively through ToLower, while the area and domain filters match on ids
 * only. Every method returns a deferred LINQ sequence, so nothing runs until enumeration, and the
 * right-hand list is scanned again for every left element.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.LinkedAssets.Extensions;

public static class LinkExtensions
{
    /// <summary>
    /// Keeps the left links that have no match in right. For left (5,"Table"),(7,"Report") and
    /// right (5,"TABLE") it yields only (7,"Report"). ObjectType must be non-null on both sides for
    /// ToLower.
    /// </summary>
    public static IEnumerable<ILink> ExceptLinks(this IEnumerable<ILink> left, IEnumerable<ILink> right)
    {
        return left.Where(x => !right.Any(l => x.ObjectId == l.ObjectId && x.ObjectType.ToLower() == l.ObjectType.ToLower()));
    }
    
    /// <summary>
    /// Opposite of ExceptLinks: the same example yields only (5,"Table"). Left order and duplicates
    /// are kept.
    /// </summary>
    public static IEnumerable<ILink> InterceptLinks(this IEnumerable<ILink> left, IEnumerable<ILink> right)
    {
        return left.Where(x => right.Any(l => x.ObjectId == l.ObjectId && x.ObjectType.ToLower() == l.ObjectType.ToLower()));
    }
    
    /// <summary>
    /// Each right link's ObjectId is read as an area id, and object types are not compared.
    /// </summary>
    public static IEnumerable<ILink> InterceptAreaLinks(this IEnumerable<AreaLinks> left, IEnumerable<ILink> right)
    {
        return left.Where(x => right.Any(l => x.AreaId == l.ObjectId));
    }
    
    public static IEnumerable<ILink> InterceptDomainLinks(this IEnumerable<DomainLinks> left, IEnumerable<ILink> right)
    {
        return left.Where(x => right.Any(l => x.DomainId == l.ObjectId));
    }
    
    public static IEnumerable<ILink> ExceptAreaLinks(this IEnumerable<AreaLinks> left, IEnumerable<AreaLinks> right)
    {
        return left.Where(x => !right.Any(l => x.AreaId == l.AreaId));
    }
    
    public static IEnumerable<ILink> ExceptDomainLinks(this IEnumerable<DomainLinks> left, IEnumerable<DomainLinks> right)
    {
        return left.Where(x => !right.Any(l => x.DomainId == l.DomainId));
    }
    
    public static IEnumerable<AreaLinks> MapToAreaLinks(this IEnumerable<ILink> links, int areaId)
    {
        return links.Select(x => new AreaLinks
        {
            AreaId = areaId,
            ObjectType = x.ObjectType,
            ObjectId = x.ObjectId,
        });
    }
    
    public static IEnumerable<DomainLinks> MapToDomainLinks(this IEnumerable<ILink> links, int domainId)
    {
        return links.Select(x => new DomainLinks
        {
            DomainId = domainId,
            ObjectType = x.ObjectType,
            ObjectId = x.ObjectId,
        });
    }

    /// <summary>
    /// The mapping is inverted here: each input link's ObjectId becomes the domain id, and the
    /// single given object becomes the member of every row.
    /// </summary>
    public static IEnumerable<DomainLinks> MapContainersToDomainLinks(this IEnumerable<ILink> links, int objectId, string objectType)
    {
        return links.Select(x => new DomainLinks
        {
            DomainId = x.ObjectId,
            ObjectType = objectType,
            ObjectId = objectId
        });
    }
    
    /// <summary>
    /// Same inversion as the domain version, with each input link's ObjectId becoming the area id.
    /// </summary>
    public static IEnumerable<AreaLinks> MapContainersToAreaLinks(this IEnumerable<ILink> links, int objectId, string objectType)
    {
        return links.Select(x => new AreaLinks
        {
            AreaId = x.ObjectId,
            ObjectType = objectType,
            ObjectId = objectId
        });
    }

    public static IEnumerable<GlossaryMappings> MapToGlossaryMapping(this IEnumerable<ILink> links, int entryId)
    {
        return links.Select(x => new GlossaryMappings
        {
            TermId = entryId,
            ObjectType = x.ObjectType,
            ObjectId = x.ObjectId
        });
    }
}
