/*
 * Declares a generic write contract that adds update and delete by id to the inherited create
 * service; both payload types must be classes.
 */
namespace Brivitro.Repository.Services.Features.Permissions.Interfaces;

using Brivitro.Repository.Services.Interfaces.Base;
using System.Threading.Tasks;

public interface IManagementObjectWriteService<TCreate, TUpdate>
    : ICreateService<TCreate> where TCreate : class where TUpdate : class
{
    Task Update(TUpdate roleUpdateDTO);

    Task Delete(int id);
}
