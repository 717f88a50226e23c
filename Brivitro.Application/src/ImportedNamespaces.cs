// Namespaces that the files of this project import with a using directive but from which they call no type
// (no file of the repository declares them). They are declared here, empty, so that those using lines stand.

namespace Brivitro.Application.Authorizers { }
namespace Brivitro.Application.Common.DataModelMappings { }
namespace Brivitro.Application.Common.Errors { }
namespace Brivitro.Application.Common.Extensions.Mappings { }
namespace Brivitro.Application.Common.Grid.Helpers { }
namespace Brivitro.Application.Common.Grid.Interfaces { }
namespace Brivitro.Application.Common.Grid.Interfaces.Helpers { }
namespace Brivitro.Application.Common.Grid.Validation { }
namespace Brivitro.Application.Common.Helpers.Extensions { }
namespace Brivitro.Application.Common.Interfaces.Mediator.Query { }
namespace Brivitro.Application.Common.Interfaces.Security { }
namespace Brivitro.Application.Common.Interfaces.Services { }
namespace Brivitro.Application.Common.MediatorAuthorizer.Extensions { }
namespace Brivitro.Application.Common.Results { }
namespace Brivitro.Application.Extensions { }
namespace Brivitro.Application.Features.Badges.Dtos { }
namespace Brivitro.Application.Features.Badges.Queries.GetBadgesForObject { }
namespace Brivitro.Application.Features.Badges.Requests { }
namespace Brivitro.Application.Features.CheckIn.Services { }
namespace Brivitro.Application.Features.Columns.Models { }
namespace Brivitro.Application.Features.DataLineage.Validations { }
namespace Brivitro.Application.Features.DataSources.Queries.GetDatabases { }
namespace Brivitro.Application.Features.Domains.Queries.GetDomain { }
namespace Brivitro.Application.Features.Notifications.Services.Interfaces { }
namespace Brivitro.Application.Features.Objects.Common.Queries.ListObjects { }
namespace Brivitro.Application.Features.Owners.Models { }
namespace Brivitro.Application.Features.StewardHub.Extensions { }
namespace Brivitro.Application.Features.Workflows.AssetsInStatus.Common.Constants { }
namespace Brivitro.Application.Features.Workflows.Helpers { }
