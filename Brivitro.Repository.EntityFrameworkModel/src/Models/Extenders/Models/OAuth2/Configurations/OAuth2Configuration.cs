/*
 * Settings for one OAuth2 sign-in provider: client id and secret, an IsEnabled switch and a
 * TenantId; OAuth2AzureADConfiguration derives from it without adding members.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models.Extenders.Models.OAuth2.Configurations
{
    public class OAuth2Configuration
    {
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public bool IsEnabled { get; set; }
        public string TenantId { get; set; }
    }
}
