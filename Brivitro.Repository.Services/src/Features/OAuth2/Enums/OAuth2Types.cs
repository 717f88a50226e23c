/*
 * Lists the OAuth2 provider types the factory accepts: Azure AD and Google.
 */
namespace Brivitro.Repository.Services.Features.OAuth2.Enums;

public enum OAuth2Types
{
    AzureAD,
    Google,
}
