/*
 * Renames an object after three checks run in a fixed order: the base Validate on id, object and
 * class, a null-or-empty name check, then SourceValidationService.ValidateSource. Only after all
 * of them return does BaseNameWriteService write the name.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;
using Brivitro.Repository.Services.SqlServer.Services.V2;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Services.WriteServices
{
    public class NameWriteService : BaseWriteService
    {
        private readonly BaseNameWriteService baseNameService;
        private readonly SourceValidationService sourceValidationService;

        public NameWriteService(
            RepositoryDbContext repositoryContext,
            SourceValidationService sourceValidationService,
            BaseNameWriteService baseNameWriteService) : base(repositoryContext)
        {
            this.baseNameService = baseNameWriteService;
            this.sourceValidationService = sourceValidationService;
        }

        public async Task<string> UpdateName(ISourceName nameObject, int id, string name, string objectClass)
        {
            Validate(id, nameObject, objectClass);
            // Whitespace-only names such as "  " pass here, since only null and empty strings are
            // rejected.
            CheckNullOrEmptyValue(name);
            sourceValidationService.ValidateSource(nameObject, id, objectClass);

            await baseNameService.UpdateName(nameObject, name);
            // Returns the Name on the object after the write, not the name argument.
            return nameObject.Name;
        }

        private void CheckNullOrEmptyValue(string value)
        {
            if (!string.IsNullOrEmpty(value))
                return;

            throw new ArgumentException("Value can not be null or empty.");
        }
    }
}
