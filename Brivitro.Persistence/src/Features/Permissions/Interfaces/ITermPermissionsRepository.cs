/*
 * Looks up glossary term permissions for the current user by term ids or by glossary id, and lists
 * the term ids a user can view within a glossary.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Permissions.Interfaces;

public interface ITermPermissionsRepository
{
    Task<PermissionObject> GetTermPermissionsByCurrentUserIdAsync(int glossaryTermId);
    Task<IEnumerable<PermissionsObjectFullModel>> GetTermsPermissionsByCurrentUserIdAsync(IEnumerable<int> termIds);
    /// <summary>
    /// Overloads the previous method on parameter type: a call passing 5 binds here as a glossary
    /// id, while new[] { 5 } binds to the term-id form.
    /// </summary>
    Task<IEnumerable<PermissionsObjectFullModel>> GetTermsPermissionsByCurrentUserIdAsync(int glossaryId);
    Task<IEnumerable<PermissionObject>> GetTermPermissionsCollectionAsync(int glossaryTermId);
    Task<IEnumerable<int>> GetTermsDocumentationViewByCurrentUserIdAsync(int glossaryId);
}
