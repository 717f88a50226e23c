/*
 * Turns a Databases entity into a DatabaseDTO. Every overload delegates to one
 * BaseDatabaseDTOMapper made with the builder, and stores the mapped DTO in a field before
 * returning it.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Databases.DTO;
using Brivitro.Repository.Services.JoinDefinitions;

namespace Brivitro.Repository.Services.Features.Databases.Builders;
using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;

using Databases = Brivitro.Repository.EntityFrameworkModel.Models.Databases;

public class DatabaseDTOBuilder
{
    /// <summary>
    /// Overwritten by each call, so it holds only the latest DTO.
    /// </summary>
    private DatabaseDTO result;
    private readonly BaseDatabaseDTOMapper mapper;

    public DatabaseDTOBuilder()
    {
        mapper = new BaseDatabaseDTOMapper();
    }

    public DatabaseDTO Build(Databases data)
    {
        result = mapper.Map<DatabaseDTO>(data);

        return result;
    }

    /// <summary>
    /// Same mapping as the five-argument Build, but every option has a default. The fifth mapper
    /// argument, which SelectDTO sets from a documentation-edit check, is always false here.
    /// </summary>
    public DatabaseDTO BuildDatabase(Databases data, IEnumerable<CustomFields> definitions = null, bool joinCFDefinitions = false, DatabasesJoinsEnum.DatabasesJoins[] join = null, bool hasSourceConnectionViewPermission = false)
    {
        result = mapper.Map<DatabaseDTO>(data, definitions, join, hasSourceConnectionViewPermission, false, joinCFDefinitions);

        return result;
    }

    public DatabaseDTO Build(Databases data, IEnumerable<CustomFields> definitions, bool joinCFDefinitions, DatabasesJoinsEnum.DatabasesJoins[] join, bool hasSourceConnectionViewPermission = false)
    {
        result = mapper.Map<DatabaseDTO>(data, definitions, join, hasSourceConnectionViewPermission, false, joinCFDefinitions);

        return result;
    }

    /// <summary>
    /// Requests only the DescriptionPlain join, and the other mapper parameters keep their
    /// defaults.
    /// </summary>
    public DatabaseDTO BuildReporting(Databases data)
    {
        result = mapper.Map<DatabaseDTO>(data, join: new DatabasesJoinsEnum.DatabasesJoins[]{ DatabasesJoinsEnum.DatabasesJoins.DescriptionPlain });

        return result;
    }
}
