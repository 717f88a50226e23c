/*
 * Records a workflow status against an object given its type and id. Add and Attach take the same
 * arguments, and the alias pins WorkflowStatuses to the repository model type.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.Workflows.Interfaces.Commands;
using WorkflowStatuses = Brivitro.Repository.EntityFrameworkModel.Models.WorkflowStatuses;

public interface IWorkflowStatusHistoryCommandService
{
    Task Add(SharedObjectTypeEnum.ObjectType objectType, int objectId, WorkflowStatuses status);

    Task Attach(SharedObjectTypeEnum.ObjectType objectType, int objectId, WorkflowStatuses status);
}
