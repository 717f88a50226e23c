/*
 * Picks the change-history builder for one tracked Entity Framework entry by matching the simple
 * runtime type name of the entry's entity against a fixed set of names. Every builder gets the
 * same current-user service and record-building service that this factory received. A new builder
 * is created on each call and bound to that one entry, so builders keep no state from one entry to
 * the next. A null entry, or a type name not in the list, yields null, so callers must check the
 * result before using it.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.User;
using Microsoft.EntityFrameworkCore.ChangeTracking;


namespace Brivitro.UserContext.Features.ChangesHistory.Services
{
    public class ChangesHistoryServiceFactory : IChangesHistoryServiceFactory
    {
        /// <summary>
        /// Shared by every builder made here; its Id becomes the user id on each record.
        /// </summary>
        private readonly IBaseCurrentUserService currentUserService;
        private readonly HistoryChangesService changesHistoryService;

        public ChangesHistoryServiceFactory(IBaseCurrentUserService currentUserService, HistoryChangesService changesHistoryService)
        {
            this.currentUserService = currentUserService;
            this.changesHistoryService = changesHistoryService;
        }

        /// <summary>
        /// Matching is exact and case-sensitive on Type.Name. For example, a subclass of Tables
        /// with a different name falls to the default branch and returns null.
        /// </summary>
        public BaseChangesHistoryService GetChangesHistoryService(EntityEntry entity)
        {
            return entity?.Entity.GetType().Name switch
            {
                "Tables" => new TableChangesHistoryService(currentUserService, entity, changesHistoryService),
                "Procedures" => new ProcedureChangesHistoryService(currentUserService, entity, changesHistoryService),
                "Columns" => new ColumnChangesHistoryService(currentUserService, entity, changesHistoryService),
                "Triggers" => new TriggerChangesHistoryService(currentUserService, entity, changesHistoryService),
                "Parameters" => new ParameterChangesHistoryService(currentUserService, entity, changesHistoryService),
                "GlossaryTerms" => new GlossaryTermChangesHistoryService(currentUserService, entity, changesHistoryService),
                "Databases" => new DatabaseChangesHistoryService(currentUserService, entity, changesHistoryService),
                "Reports" => new ReportChangesHistoryService(currentUserService, entity, changesHistoryService),
                "Domains" => new DomainsChangesHistoryService(currentUserService, entity, changesHistoryService),
                "Areas" => new AreasChangesHistoryService(currentUserService, entity, changesHistoryService),
                "Lookups" => new LookupChangesHistoryService(currentUserService, entity, changesHistoryService),
                "LookupsValues" => new LookupValueChangesHistoryService(currentUserService, entity, changesHistoryService),
                _ => null
            };
        }
    }
}
