namespace Brivitro.Repository.Services.Interfaces;

/// <summary>
/// Service that prepares given string against XSS (Script and HTML scripts) and SQL attacks
/// </summary>
public interface ISanitizer
{
    /// <summary>
    /// Sanitizes every string property in target object
    /// </summary>
    /// <param name="target">Object to sanitize</param>
    /// <returns>Sanitized object</returns>
    object SanitizeObject(object target);
}
