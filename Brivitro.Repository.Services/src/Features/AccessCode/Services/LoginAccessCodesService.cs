/*
 * Runs sign-in by one-time code. GenerateCode has the generator make a code, saves it through the
 * repository with an expiry, loads the SMTP settings and only then mails the code to the trimmed
 * address. IsCodeValid reads the codes stored for the address and leaves every rule to the
 * validator, so the saved row is what later checks see.
 */
using System.Net;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.AccessCode.Interfaces;
using Brivitro.Repository.Services.Features.Configuration.Interfaces;
using Brivitro.Repository.Services.Features.Notifications.Interfaces;

namespace Brivitro.Repository.Services.Features.AccessCode.Services;

/// <summary>
/// Sign-in by a one-time code: makes and stores a code for an address and mails it, checks a code
/// given back, and marks it used.
/// </summary>
public class LoginAccessCodesService : ILoginAccessCodesService
{
    private const string Subject = "Your sign-in code";

    private readonly ILoginAccessCodesRepository repository;
    private readonly IAccessCodeGenerator generator;
    private readonly ILoginAccessCodeValidator validator;
    private readonly IEmailSender emailSender;
    private readonly IEmailSettingsService emailSettingsService;

    public LoginAccessCodesService(ILoginAccessCodesRepository repository, IAccessCodeGenerator generator,
        ILoginAccessCodeValidator validator, IEmailSender emailSender, IEmailSettingsService emailSettingsService)
    {
        this.repository = repository;
        this.generator = generator;
        this.validator = validator;
        this.emailSender = emailSender;
        this.emailSettingsService = emailSettingsService;
    }

    /// <summary>
    /// The row is saved before sending, so a send that throws still leaves a stored code. Its later
    /// expiry then makes older codes for that address fail the validator's newest check.
    /// </summary>
    public async Task GenerateCode(string email, string redirectUrl, CancellationToken cancellationToken)
    {
        if (string.IsNullOrWhiteSpace(email))
        {
            throw new ArgumentException("An e-mail address is required.", nameof(email));
        }

        // Expiry is the current UTC time plus CodeExpirationTime minutes: a code made at 10:00 UTC
        // expires at 10:15 UTC.
        var accessCode = new LoginAccessCodes
        {
            Email = email.Trim(),
            Code = generator.Generate(),
            ExpiresAt = DateTime.UtcNow.AddMinutes(LoginAccessCodeGenerator.CodeExpirationTime)
        };
        await repository.AddAccessCode(accessCode, cancellationToken);

        var smtpSettings = await emailSettingsService.GetEmailSettings(cancellationToken);
        var body = $"<p>Your sign-in code is <b>{accessCode.Code}</b>. It is valid for {LoginAccessCodeGenerator.CodeExpirationTime} minutes.</p>";
        // A blank redirectUrl leaves the mail at its first paragraph. Otherwise the URL is
        // HTML-encoded both in the href attribute and in the link text.
        if (!string.IsNullOrWhiteSpace(redirectUrl))
        {
            body += $"<p>Enter it at <a href=\"{WebUtility.HtmlEncode(redirectUrl)}\">{WebUtility.HtmlEncode(redirectUrl)}</a>.</p>";
        }

        await emailSender.Send(accessCode.Email, Subject, body, emailSender.EmailFrom, smtpSettings);
    }

    public async Task<bool> IsCodeValid(string code, string email, CancellationToken cancellationToken)
    {
        // A blank address returns false before any repository call.
        if (string.IsNullOrWhiteSpace(email))
        {
            return false;
        }

        // The repository gets the trimmed address; the validator trims the address it is given on
        // its own.
        var codes = await repository.GetCodesByUser(email.Trim(), cancellationToken);
        return validator.ValidateCode(code, email, codes);
    }

    /// <summary>
    /// Marks the given code used; the repository looks the code up without regard to case.
    /// </summary>
    public Task SetAsUsed(string email, CancellationToken cancellationToken)
    {
        return repository.SetAsUsed(email, cancellationToken);
    }
}
