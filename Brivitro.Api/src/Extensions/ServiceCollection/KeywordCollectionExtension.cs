/*
 * Registers the keyword services: one background-processing component shared by the whole
 * application, and scoped services for terms, data assets, similar keywords, custom fields,
 * statistics and processing.
 */
using Brivitro.Repository.Services.Features.Keyword.Interfaces;
using Brivitro.Repository.Services.SqlServer.Features.Keyword.Services;
using Brivitro.Repository.Services.SqlServer.Features.Keyword.Services.Processing;
using Microsoft.Extensions.DependencyInjection;

namespace Brivitro.Api.Extensions.ServiceCollection;

public static class KeywordCollectionExtension
{
    public static void AddKeyword(this IServiceCollection services)
    {
        // As a singleton it outlives every request, so it must not take the scoped services below
        // in its constructor; scope validation would reject that, or one scope's instances would
        // stay alive.
        services.AddSingleton<IKeywordsBackgroundProcessing, KeywordsBackgroundProcessing>();
        services.AddScoped<IKeywordTermsService, KeywordTermsService>();
        services.AddScoped<IKeywordDataAssetsService, KeywordDataAssetsService>();
        services.AddScoped<IKeywordSimilarKeywordsService, KeywordSimilarKeywordsService>();
        services.AddScoped<IKeywordCustomFieldsService, KeywordCustomFieldsService>();
        services.AddScoped<IKeywordStatisticsService, KeywordStatisticsService>();
        services.AddScoped<IKeywordProcessingService, KeywordProcessingService>();
    }
}
