/*
 * Holds the objects a steward hub command failed on, filled from the constructor argument.
 */
namespace Brivitro.Application.Features.StewardHub.Responses;

public class BaseStewardHubCommandResponse<T>
{
  public List<T> FailObjects { get; private set; } = new();
  
  public BaseStewardHubCommandResponse(IEnumerable<T> objects)
  {
    FailObjects.AddRange(objects);
  }
}
