/*
 * Reads and writes custom field values, and the custom field data held in columns of object rows,
 * through one repository context. Single-row and list methods map between CustomFieldValueDto and
 * the entity with the injected mapper and save at once. The bulk delete methods run set-based SQL
 * statements that bypass the change tracker. GetCustomFieldValues and
 * BulkDeleteCustomFieldValuesData both take a field name, pass it through FirstLetterToUpper, and
 * apply it by name through EF.Property to fifteen object kinds, areas through unique constraints.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Persistence.Features.CustomFields.Models;
using Brivitro.Persistence.Features.CustomFieldsValues.Interfaces;
using Brivitro.Persistence.Features.CustomFieldsValues.Models;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools.Extensions;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;
using Microsoft.EntityFrameworkCore;
using CustomFieldsValuesEntity = Brivitro.Repository.EntityFrameworkModel.Models.CustomFieldsValues;

namespace Brivitro.Persistence.Features.CustomFieldsValues;

public sealed partial class CustomFieldsValuesRepository : ICustomFieldsValuesRepository
{
    private CustomRepositoryContext customRepositoryContext;
    private IBaseCurrentUserService baseCurrentUserService;
    private IMapper mapper;

    public CustomFieldsValuesRepository(CustomRepositoryContext customRepositoryContext,
        IBaseCurrentUserService baseCurrentUserService,
        IMapper mapper)
    {
        this.customRepositoryContext = customRepositoryContext;
        this.baseCurrentUserService = baseCurrentUserService;
        this.mapper = mapper;
    }

    public async Task AddRangeAsync(IReadOnlyList<CustomFieldValueDto> customFieldValue,
        CancellationToken cancellationToken = default)
    {
        // The DTOs are mapped to new entity instances; the save that follows inserts all of them
        // in one SaveChanges call.
        var customFields = mapper.Map<CustomFieldsValuesEntity[]>(customFieldValue);
        await customRepositoryContext.CustomFieldsValues.AddRangeAsync(customFields, cancellationToken);
        await customRepositoryContext.SaveChangesAsync(cancellationToken);
    }

    public Task RemoveAsync(IReadOnlyList<CustomFieldValueDto> customFieldValues,
        CancellationToken cancellationToken = default)
    {
        // The mapped entities are new instances attached as Deleted, so rows are found by the key
        // values they carry; if the context already tracks an entity with the same key, EF throws.
        var customFieldsValues = mapper.Map<CustomFieldsValuesEntity[]>(customFieldValues);
        customRepositoryContext.CustomFieldsValues.RemoveRange(customFieldsValues);
        return customRepositoryContext.SaveChangesAsync(cancellationToken);
    }

    public Task UpdateAsync(CustomFieldValueDto customFieldValue, CancellationToken cancellationToken = default)
    {
        var customFields = mapper.Map<CustomFieldsValuesEntity>(customFieldValue);
        // Update attaches the mapped entity and marks every column as modified, so the save
        // overwrites the whole row with the DTO's values, nulls included.
        customRepositoryContext.CustomFieldsValues.Update(customFields);
        return customRepositoryContext.SaveChangesAsync(cancellationToken);
    }

    public async Task<IReadOnlyList<CustomFieldValueDto>> GetValuesAsync(int objectId, string objectClass,
        int customFieldId, CancellationToken cancellationToken)
    {
        // All three filters must match. ProjectTo builds the DTO inside the SQL query, and an
        // empty list is returned when no row matches.
        return await customRepositoryContext.CustomFieldsValues
            .Where(customFieldValue => customFieldValue.ObjectId == objectId)
            .Where(customFieldValue => customFieldValue.ObjectType.Equals(objectClass))
            .Where(customFieldValue => customFieldValue.CustomFieldId == customFieldId)
            .ProjectTo<CustomFieldValueDto>(mapper.ConfigurationProvider)
            .ToListAsync(cancellationToken);
    }

    /// <summary>
    /// Returns one ObjectIdWithValue for each object row, across all fifteen kinds, whose fieldName
    /// column is not null. The result is ordered by kind, in the Concat order below.
    /// </summary>
    public async Task<List<ObjectIdWithValue>> GetCustomFieldValues(string fieldName,
        CancellationToken cancellationToken)
    {
        // EF.Property looks the column up by model property name, so the name is normalised here
        // before any query uses it.
        fieldName = fieldName.FirstLetterToUpper();

        // Reads the id and the named field column of every row of one kind that has a value there.
        async Task<IEnumerable<ObjectIdWithValue>> GetObjectIdWithCustomFieldValues(
            Func<RepositoryDbContext, IQueryable<CustomFieldsData>> db, string objectType, CancellationToken ct)
        {
            // The delegate picks the kind's set from the context. The entity's key name is read
            // from the EF model, and only the first key property is used as the object id.
            var query = db(customRepositoryContext);
            var key = customRepositoryContext.Model.FindEntityType(query.ElementType)!.FindPrimaryKey()!.Properties[0].Name;
            // The null filter runs in SQL, so only rows that hold a value are loaded, as anonymous
            // id/value pairs.
            var rows = await query
                .Select(row => new { Id = EF.Property<int>(row, key), Value = EF.Property<string>(row, fieldName) })
                .Where(row => row.Value != null)
                .ToListAsync(ct);
            return rows.Select(row => new ObjectIdWithValue(row.Id, objectType, row.Value));
        }
        // The queries are awaited one after another because a single DbContext does not allow
        // concurrent operations.
        var areaLookups = await GetObjectIdWithCustomFieldValues(Models.ObjectIdWithCustomFieldValues.Area.DB,
            Models.ObjectIdWithCustomFieldValues.Area.Value, cancellationToken);
        var columnLookups = await GetObjectIdWithCustomFieldValues(Models.ObjectIdWithCustomFieldValues.Column.DB,
            Models.ObjectIdWithCustomFieldValues.Column.Value, cancellationToken);
        var dataColumnFlowLookups =
            await GetObjectIdWithCustomFieldValues(Models.ObjectIdWithCustomFieldValues.DataColumnFlow.DB,
                Models.ObjectIdWithCustomFieldValues.DataColumnFlow.Value, cancellationToken);
        var domainLookups = await GetObjectIdWithCustomFieldValues(Models.ObjectIdWithCustomFieldValues.Domain.DB,
            Models.ObjectIdWithCustomFieldValues.Domain.Value, cancellationToken);
        var databaseLookups = await GetObjectIdWithCustomFieldValues(Models.ObjectIdWithCustomFieldValues.Database.DB,
            Models.ObjectIdWithCustomFieldValues.Database.Value, cancellationToken);
        var glossaryTermLookups =
            await GetObjectIdWithCustomFieldValues(Models.ObjectIdWithCustomFieldValues.GlossaryTerm.DB,
                Models.ObjectIdWithCustomFieldValues.GlossaryTerm.Value, cancellationToken);
        var lookups = await GetObjectIdWithCustomFieldValues(Models.ObjectIdWithCustomFieldValues.Lookup.DB,
            Models.ObjectIdWithCustomFieldValues.Lookup.Value, cancellationToken);
        var lookupsValues =
            await GetObjectIdWithCustomFieldValues(Models.ObjectIdWithCustomFieldValues.LookupValue.DB,
                Models.ObjectIdWithCustomFieldValues.LookupValue.Value, cancellationToken);
        var parameters = await GetObjectIdWithCustomFieldValues(Models.ObjectIdWithCustomFieldValues.Parameter.DB,
            Models.ObjectIdWithCustomFieldValues.Parameter.Value, cancellationToken);
        var procedures = await GetObjectIdWithCustomFieldValues(Models.ObjectIdWithCustomFieldValues.Procedure.DB,
            Models.ObjectIdWithCustomFieldValues.Procedure.Value, cancellationToken);
        var reports = await GetObjectIdWithCustomFieldValues(Models.ObjectIdWithCustomFieldValues.Report.DB,
            Models.ObjectIdWithCustomFieldValues.Report.Value, cancellationToken);
        var tables = await GetObjectIdWithCustomFieldValues(Models.ObjectIdWithCustomFieldValues.Table.DB,
            Models.ObjectIdWithCustomFieldValues.Table.Value, cancellationToken);
        var tableRelations =
            await GetObjectIdWithCustomFieldValues(Models.ObjectIdWithCustomFieldValues.TableRelation.DB,
                Models.ObjectIdWithCustomFieldValues.TableRelation.Value, cancellationToken);
        var triggers = await GetObjectIdWithCustomFieldValues(Models.ObjectIdWithCustomFieldValues.Trigger.DB,
            Models.ObjectIdWithCustomFieldValues.Trigger.Value, cancellationToken);
        var uniqueConstraints =
            await GetObjectIdWithCustomFieldValues(Models.ObjectIdWithCustomFieldValues.UniqueConstraint.DB,
                Models.ObjectIdWithCustomFieldValues.UniqueConstraint.Value, cancellationToken);

        // Concat keeps each kind's rows together. ToList copies them into the list that is
        // returned.
        return areaLookups.Concat(columnLookups)
            .Concat(dataColumnFlowLookups)
            .Concat(domainLookups)
            .Concat(databaseLookups)
            .Concat(glossaryTermLookups)
            .Concat(lookups)
            .Concat(lookupsValues)
            .Concat(parameters)
            .Concat(procedures)
            .Concat(reports)
            .Concat(tables)
            .Concat(tableRelations)
            .Concat(triggers)
            .Concat(uniqueConstraints).ToList();
    }

    /// <summary>
    /// Each entry becomes a row for customFieldId with its object type, id and value. An empty list
    /// adds nothing, and the save then has nothing to write.
    /// </summary>
    public async Task BulkInsertCustomFieldValues(int customFieldId, List<ObjectIdWithValue> cfValues,
        CancellationToken cancellationToken)
    {
        var output = cfValues.Select(objectWithValue => new CustomFieldsValuesEntity()
            {
                CustomFieldId = customFieldId, ObjectId = objectWithValue.ObjectId, ObjectType = objectWithValue.ObjectType,
                Value = objectWithValue.Value
            })
            .ToArray();
        // All rows are added and then written by a single SaveChanges.
        await customRepositoryContext.CustomFieldsValues.AddRangeAsync(output, cancellationToken);
        await customRepositoryContext.SaveChangesAsync(cancellationToken);
    }

    /// <summary>
    /// ExecuteDeleteAsync runs one DELETE in the database straight away, without SaveChanges.
    /// Entities the context already tracks are not updated.
    /// </summary>
    public async Task BulkDeleteCustomFieldObjectValues(int customFieldId, CancellationToken cancellationToken)
    {
        await customRepositoryContext.CustomFieldsValues.Where(values => values.CustomFieldId == customFieldId)
            .ExecuteDeleteAsync(cancellationToken);
    }

    /// <summary>
    /// TypeToString turns the enum into the stored ObjectType text. objectIds.Contains becomes an
    /// IN list in SQL, so an empty sequence deletes nothing.
    /// </summary>
    public async Task BulkDeleteCustomFieldObjectValues(IEnumerable<int> objectIds, SharedObjectTypeEnum.ObjectType objectType, CancellationToken cancellationToken)
    {
        var typeString = SharedObjectTypeEnum.TypeToString(objectType);
        await customRepositoryContext.CustomFieldsValues.Where(cfValue => (cfValue.ObjectType == typeString) && objectIds.Contains(cfValue.ObjectId))
            .ExecuteDeleteAsync(cancellationToken);
    }

    /// <summary>
    /// Each of the fifteen sets gets its own UPDATE statement, run in this order. Each one takes
    /// effect as soon as it runs, unless the caller has a transaction open.
    /// </summary>
    public async Task BulkDeleteCustomFieldValuesData(string fieldName, CancellationToken cancellationToken)
    {
        fieldName = fieldName.FirstLetterToUpper();
        await DeleteCustomFieldValues(customRepositoryContext.Areas, fieldName, cancellationToken);
        await DeleteCustomFieldValues(customRepositoryContext.Columns, fieldName, cancellationToken);
        await DeleteCustomFieldValues(customRepositoryContext.DataColumnsFlows, fieldName, cancellationToken);
        await DeleteCustomFieldValues(customRepositoryContext.Domains, fieldName, cancellationToken);
        await DeleteCustomFieldValues(customRepositoryContext.Databases, fieldName, cancellationToken);
        await DeleteCustomFieldValues(customRepositoryContext.GlossaryTerms, fieldName, cancellationToken);
        await DeleteCustomFieldValues(customRepositoryContext.Lookups, fieldName, cancellationToken);
        await DeleteCustomFieldValues(customRepositoryContext.LookupsValues, fieldName, cancellationToken);
        await DeleteCustomFieldValues(customRepositoryContext.Parameters, fieldName, cancellationToken);
        await DeleteCustomFieldValues(customRepositoryContext.Procedures, fieldName, cancellationToken);
        await DeleteCustomFieldValues(customRepositoryContext.Reports, fieldName, cancellationToken);
        await DeleteCustomFieldValues(customRepositoryContext.Tables, fieldName, cancellationToken);
        await DeleteCustomFieldValues(customRepositoryContext.TablesRelations, fieldName, cancellationToken);
        await DeleteCustomFieldValues(customRepositoryContext.Triggers, fieldName, cancellationToken);
        await DeleteCustomFieldValues(customRepositoryContext.UniqueConstraints, fieldName, cancellationToken);
    }

    /// <summary>
    /// T must expose custom field data and metadata; EF.Property names the field column in SQL.
    /// </summary>
    private async Task DeleteCustomFieldValues<T>(DbSet<T> dbSet, string fieldName,
        CancellationToken cancellationToken) where T : CustomFieldsData, IMetadata
    {
        // Only rows whose column contains ;"" are updated, and SQL REPLACE rewrites every
        // occurrence, so a;"";"" becomes a;null;null. Null columns do not match and stay null.
        await dbSet.Where(owner => EF.Property<string>(owner, fieldName).Contains(";\"\""))
            .ExecuteUpdateAsync(owner =>
                owner.SetProperty(name => EF.Property<string>(name, fieldName),
                    name => EF.Property<string>(name, fieldName).Replace(";\"\"", ";null")), cancellationToken);
    }
}
