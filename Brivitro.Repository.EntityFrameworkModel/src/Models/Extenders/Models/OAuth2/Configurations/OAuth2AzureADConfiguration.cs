using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models.Extenders.Models.OAuth2.Configurations
{
    /// <summary>
    /// The Azure AD sign-in option as stored (JSON) under AUTHENTICATION_AZURE_AD; read back as OAuth2Configuration,
    /// whose TenantId it fills.
    /// </summary>
    public class OAuth2AzureADConfiguration : OAuth2Configuration
    {
    }
}
