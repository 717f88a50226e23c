/*
 * Registers demo user details against an existing license found by a token, then sends the user to
 * a mailing registration endpoint. Register rejects a token that already has details and loads the
 * license. It fills the license's Email and Name, stores a UserDetails row tied to its LicenseId,
 * starts the mailing post and returns the updated license. AddToMailing reads the Email that
 * Register sets, so that assignment must come first.
 */
using Brivitro.Application.Common.Exceptions;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Exceptions;
using Brivitro.Repository.Services.Interfaces.Base;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.DemoUserDetails;

public class UserDetailsService : IUserDetailsService
{
    private readonly IUserDetailsRepository userDetailsRepository;
    private readonly ILicenseService licenseService;
    
    public UserDetailsService(IUserDetailsRepository userDetailsRepository, ILicenseService licenseService)
    {
        this.userDetailsRepository = userDetailsRepository;
        this.licenseService = licenseService;
    }
    
    public async Task<Licenses> Register(UserDetailDTO userDetailDTO, CancellationToken cancellationToken)
    {
        var userDetails = await userDetailsRepository.GetUserDetails(userDetailDTO.Token, cancellationToken);

        // This check comes before the license is loaded, so a token that is already registered
        // fails with AlreadyExistsException even when its license exists.
        if (userDetails != null)
        {
            throw new AlreadyExistsException("User already exists");
        }
        
        var license = await licenseService.GetUserByGuid(userDetailDTO.Token);

        if (license == null)
        {
            throw new ObjectNotFoundException("License not found");
        }
        
        license.Email = license.Login;
        // First and last name are joined with one space, so Jane and Doe give "Jane Doe".
        license.Name = userDetailDTO.FirstName + " " + userDetailDTO.LastName;
        
        await userDetailsRepository.AddDetails(new UserDetails()
        {
            LastName = userDetailDTO.LastName,
            FirstName = userDetailDTO.FirstName,
            Company = userDetailDTO.Company,
            Consent = userDetailDTO.Consent,
            Role = userDetailDTO.Role,
            LicenseId = license.LicenseId
        });
        
        // The call is not awaited, so Register returns the license without waiting for the mailing
        // request.
        AddToMailing(license, userDetailDTO);
        
        return license;
    }

    private static async Task AddToMailing(Licenses licenses, UserDetailDTO userDetailDTO)
    {
        string url = "https://brivitro.example/api/keycloak/register-user";

        var group = string.Empty;

        // A null Consent counts as false, so the groups are sent only when consent is explicitly
        // true; otherwise the group field is an empty string.
        if (userDetailDTO.Consent.GetValueOrDefault())
        {
            group = "GROUP_ID_1,GROUP_ID_2,GROUP_ID_3";
        }
        
        HttpClient client = new HttpClient();
        var values = new[]
        {
            new KeyValuePair<string, string>("first_name", userDetailDTO.FirstName),
            new KeyValuePair<string, string>("last_name", userDetailDTO.LastName),
            new KeyValuePair<string, string>("email", licenses.Email),
            new KeyValuePair<string, string>("company_name", userDetailDTO.Company),
            new KeyValuePair<string, string>("role", userDetailDTO.Role),
            new KeyValuePair<string, string>("privacy_policy", "1"),
            new KeyValuePair<string, string>("tags", "product tour"),
            new KeyValuePair<string, string>("group", group)
        };
        // The fields are sent form-url-encoded, and privacy_policy and tags carry the same fixed
        // values for every registration.
        var content = new FormUrlEncodedContent(values);
        client.PostAsync(url, content);
    }
}
