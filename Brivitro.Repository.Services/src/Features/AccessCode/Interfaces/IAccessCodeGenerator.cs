namespace Brivitro.Repository.Services.Features.AccessCode.Interfaces;

/// <summary>
/// Makes the one-time codes sent by e-mail for signing in.
/// </summary>
public interface IAccessCodeGenerator
{
    string Generate();
}
