/*
 * Stores the SMTP email settings as a single configuration row whose Value is the JSON
 * serialization of the whole DTO. The row is created on first save and overwritten after that.
 * Nothing else is merged or removed.
 */
using Brivitro.Repository.Services.Features.Configuration.Interfaces.Commands.Email;
using Brivitro.Repository.Services.Features.Configuration.DTO.Email;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;

namespace Brivitro.Repository.Services.SqlServer.Features.Configuration.Services.Commands.Email;

public class EmailSettingsCommandService : IEmailSettingsCommandService
{
    private readonly RepositoryDbContext repositoryDbContext;

    public EmailSettingsCommandService(RepositoryDbContext repositoryDbContext)
    {
        this.repositoryDbContext = repositoryDbContext;
    }

    public async Task SaveConfiguration(EmailSettingsDTO emailSettingsDTO, CancellationToken cancellationToken)
    {
        // The key is matched exactly, and at most one row under it is read and changed.
        var configuration = await repositoryDbContext.Configuration.FirstOrDefaultAsync(c => c.Key == "SMTP_EMAIL", cancellationToken);

        // When no row exists yet, a new one is added. Otherwise the tracked entity's Value is
        // replaced, and EF change tracking turns that into an update at SaveChangesAsync.
        if (configuration is null)
        {
            await repositoryDbContext.Configuration.AddAsync(new Repository.EntityFrameworkModel.Models.Configuration
            {
                Key = "SMTP_EMAIL",
                Value = JsonConvert.SerializeObject(emailSettingsDTO)
            }, cancellationToken);
        }
        else
        {
            // The whole DTO is re-serialized, so fields missing from the incoming DTO are lost
            // from the stored JSON.
            configuration.Value = JsonConvert.SerializeObject(emailSettingsDTO);
        }

        await repositoryDbContext.SaveChangesAsync(cancellationToken);
    }
}
