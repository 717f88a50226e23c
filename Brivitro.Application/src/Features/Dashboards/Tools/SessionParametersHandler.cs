/*
 * Builds a fixed set of four session parameters that describe the current user: their id, their
 * login, and whether they hold global documentation view and edit rights. The permission flags
 * come from the current user's global permissions and are turned into the strings "1" or "0".
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Persistence.Features.Widgets;
using Brivitro.UserContext.Features.User;

namespace Brivitro.Application.Features.Dashboards.Tools;

public class SessionParametersHandler : ISessionParametersHandler
{
    private readonly IBaseCurrentUserService _currentUserService;
    private readonly IGlobalPermissionsRepository _globalPermissionsRepository;

    public const string USER_ID_PARAMETER_NAME = "BRIVITRO_USER_ID";
    public const string USER_LOGIN_PARAMETER_NAME = "BRIVITRO_USER_LOGIN";
    public const string GLOBAL_VIEW_PARAMETER_NAME = "BRIVITRO_GLOBAL_VIEW";
    public const string GLOBAL_EDIT_PARAMETER_NAME = "BRIVITRO_GLOBAL_EDIT";
    public SessionParametersHandler(Brivitro.UserContext.Features.User.IBaseCurrentUserService currentUserService, Brivitro.Persistence.Features.Permissions.Interfaces.IGlobalPermissionsRepository globalPermissionsRepository)
    {
        _currentUserService = currentUserService;
        _globalPermissionsRepository = globalPermissionsRepository;
    }
    public async Task<IEnumerable<InputParameter>> GetSessionParameters()
    {
        var globalPermissions = await _globalPermissionsRepository.GetByCurrentUserAsync();
        // A null flag counts as 0 through GetValueOrDefault. Edit is granted only when view is
        // also granted: view 1 with edit 1 gives "1", but view 0 with edit 1 gives "0".
        return
        [
            new InputParameter(USER_ID_PARAMETER_NAME, ConvertToSqlParameterValue(value: _currentUserService.Id)),
            new InputParameter(USER_LOGIN_PARAMETER_NAME, _currentUserService.Login),
            new InputParameter(GLOBAL_VIEW_PARAMETER_NAME, ConvertBooleanToSqlStringValue(value: globalPermissions.DocumentationView.GetValueOrDefault() == 1)),
            new InputParameter(GLOBAL_EDIT_PARAMETER_NAME, ConvertBooleanToSqlStringValue(value: (globalPermissions.DocumentationView.GetValueOrDefault() == 1) && (globalPermissions.DocumentationEdit.GetValueOrDefault() == 1)))
        ];
    }
    private static string ConvertBooleanToSqlStringValue(bool value) => value ? "1" : "0";
    /// <summary>
    /// Returns null when the id is null, and otherwise its ToString text.
    /// </summary>
    private static string? ConvertToSqlParameterValue(object? value) => value?.ToString();
}
