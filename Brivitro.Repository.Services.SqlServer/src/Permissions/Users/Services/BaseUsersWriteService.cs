/*
 * Shared validation for user write services. Validate runs every check in LookForErrors against
 * one BrivitroFormErrorsException and calls ThrowIfHasErrors only afterwards, so every failing
 * field is gathered before anything is reported. LookForErrors is virtual, so derived services can
 * add their own checks to the same collector. The validation and users query services are held
 * here for use by subclasses.
 */
using Brivitro.Repository.Services.Common.DTO.CustomFieldsValues;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.DTO;
using Brivitro.Repository.Services.Features.Profiling.DTO;
using Brivitro.Repository.Services.Features.Profiling.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Authorization.QueryObjects;
using Brivitro.Repository.Services.Features.Profiling.Tools;
using Brivitro.Repository.Services.JoinMethods;
using Brivitro.Repository.Services.SqlServer.Services;
using System.Threading.Tasks;
using Brivitro.Repository.Services.Features.Permissions.Users.Interfaces.Validation;
using Brivitro.Repository.Services.Features.Permissions.Users.Interfaces.Queries;
using Brivitro.SharedExceptions;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.Users.Services;

public class BaseUsersWriteService : BaseService
{
    
    protected readonly IUserWriteValidationService validationService;
    protected readonly IUsersQueryService usersQueryService;

    public BaseUsersWriteService(RepositoryDbContext repositoryContext,
        IUserWriteValidationService userWriteValidationService,
        IUsersQueryService usersQueryService) : base(repositoryContext)
    {
        this.validationService = userWriteValidationService;
        this.usersQueryService = usersQueryService;
    }

    /// <summary>
    /// With only a login and display name given, id and email stay null, so the email format checks
    /// are skipped.
    /// </summary>
    protected async Task Validate(string login, string displayName, int? id = null, bool hasChangedLogin = false, string email = null, string oldLogin = null)
    {
        var validationErrors = new BrivitroFormErrorsException();
        await LookForErrors(login, displayName, validationErrors, id, hasChangedLogin, email, oldLogin);
        validationErrors.ThrowIfHasErrors();
    }

    /// <summary>
    /// Validate the login, display name, email
    /// </summary>
    protected virtual async Task LookForErrors(string login, string displayName, BrivitroFormErrorsException errors, 
        int? id = null, bool? hasChangedLogin = false, string email = null, string oldLogin = null)
    {
        // The optional id is forwarded with the login to the validation service; on create it is
        // null.
        if (!await validationService.IsValid(login, id))
        {
            errors.Add("login", "Invalid login.");
        }

        if (string.IsNullOrEmpty(displayName))
        {
            errors.Add("displayName", "Display name can not be null or empty.");
        }

        // Email is optional: null or empty skips the format checks, and the length check below
        // also passes for null.
        if (!string.IsNullOrEmpty(email))
        {
            var emailAttribute = new System.ComponentModel.DataAnnotations.EmailAddressAttribute();
            if (!emailAttribute.IsValid(email)
                || email.Trim().Length != email.Length
                || email.Replace(" ", string.Empty).Length != email.Length)
            {
                errors.Add("email", "Invalid email.");
            }
        }

        // Limits are counted in characters, and an overflowing field adds its own error next to
        // any format error for the same field.
        ValidateLength(errors, login, maxLength: 250, fieldName: "login");
        ValidateLength(errors, displayName, maxLength: 80, fieldName: "displayName");
        ValidateLength(errors, email, maxLength: 80, fieldName: "email");
    }

    private void ValidateLength(BrivitroFormErrorsException formErrorsException, string input, int maxLength, string fieldName)
    {
        // A null input makes the lifted comparison false, so null never counts as too long.
        if (input?.Length > maxLength)
        {
            formErrorsException.Add(fieldName, "Maximum length exceeded."); 
        }
    }
}
