/*
 * Fills a BaseObjectDTO-derived T from a database object, then attaches nested parts through
 * chained calls. BuildLinkedDataAsset creates the result and runs Default. Each Join method
 * overwrites one property of that result by delegating to a join-method helper made in the
 * constructor, then returns the builder so calls can chain. Within this class only
 * BuildLinkedDataAsset assigns result, so Default and the Join methods need a result that was
 * already created, either there or by a subclass through the protected field.
 */
using Brivitro.Application.Common.Interfaces;
using Brivitro.Application.Common.Tools;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.Databases.Builders;
using Brivitro.Repository.Services.Features.DatabasesShared.DTO;
using Brivitro.Repository.Services.JoinMethods;
using Brivitro.Repository.Services.Tools;


using CustomFieldsData = Brivitro.Repository.EntityFrameworkModel.Customization.CustomFieldsData;

namespace Brivitro.Repository.Services.Builders;

public class BaseObjectDTOBuilder<T> where T : BaseObjectDTO, new()
{
    /// <summary>
    /// The object being built. All chained calls share it, and each BuildLinkedDataAsset replaces
    /// it, so a builder holds one object at a time.
    /// </summary>
    protected T result;

    /// <summary>
    /// The helpers are created once per builder and reused by every Join call.
    /// </summary>
    private readonly DatabaseJoinMethod databaseJoin;
    private readonly DatabaseObjectMetadataDTOJoinMethod metadataDtoBuilder;
    private readonly CustomFieldJoinMethod customFieldsJoin;
    private readonly DescriptionJoinMethod descriptionJoin;
    private readonly PlainDescriptionJoinMethod plainDescriptionJoin;

    protected (IEnumerable<RoleAction> baseActions, IEnumerable<(int, List<RoleAction>)> extendedActions) actions;

    public BaseObjectDTOBuilder()
    {
        databaseJoin = new DatabaseJoinMethod();
        metadataDtoBuilder = new DatabaseObjectMetadataDTOJoinMethod();
        customFieldsJoin = new CustomFieldJoinMethod();
        descriptionJoin = new DescriptionJoinMethod();
        plainDescriptionJoin = new PlainDescriptionJoinMethod();
    }

    public T BuildLinkedDataAsset(BaseDatabaseObject databaseObject, bool showSchema)
    {
        result = new T();

        Default(databaseObject, showSchema);

        // Replaces the Database that Default set, using the three-argument Map call, which passes
        // no hasSourceConnectionView value.
        result.Database = new BaseDatabaseDTOMapper().Map<BaseDatabaseDTO>(databaseObject.Database, null, null);

        return result;
    }

    public BaseObjectDTOBuilder<T> Default(BaseDatabaseObject databaseObject, bool showSchema, bool hasSourceConnectionView = false)
    {
        // Null input leaves result untouched and still returns the builder, so a chain can
        // continue.
        if (databaseObject == null)
        {
            return this;
        }

        result.Id = databaseObject.Id;
        result.Class = ClassService.GetClass(databaseObject.ObjectType);
        result.DatabaseId = databaseObject.DatabaseId;
        // Both display names depend on showSchema; only the first also receives Title.
        result.DisplayName = DisplayNameHelper.GetDisplayName(databaseObject.Schema, databaseObject.Name, databaseObject.Title, showSchema);
        result.DisplayNameWithoutTitle = DisplayNameHelper.GetDisplayNameWithoutTitle(databaseObject.Schema, databaseObject.Name, showSchema);
        result.Name = databaseObject.Name;
        result.Schema = databaseObject.Schema;
        result.Source = SourceService.GetSource(databaseObject.Source);
        result.Status = StatusService.GetStatus(databaseObject.Status);
        result.Title = databaseObject.Title;
        result.Type = TypeService.GetType(databaseObject.ObjectType, databaseObject.Subtype);
        // Mapped only when the object has a Database; otherwise the property is set to null,
        // overwriting any earlier value.
        result.Database = databaseObject.Database != null ? new BaseDatabaseDTOMapper().Map<BaseDatabaseDTO>(databaseObject.Database, null, null, hasSourceConnectionView) : null;

        return this;
    }

    /// <summary>
    /// join holds the enum values handed on to the helper; TJoin must be a non-nullable enum type.
    /// </summary>
    public BaseObjectDTOBuilder<T> JoinDatabase<TJoin>(IDatabase data, TJoin[] join = null, bool hasSourceConnectionViewPermission = false) where TJoin : struct, Enum
    {
        result.Database = databaseJoin.JoinDatabase(data, join, hasSourceConnectionViewPermission);
        return this;
    }

    public BaseObjectDTOBuilder<T> JoinMetadata<TJoin>(IDatabaseObjectMetadata data, TJoin[] join = null) where TJoin : struct, Enum
    {
        result.Metadata = metadataDtoBuilder.JoinMetadata(data, join);
        return this;
    }

    public BaseObjectDTOBuilder<T> JoinCustomFields(CustomFieldsData data, IEnumerable<CustomFields> definitions = null)
    {
        // The helper takes definitions first and data second, the reverse of this method's
        // parameter order.
        result.CustomFields = customFieldsJoin.JoinCustomFields(definitions, data);
        return this;
    }

    public BaseObjectDTOBuilder<T> JoinDescription<TJoin>(IDescription data, TJoin[] join = null) where TJoin : struct, Enum
    {
        result.Description = descriptionJoin.JoinDescription(data, join);
        return this;
    }

    public BaseObjectDTOBuilder<T> JoinDescriptionSource<TJoin>(BaseDatabaseObject databaseObject, TJoin[] join = null) where TJoin : struct, Enum
    {
        // Reads DescriptionSource directly from databaseObject instead of taking an interface as
        // the other joins do.
        result.DescriptionSource = plainDescriptionJoin.JoinPlainDescription(databaseObject.DescriptionSource, join);
        return this;
    }
}
