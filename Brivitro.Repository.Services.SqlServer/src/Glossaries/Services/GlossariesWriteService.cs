/*
 * Applies edits to glossaries and keeps the glossary memory cache in step with them. Creation is
 * handed to the glossaries command service. Title, description and custom-field changes go to the
 * following write service, which also receives the glossary entity looked up by id and
 * ObjectClass. Each public change method first awaits the underlying operation and only then
 * clears the cache. If that operation throws, the cache is left as it was.
 */
using System.ComponentModel.DataAnnotations;
using Brivitro.MemoryCache.Base.Interfaces;
using Brivitro.Persistence.Features.Glossaries.Cache;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.Following.Interfaces;
using Brivitro.Repository.Services.Features.Glossaries.DTO;
using Brivitro.Repository.Services.Features.Glossaries.Interfaces;
using Brivitro.Repository.Services.Features.Glossaries.Interfaces.Commands;
using Brivitro.Repository.Services.Interfaces.Base;
using Brivitro.Repository.Services.SqlServer.Services.WriteServices;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Glossaries.Services;
using Databases = Brivitro.Repository.EntityFrameworkModel.Models.Databases;

    /// <summary>
    /// Service used for editing glossaries.
    /// </summary>
    public class GlossariesWriteService : DatabaseObjectWriteService, IGlossariesWriteService, IWritableDatabaseObjectService, ICustomFieldsWriteMarkerService
    {
        /// <summary>
        /// Performs the title, description and custom-field updates. On each call it is given the
        /// entity found by GetObject and ObjectClass.
        /// </summary>
        private readonly IFollowingDatabaseObjectWriteService writeService;
        private readonly IGlossariesCommandService glossariesCommandService;
        /// <summary>
        /// Cache of glossaries that is cleared after every change made through this class
        /// completes.
        /// </summary>
        private readonly IGlossariesMemoryCache glossariesMemoryCache;

        /// <summary>
        /// Object class name
        /// </summary>
        public string ObjectClass => "GLOSSARY";

        /// <summary>
        /// The mediator, context, title and custom-field services go to the base class. The
        /// remaining services are kept for the methods below.
        /// </summary>
        public GlossariesWriteService(IMediator mediator, RepositoryDbContext repositoryContext, IFollowingDatabaseObjectWriteService followingDatabaseObjectWriteService, TitleWriteService titleWriteService, CustomFieldsWriteService customFieldsWriteService, IGlossariesCommandService glossariesCommandService, IGlossariesMemoryCache glossariesMemoryCache)
            : base(repositoryContext, titleWriteService, customFieldsWriteService, mediator)
        {
            this.writeService = followingDatabaseObjectWriteService;
            this.glossariesCommandService = glossariesCommandService;
            this.glossariesMemoryCache = glossariesMemoryCache;
        }

        public async Task<int> AddAsync([Required] GlossaryCreateDTO glossaryCreateDTO)
        {
            // The command service saves the glossary and adds its default permissions. The cache
            // is cleared only once that has finished.
            var result = await glossariesCommandService.AddAsync(glossaryCreateDTO);
            ClearCache();
            return result;
        }

        public async Task<string[]> UpdateCustomField(int id, string fieldName, string value)
        {
            // GetObject is awaited before the update call and returns null when no row matches
            // both id and ObjectClass. That null is passed on unchanged.
            var result = await this.writeService.UpdateCustomField(id, fieldName, value, await this.GetObject(id), this.ObjectClass);
            ClearCache();
            return result;
        }

        public async Task<string> UpdateDescription(int id, string description)
        {
            var result = await this.writeService.UpdateDescription(id, description, await this.GetObject(id), this.ObjectClass);
            ClearCache();
            return result;
        }

        public async Task<string> UpdateTitle(int id, string title)
        {
            var result = await this.writeService.UpdateTitle(id, title, await this.GetObject(id), this.ObjectClass);
            ClearCache();
            return result;
        }

        protected async Task<Databases?> GetObject(int id)
        {
            // Matches on both id and a Type equal to ObjectClass, so an id belonging to a
            // non-glossary row yields null. Unlike the query service, this read does not call
            // AsNoTracking.
            return await this.RepositoryContext.Databases.FirstOrDefaultAsync(x => x.DatabaseId == id && x.Type.Equals(this.ObjectClass));
        }

        private void ClearCache()
        {
            // Remove is called without a key, so no single glossary is targeted.
            glossariesMemoryCache.Remove();
        }
    }
