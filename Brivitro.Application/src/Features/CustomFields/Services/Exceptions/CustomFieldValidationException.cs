/*
 * An exception type that carries only a message string, which it passes to Exception.
 */
namespace Brivitro.Application.Features.CustomFields.Services.Exceptions;

internal class CustomFieldValidationException : Exception
{
    public CustomFieldValidationException(string s) : base(s)
    {
    }
}
