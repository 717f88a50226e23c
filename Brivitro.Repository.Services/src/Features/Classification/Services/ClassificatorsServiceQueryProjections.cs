/*
 * Expression-tree projections that limit which Classificators columns a LINQ query selects; each
 * getter builds a new expression on every access.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Linq.Expressions;

namespace Brivitro.Repository.Services.Features.Classification.Services
{
    internal static class ClassificatorsServiceQueryProjections
    {
        /// <summary>
        /// Keeps only id and title, which is all GetClassificatorTitle reads.
        /// </summary>
        public static Expression<Func<Classificators, Classificators>> GetClassificatorTitleProjection
        {
            get
            {
                return c => new Classificators
                {
                    ClassificatorId = c.ClassificatorId,
                    Title = c.Title
                };
            }
        }
        /// <summary>
        /// Adds the description and the five custom field ids. Dropping any id here would hide that
        /// field from GetCustomFieldsIds in the service.
        /// </summary>
        public static Expression<Func<Classificators, Classificators>> GetClassificatorProjection
        {
            get
            {
                return c => new Classificators
                {
                    ClassificatorId = c.ClassificatorId,
                    Title = c.Title,
                    Description = c.Description,
                    CustomField1Id = c.CustomField1Id,
                    CustomField2Id = c.CustomField2Id,
                    CustomField3Id = c.CustomField3Id,
                    CustomField4Id = c.CustomField4Id,
                    CustomField5Id = c.CustomField5Id
                };
            }
        }
    }
}
