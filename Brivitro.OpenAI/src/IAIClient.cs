/*
 * Contract for clients that asynchronously produce a description for an object or a column.
 */
using System.Threading.Tasks;
using Brivitro.OpenAI.Models.OutputModels;

namespace Brivitro.OpenAI;

internal interface IAIClient
{
    Task<OutputModel> GetDescription(BaseInputModel objectModel);

    Task<OutputModel> GetDescription(ColumnInputModel columnModel);
}
