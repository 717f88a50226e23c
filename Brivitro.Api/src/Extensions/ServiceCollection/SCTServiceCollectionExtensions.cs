/*
 * Registers the schema change tracking services with the dependency injection container. These
 * cover change creators, change query services, change-count queries, schema-update services,
 * change-detail queries and command services, grouped by database, reporting, table, column,
 * trigger, procedure, report, area and domain scope. Every mapping is scoped, so each scope gets
 * one shared instance of each implementation. Constructor dependencies are resolved only later,
 * when a service is requested, so registration order inside the method does not affect resolution.
 */
using Microsoft.Extensions.DependencyInjection;
using Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Changes;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Services.ChangeCreator;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.ChangeCreator;
using Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Changes.Containers;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes.Containers;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Services;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.Commands;
using Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Commands;
using Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Counts;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;
using Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries;
using Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Counts.Containers;
namespace Brivitro.Api.Extensions.ServiceCollection
{
	/// <summary>
	/// Holds a single extension method so the whole feature can be wired with one call on the
	/// service collection.
	/// </summary>
	public static class SCTServiceCollectionExtensions
	{
		/// <summary>
		/// Must run while the service collection is still being configured, before the provider is
		/// built; registrations added afterwards are not seen. It returns void, so it cannot be
		/// chained. Each interface appears once here. Registering the same interface again
		/// elsewhere makes single-instance injection return the later implementation, while
		/// IEnumerable injection returns both.
		/// </summary>
		public static void AddSCTS(this IServiceCollection services)
		{
			//changes creators
			services.AddScoped<ITableChangesCreator,TableChangesCreator>();
			services.AddScoped<IProcedureChangesCreator,ProcedureChangesCreator>();
			// queries
			services.AddScoped<ITableChangesQueryService, TableChangesQueryService>();
			services.AddScoped<ITriggerChangesQueryService, TriggerChangesQueryService>();
			services.AddScoped<IColumnChangesQueryService, ColumnChangesQueryService>();
			services.AddScoped<IProcedureChangesQueryService,ProcedureChangesQueryService>();
			services.AddScoped<IParameterChangesQueryService,ParameterChangesQueryService>();
			services.AddScoped<IReportChangesQueryService,ReportChangesQueryService>();
			services.AddScoped<IReportChangesCreator, ReportChangesCreator>();
			// Database and reporting changes are exposed through their own interfaces. Consumers
			// therefore depend on the interface, and swapping an implementation only requires
			// changing the mapping on this line.
			services.AddScoped<IDatabaseChangesService,DatabaseSchemaUpdateChangesService>();
			services.AddScoped<IReportingChangesService,ReportingSchemaUpdateChangesService>();
			services.AddScoped<ITableSchemaUpdateChangesService,TableSchemaUpdateChangesService>();
			services.AddScoped<ITriggerSchemaUpdateChangesService, TriggerSchemaUpdateChangesService>();
			services.AddScoped<IColumnTableChangesQueryService,ColumnTableChangesQueryService>();
			services.AddScoped<ITriggerTableChangesQueryService,TriggerTableChangesQueryService>();
			services.AddScoped<IColumnSchemaUpdateChangesService,ColumnSchemaUpdateChangesService>();
            services.AddScoped<IProcedureSchemaUpdateChangesService,ProcedureSchemaUpdateChangesService>();
			services.AddScoped<IReportSchemaUpdateChangesService,ReportSchemaUpdateChangesService>();
			// Two command services are registered, this one and ISCTCommandsService further down.
			// Consumers receive whichever interface they ask for, so the two are not
			// interchangeable.
			services.AddScoped<ISchemaUpdateCommandsService,SchemaUpdateCommandsService>();
			services.AddScoped<ISchemaUpdateDetailsService, SchemaUpdateDetailsService>();
			services.AddScoped<IDatabaseSchemaUpdatesQueryService, DatabaseSchemaUpdatesQueryService>();
			// The generic detail query interface is registered once per closed model type.
			// Requesting IChangeDetailsQueryService<TablesChanges> yields
			// TableChangeDetailsQueryService. Asking for a model type with no registration here,
			// for example an open or different closed form, fails to resolve. A new change model
			// needs its own line.
			services.AddScoped<IChangeDetailsQueryService<Repository.EntityFrameworkModel.Models.TablesChanges>, TableChangeDetailsQueryService>();
			services.AddScoped<IChangeDetailsQueryService<Repository.EntityFrameworkModel.Models.TriggersChanges>, TriggerChangeDetailsQueryService>();
			services.AddScoped<IChangeDetailsQueryService<Repository.EntityFrameworkModel.Models.ColumnsChanges>, ColumnChangeDetailsQueryService>();
			services.AddScoped<IChangeDetailsQueryService<Repository.EntityFrameworkModel.Models.ProceduresChanges>, ProcedureChangeDetailsQueryService>();
			services.AddScoped<IChangeDetailsQueryService<Repository.EntityFrameworkModel.Models.ParametersChanges>, ParameterChangeDetailsQueryService>();
			services.AddScoped<IChangeDetailsQueryService<Repository.EntityFrameworkModel.Models.ReportsChanges>, ReportChangeDetailsQueryService>();
            // Registered after the six closed detail queries, although that order has no effect
            // because dependencies are resolved at request time.
            services.AddScoped<IObjectChangeDetailsService,ObjectChangeDetailsService>();
            services.AddScoped<ISCTCommandsService, ObjectChangeCommandsService>();
			// Count queries are registered for database-level table, procedure and report changes.
			// The matching column and trigger counts appear later under table-scoped names.
			services.AddScoped<IDatabaseTableChangesCountQueryService, DatabaseTableChangesCountQueryService>();
			services.AddScoped<IDatabaseProcedureChangesCountQueryService, DatabaseProcedureChangesCountQueryService>();
			services.AddScoped<IDatabaseSchemaUpdatesService, DatabaseSchemaUpdatesService>();
			services.AddScoped<IDatabaseReportChangesCountQueryService, DatabaseReportChangesCountQueryService>();
			services.AddScoped<IReportingSchemaUpdatesService, ReportingSchemaUpdatesService>();
			services.AddScoped<ITableSchemaUpdatesQueryService,TableSchemaUpdatesQueryService>();
			services.AddScoped<ITableChangesCountQueryService,TableChangesCountQueryService>();
			services.AddScoped<ITableSchemaUpdatesService, TableSchemaUpdatesService>();
			// Columns have two sides, table columns and report columns, each with its own
			// schema-update service, change service, count query and change query.
			services.AddScoped<IColumnTableSchemaUpdatesService,ColumnTableSchemaUpdatesService>();
			services.AddScoped<IColumnReportSchemaUpdatesService,ColumnReportSchemaUpdatesService>();
			services.AddScoped<IReportColumnSchemaUpdateChangesService,ReportColumnSchemaUpdateChangesService>();
			services.AddScoped<ITableColumnSchemaUpdateChangesService, TableColumnSchemaUpdateChangesService>();
			services.AddScoped<IColumnReportChangesCountQueryService, ColumnReportChangesCountQueryService>();
			services.AddScoped<IColumnReportChangesQueryService, ColumnReportChangesQueryService>();
			services.AddScoped<IColumnSchemaUpdatesQueryService,ColumnSchemaUpdatesQueryService>();
			services.AddScoped<IColumnTableChangesCountQueryService,ColumnTableChangesCountQueryService>();
			services.AddScoped<IColumnSchemaUpdatesService, ColumnSchemaUpdatesService>();
			services.AddScoped<ITriggerSchemaUpdatesQueryService, TriggerSchemaUpdatesQueryService>();
			services.AddScoped<ITriggerTableChangesCountQueryService, TriggerTableChangesCountQueryService>();
			services.AddScoped<ITriggerSchemaUpdatesService, TriggerSchemaUpdatesService>();
			services.AddScoped<IProcedureSchemaUpdatesQueryService,ProcedureSchemaUpdatesQueryService>();
			services.AddScoped<IProcedureChangesCountQueryService, ProcedureChangesCountQueryService>();
			services.AddScoped<IProcedureSchemaUpdatesService,ProcedureSchemaUpdatesService>();
			services.AddScoped<IReportSchemaUpdatesQueryService,ReportSchemaUpdatesQueryService>();
			services.AddScoped<IReportChangesCountQueryService,ReportChangesCountQueryService>();
			services.AddScoped<IReportSchemaUpdatesService,ReportSchemaUpdatesService>();
			// Area-scoped services repeat the same set as the database scope: a change service,
			// per-object change queries including triggers, columns and parameters, a
			// schema-updates query and service, and count queries for tables, procedures and
			// reports.
			services.AddScoped<IAreaSchemaUpdateChangesService,AreaSchemaUpdateChangesService>();
			services.AddScoped<IAreaTriggerChangesQueryService, AreaTriggerChangesQueryService>();
			services.AddScoped<IAreaColumnChangesQueryService,AreaColumnChangesQueryService>();
			services.AddScoped<IAreaParameterChangesQueryService,AreaParameterChangesQueryService>();
			services.AddScoped<IAreaSchemaUpdatesQueryService,AreaSchemaUpdatesQueryService>();
			services.AddScoped<IAreaTableChangesQueryService,AreaTableChangesQueryService>();
			services.AddScoped<IAreaProcedureChangesQueryService,AreaProcedureChangesQueryService>();
			services.AddScoped<IAreaReportChangesQueryService,AreaReportChangesQueryService>();
			services.AddScoped<IAreaSchemaUpdatesService,AreaSchemaUpdatesService>();
			services.AddScoped<IAreaTableChangesCountQueryService,AreaTableChangesCountQueryService>();
			services.AddScoped<IAreaProcedureChangesCountQueryService,AreaProcedureChangesCountQueryService>();
			services.AddScoped<IAreaReportChangesCountQueryService,AreaReportChangesCountQueryService>();
			// Domain-scoped registrations mirror the area block one for one. Adding a new object
			// type to one scope usually means adding its query and count lines to the others as
			// well.
			services.AddScoped<IDomainSchemaUpdateChangesService,DomainSchemaUpdateChangesService>();
			services.AddScoped<IDomainTriggerChangesQueryService,DomainTriggerChangesQueryService>();
			services.AddScoped<IDomainColumnChangesQueryService,DomainColumnChangesQueryService>();
			services.AddScoped<IDomainParameterChangesQueryService,DomainParameterChangesQueryService>();
			services.AddScoped<IDomainSchemaUpdatesQueryService,DomainSchemaUpdatesQueryService>();
			services.AddScoped<IDomainSchemaUpdatesService,DomainSchemaUpdatesService>();
			services.AddScoped<IDomainTableChangesCountQueryService,DomainTableChangesCountQueryService>();
			services.AddScoped<IDomainTableChangesQueryService,DomainTableChangesQueryService>();
			services.AddScoped<IDomainProcedureChangesCountQueryService,DomainProcedureChangesCountQueryService>();
			services.AddScoped<IDomainProcedureChangesQueryService,DomainProcedureChangesQueryService>();
			services.AddScoped<IDomainReportChangesCountQueryService,DomainReportChangesCountQueryService>();
			// The last registration completes the domain set. Nothing is returned, and the caller
			// continues configuring the same collection.
			services.AddScoped<IDomainReportChangesQueryService,DomainReportChangesQueryService>();
        }
	}
}
