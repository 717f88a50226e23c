/*
 * Input holding the objects to link and the containers they may be linked to, each given as an
 * ObjectIdWithType.
 */
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Application.Features.StewardHub.Models;

public class LinkObjectsToDomainsModel
{
    public List<ObjectIdWithType> ObjectList { get; init; }
    public List<ObjectIdWithType> LinkableContainerList { get; init; }
}
