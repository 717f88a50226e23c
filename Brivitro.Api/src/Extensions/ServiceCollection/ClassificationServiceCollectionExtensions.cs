/*
 * Registers the classification services as scoped, one instance per request. A classificators
 * service sits beside separate query and command services for reads and writes, and a data
 * classification service is registered alongside them. AddClassification must be called before the
 * service provider is built.
 */
using Brivitro.Repository.Services.Features.Classification.Interfaces;
using Brivitro.Repository.Services.Features.Classification.Services;
using Brivitro.Repository.Services.Features.Classification.Interfaces.Queries;
using Brivitro.Repository.Services.SqlServer.Features.Classification.Services.Queries;
using Brivitro.Repository.Services.SqlServer.Features.Classification.Services.Commands;
using Brivitro.Repository.Services.SqlServer.Features.Classification.Services;
using Microsoft.Extensions.DependencyInjection;

namespace Brivitro.Api.Extensions.ServiceCollection;

public static class ClassificationServiceCollectionExtensions
{
    public static void AddClassification(this IServiceCollection services)
    {
        services.AddScoped<IClassificatorsService, ClassificatorsService>();
        services.AddScoped<IClassificatorsQueryService, ClassificatorsQueryService>();
        services.AddScoped<IClassificatorsCommandService, ClassificatorsCommandService>();
        services.AddScoped<IDataClassificationService, DataClassificationService>();
    }
}
