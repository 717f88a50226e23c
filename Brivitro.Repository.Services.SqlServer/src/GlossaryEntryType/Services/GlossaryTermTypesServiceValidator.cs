/*
 * Guards entry-type create, patch and delete, reading the current types or their count through the
 * repository before each decision. Errors are collected under fixed keys by private helpers and
 * thrown together at the end.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.GlossaryEntryType.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryTermType.DTO;
using Brivitro.SharedExceptions;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.GlossaryEntryType.Services
{
    /// <summary>
    /// Checks glossary entry type input and throws one BrivitroFormErrorsException that holds every
    /// failed rule at once, rather than stopping at the first.
    /// </summary>
    public class GlossaryTermTypesServiceValidator : IGlossaryTermTypesServiceValidator
    {
        private readonly IGlossaryTermTypesRepository glossaryTermTypesRepository;

        public GlossaryTermTypesServiceValidator(IGlossaryTermTypesRepository glossaryTermTypesRepository)
        {
            this.glossaryTermTypesRepository = glossaryTermTypesRepository;
        }

        /// <summary>
        /// NotFound and ContainsEntryTerms exclude each other. The last-type check runs regardless,
        /// so deleting a missing type when one type remains yields both NotFound and LastElement. A
        /// count of 0 does not trigger LastElement.
        /// </summary>
        public async Task ValidateDeleteInput(GlossaryTermTypeWithTermCount glossaryTermTypesWithTermCount, CancellationToken cancellationToken)
        {
            var errors = new BrivitroFormErrorsException();

            if (glossaryTermTypesWithTermCount?.GlossaryTermType == null)
            {
                AddNotFoundError(errors);
            }

            if (glossaryTermTypesWithTermCount?.GlossaryTermType != null &&
                glossaryTermTypesWithTermCount.TermCount > 0)
            {
                errors.Add("ContainsEntryTerms", $"You can delete only empty entries.");
            }

            int propertyTypesCount = await this.glossaryTermTypesRepository.GetGlossaryEntryTypesCountAsync(cancellationToken);

            if(propertyTypesCount == 1)
            {
                errors.Add("LastElement", "You cannot delete all entry types, at least one must remain.");
            }

            errors.ThrowIfHasErrors();
        }

        /// <summary>
        /// Matching ignores case. The DTO's Name is compared with each type's Code, so an existing
        /// Code "Term" rejects Name "term". Name and ListName must be non-null for ToLower to run.
        /// </summary>
        public async Task ValidateCreateInput(GlossaryTermTypeCreateDTO glossaryEntryTypeCreateDTO, CancellationToken cancellationToken)
        {
            var errors = new BrivitroFormErrorsException();

            var orderedEntries = await this.glossaryTermTypesRepository.GetOrderedTypesAsync(cancellationToken);

            if (orderedEntries.Where(x => x.Code.ToLower() == glossaryEntryTypeCreateDTO.Name.ToLower()).FirstOrDefault() != null)
            {
                AddNameExistsError(errors);
            }

            if (orderedEntries.Where(x => x.ListName.ToLower() == glossaryEntryTypeCreateDTO.ListName.ToLower()).FirstOrDefault() != null)
            {
                AddListNameExistsError(errors);
            }

            errors.ThrowIfHasErrors();
        }

        /// <summary>
        /// A match on the type being patched is allowed, so keeping its own name passes. If the
        /// type is not found, its id is null and any existing match adds a Name or ListName error
        /// alongside NotFound.
        /// </summary>
        public async Task ValidatePatchInput(GlossaryTermTypeWithTermCount glossaryTermTypesWithTermCount, GlossaryTermTypePatchDTO glossaryEntryTypePatchDTO, CancellationToken cancellationToken)
        {
            var errors = new BrivitroFormErrorsException();

            if (glossaryTermTypesWithTermCount?.GlossaryTermType == null)
            {
                AddNotFoundError(errors);
            }

            var orderedEntries = await this.glossaryTermTypesRepository.GetOrderedTypesAsync(cancellationToken);

            var itemWithNameExist = orderedEntries.Where(x => x.Code.ToLower() == glossaryEntryTypePatchDTO.Name.ToLower()).FirstOrDefault();
            if (itemWithNameExist != null && glossaryTermTypesWithTermCount?.GlossaryTermType?.TermTypeId != itemWithNameExist.TermTypeId)
            {
                AddNameExistsError(errors);
            }

            var itemWithListNameExist = orderedEntries.Where(x => x.ListName.ToLower() == glossaryEntryTypePatchDTO.ListName.ToLower()).FirstOrDefault();
            if (itemWithListNameExist != null && glossaryTermTypesWithTermCount?.GlossaryTermType?.TermTypeId != itemWithListNameExist.TermTypeId)
            {
                AddListNameExistsError(errors);
            }

            errors.ThrowIfHasErrors();
        }

        /// <summary>
        /// Create and patch use this helper and AddListNameExistsError, so both report duplicates
        /// under the same keys and wording.
        /// </summary>
        private static void AddNameExistsError(BrivitroFormErrorsException errors)
        {
            errors.Add("Name", "The name already exists.");
        }

        private static void AddNotFoundError(BrivitroFormErrorsException errors)
        {
            errors.Add("NotFound", "Couldn't find entry type.");
        }

        private static void AddListNameExistsError(BrivitroFormErrorsException errors)
        {
            errors.Add("ListName", "The list name already exists.");
        }
    }
}
