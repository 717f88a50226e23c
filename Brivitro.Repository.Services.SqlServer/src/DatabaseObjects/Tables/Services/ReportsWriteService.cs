/*
 * Applies custom-field, description and title edits to report rows whose object type is chosen at
 * run time. SetObjectClass must be called first, because the ObjectClass getter throws while the
 * field is null, and each update reads it both to filter the lookup and to pass it on. Each update
 * loads the row with GetObject, then hands the id, new value, row and class to the
 * following-object write service and returns its result.
 */
using System;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Following.Interfaces;
using Brivitro.Repository.Services.Features.ReportingObjects.Interfaces;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services.WriteServices;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Tables.Services
{
    public class ReportsWriteService : BaseWriteService, IReportsWriteService, IManyObjectTypeService
    {
        private readonly IFollowingDatabaseObjectWriteService writeService;
        /// <summary>
        /// Set only through SetObjectClass and kept per instance, so every later call on this
        /// instance uses the last value set.
        /// </summary>
        private string objectClass;

        public string ObjectClass
        {
            get
            {
                if (objectClass != null)
                {
                    return objectClass;
                }
                else
                {
                    throw new Exception("ObjectClass for ReportsWriteService is not set");
                }
            }
        }

        public ReportsWriteService(RepositoryDbContext repositoryContext,
            IFollowingDatabaseObjectWriteService followingDatabaseObjectWriteService) : base(repositoryContext)
        {
            this.writeService = followingDatabaseObjectWriteService;
        }

        public void SetObjectClass(string objectClass)
        {
            this.objectClass = objectClass;
        }

        public async Task<string[]> UpdateCustomField(int id, string fieldName, string value)
        {
            return await writeService.UpdateCustomField(id, fieldName, value, await GetObject(id), ObjectClass);
        }

        public async Task<string> UpdateDescription(int id, string description)
        {
            return await writeService.UpdateDescription(id, description, await GetObject(id), ObjectClass);
        }

        public async Task<string> UpdateTitle(int id, string title)
        {
            return await writeService.UpdateTitle(id, title, await GetObject(id), ObjectClass);
        }

        /// <summary>
        /// Yields null when no report has this id with the current object type, for example id 5
        /// stored under another type; that null is passed on to the write service unchanged.
        /// </summary>
        protected async Task<Reports> GetObject(int id)
        {
            return await RepositoryContext.Reports
                .FirstOrDefaultAsync(x => x.ReportId == id && x.ObjectType.Equals(ObjectClass));
        }
    }
}
