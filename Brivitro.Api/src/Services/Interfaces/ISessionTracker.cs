/*
 * Records a session from a login result together with the name of the login method used.
 */
using Brivitro.Api.DTO;

namespace Brivitro.Api.Services.Interfaces;

public interface ISessionTracker
{
    void TrackSession(LoginResultDto response, string loginMethod);
}
