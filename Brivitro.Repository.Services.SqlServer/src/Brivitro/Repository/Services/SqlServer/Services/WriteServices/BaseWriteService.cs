/*
 * Holds a shared not-found check for write services that look up an object by id.
 */
using Brivitro.Application.Common.Exceptions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.SqlServer.Services.WriteServices
{
    public class BaseWriteService : BaseService
    {
        public BaseWriteService(RepositoryDbContext repositoryContext)
            : base(repositoryContext)
        {
        }

        /// <summary>
        /// Throws ObjectNotFoundException when the lookup gave null. objectClass is turned into a
        /// type and then into its singular display name, and id appears only in the message, e.g.
        /// "... with provided ID (5) does not exist."
        /// </summary>
        protected void Validate<T>(int id, T objectToUpdate, string objectClass)
        {
            if (objectToUpdate is null)
            {
                throw new ObjectNotFoundException($"{SharedObjectTypeEnum.TypeToStringForSingle(SharedObjectTypeEnum.StringToType(objectClass))} with provided ID ({id}) does not exist.");
            }
        }
    }
}
