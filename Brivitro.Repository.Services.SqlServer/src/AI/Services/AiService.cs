/*
 * Stores AI engine configurations in the repository database, and saves and generates AI
 * descriptions for database objects and glossary terms. Engine rows are read, added, updated and
 * deleted directly through the inherited RepositoryContext. Saved descriptions are grouped by
 * object type and handed to the table, column or glossary entry write service. Generation gets a
 * client and an input model from the input models service, then asks that client for the
 * description. The list of available platforms is built from enum values in memory, not from the
 * database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Common.Exceptions;
using Brivitro.LLMs.AIAutodocumentation.Enums;
using Brivitro.LLMs.AIAutodocumentation.Models;
using Brivitro.LLMs.AIPlatforms;
using Brivitro.LLMs.AIPlatforms.AzureOpenAI;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.AI.DTO;
using Brivitro.Repository.Services.Features.AI.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using static Brivitro.LLMs.AIAutodocumentation.Enums.OpenAIModelEnum;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Repository.Services.SqlServer.Features.AI.Services;

public class AiService : BaseService, IAiService
{
    /// <summary>
    /// The three write services save descriptions for their own object types, and the input models
    /// service supplies both AI clients and their inputs.
    /// </summary>
    private readonly IAiInputModelsService aiInputModelsService;
    private readonly IColumnsWriteService columnsWriteService;
    private readonly IEntriesWriteService entriesWriteService;
    private readonly ITablesEntityWriteService tablesEntityService;

    public AiService(RepositoryDbContext repositoryContext,
        ITablesEntityWriteService tablesEntityService,
        IColumnsWriteService columnsWriteService,
        IEntriesWriteService entriesWriteService,
        IAiInputModelsService aiInputModelsService) : base(repositoryContext)
    {
        this.tablesEntityService = tablesEntityService;
        this.columnsWriteService = columnsWriteService;
        this.entriesWriteService = entriesWriteService;
        this.aiInputModelsService = aiInputModelsService;
    }

    /// <summary>
    /// Returns every configured engine with all of its settings, including the authentication
    /// token. The double values stored on the entity are converted to decimal for the DTO.
    /// </summary>
    public Task<List<EngineDTO>> GetEngineConfigurations(CancellationToken ct = default)
        => RepositoryContext.ConfigurationAIEngines.Select(x
            => new EngineDTO
            {
                EngineName = x.Name,
                EngineType = x.EngineType,
                Temperature = Convert.ToDecimal(x.Temperature),
                MaxTokens = x.MaxTokens,
                FrequencyPenalty = Convert.ToDecimal(x.FrequencyPenalty),
                PresencePenalty = Convert.ToDecimal(x.PresencePenalty),
                AuthenticationToken = x.AuthenticationToken,
                ConfigurationAIEngineId = x.ConfigurationAIEngineId,
                Platform = x.Platform,
                Endpoint = x.Endpoint,
                AdditionalContext = x.AdditionalContext
            }).ToListAsync(ct);

    /// <summary>
    /// A lighter listing that fills only the id, name, type and platform, so every other DTO member
    /// keeps its default value.
    /// </summary>
    public Task<List<EngineDTO>> GetEngines(CancellationToken ct = default)
        => RepositoryContext.ConfigurationAIEngines.Select(x
            => new EngineDTO
            {
                ConfigurationAIEngineId = x.ConfigurationAIEngineId,
                EngineName = x.Name,
                EngineType = x.EngineType,
                Platform = x.Platform
            }).ToListAsync(ct);

    /// <summary>
    /// Always returns two entries in this order: OpenAI, then Azure OpenAI. The Azure entry has an
    /// empty engine list.
    /// </summary>
    public IEnumerable<AIPlatformDTO> GetAvailableAIPlatforms()
    {
        var openAIEngines = GetOpenAIEngines();
        var azureOpenAIEngines = GetAzureOpenAIEngines();
        return [openAIEngines, azureOpenAIEngines];
    }

    public async Task<int> AddEngine(EngineDTO engine)
    {
        var engineType = engine.EngineType;
        // For Azure OpenAI, the engine type supplied by the caller is replaced by the type the
        // platform client reports for the engine name. That lookup uses the engine's endpoint and
        // token. Engines on any other platform keep the caller's type.
        if(AIPlatformEnum.GetValue(engine.Platform) == AIPlatformEnum.AIPlatform.AzureOpenAI)
        {
            var platformClient = new AzureOpenAIPlatformClient(engine.Endpoint, engine.AuthenticationToken);
            engineType = await platformClient.TryGetChatModelType(engine.EngineName);
        }
        ConfigurationAIEngines newEngine = new()
        {
            MaxTokens = engine.MaxTokens,
            Temperature = Convert.ToDouble(engine.Temperature),
            Name = engine.EngineName,
            EngineType = engineType,
            FrequencyPenalty = Convert.ToDouble(engine.FrequencyPenalty),
            PresencePenalty = Convert.ToDouble(engine.PresencePenalty),
            AuthenticationToken = engine.AuthenticationToken,
            Platform = engine.Platform,
            Endpoint = engine.Endpoint,
            AdditionalContext = engine.AdditionalContext
        };
        // The id is read only after saving, so that a key generated on insert is available to
        // return.
        RepositoryContext.ConfigurationAIEngines.Add(newEngine);
        await RepositoryContext.SaveChangesAsync();
        return newEngine.ConfigurationAIEngineId;
    }

    public async Task UpdateEngine(EngineDTO engine)
    {
        var databaseEngine = await RepositoryContext.ConfigurationAIEngines.FirstOrDefaultAsync(ai => ai.ConfigurationAIEngineId == engine.ConfigurationAIEngineId);
        // An unknown id is ignored without any error. Delete, by contrast, throws
        // ObjectNotFoundException for an unknown id.
        if(databaseEngine is null)
            return;
        // The modification date is set in server local time.
        databaseEngine.LastModificationDate = DateTime.Now;
        databaseEngine.MaxTokens = engine.MaxTokens;
        databaseEngine.Temperature = Convert.ToDouble(engine.Temperature);
        databaseEngine.Name = engine.EngineName;
        // Unlike AddEngine, this takes the engine type as given and does no Azure lookup, even
        // when the platform is Azure OpenAI.
        databaseEngine.EngineType = engine.EngineType;
        databaseEngine.FrequencyPenalty = Convert.ToDouble(engine.FrequencyPenalty);
        databaseEngine.PresencePenalty = Convert.ToDouble(engine.PresencePenalty);
        databaseEngine.AuthenticationToken = engine.AuthenticationToken;
        databaseEngine.Platform = engine.Platform;
        databaseEngine.Endpoint = engine.Endpoint;
        databaseEngine.AdditionalContext = engine.AdditionalContext;
        await RepositoryContext.SaveChangesAsync();
    }

    public async Task PutAiDescriptions(PutAiDescriptionCommand command)
    {
        // Grouping sends each write service a single batch per object type. A group of any type
        // other than table, view, column or term matches no case and is skipped without saving.
        var descriptionsByType = command.ObjectsToUpdate.GroupBy(x => x.ObjectType);
        foreach (var group in descriptionsByType)
        {
            switch (group.Key)
            {
                case ObjectType.Table:
                case ObjectType.View:
                    // Tables and views share one service. Its object class is set from the group's
                    // type just before the call that uses it, so a view group is not written as
                    // tables.
                    tablesEntityService.SetObjectClass(SharedObjectTypeEnum.TypeToString(group.Key));
                    await tablesEntityService.PutAiDescriptions(group, command.SaveAsDescription, command.GeneratedByAIEngine);
                    break;
                case ObjectType.Column:
                    await columnsWriteService.PutAiDescriptions(group, command.SaveAsDescription, command.GeneratedByAIEngine);
                    break;
                case ObjectType.Term:
                    await entriesWriteService.PutAiDescriptions(group, command.SaveAsDescription, command.GeneratedByAIEngine);
                    break;
            }
        }
    }

    public async Task<OutputModel> GenerateAiDescription(int id, ObjectType objectType, int engineId, CancellationToken ct)
    {
        // The client is disposed when the method returns, which happens only after the description
        // has been awaited.
        using var aiClient = await aiInputModelsService.GetAIClient(engineId, ct);
        // Columns use a dedicated ColumnInputModel. Every other object type goes through the
        // generic GetInputModel, whose result is typed as nullable.
        if(objectType == ObjectType.Column)
        {
            ColumnInputModel inputModel = await aiInputModelsService.GetColumnModel(id, ct);
            return await aiClient.GetDescription(inputModel);
        }
        else
        {
            BaseInputModel? inputModel = await aiInputModelsService.GetInputModel(id, objectType, ct);
            return await aiClient.GetDescription(inputModel);
        }
    }

    public async Task Delete(int id)
    {
        var engine = await RepositoryContext.ConfigurationAIEngines.FirstOrDefaultAsync(x => x.ConfigurationAIEngineId == id);
        // A missing engine is reported to the caller as ObjectNotFoundException rather than being
        // ignored.
        if(engine == null)
            throw new ObjectNotFoundException();
        RepositoryContext.ConfigurationAIEngines.Remove(engine);
        await RepositoryContext.SaveChangesAsync();
    }

    /// <summary>
    /// Builds one available engine for each OpenAIModel enum value, so adding an enum member adds
    /// an engine here. Every entry gets the same icon, and its type, display name and default token
    /// count come from OpenAIModelEnum.
    /// </summary>
    private AIPlatformDTO GetOpenAIEngines()
    {
        return new AIPlatformDTO()
        {
            Platform = AIPlatformEnum.AIPlatform.OpenAI,
            Engines = Enum.GetValues<OpenAIModel>().Cast<OpenAIModel>()
                .Select(x=> new AvailableEngineDTO()
                {
                    Type = OpenAIModelEnum.GetName(x),
                    Name = OpenAIModelEnum.GetDisplayName(x),
                    Icon = "chatgpt",
                    Platform = AIPlatformEnum.AIPlatform.OpenAI,
                    DefaultTokens = OpenAIModelEnum.GetDefaultTokens(x)
                })
        };
    }
    
    /// <summary>
    /// No Azure engines are offered here. For Azure OpenAI engines, AddEngine asks the platform for
    /// the model type when each engine is added.
    /// </summary>
    private AIPlatformDTO GetAzureOpenAIEngines()
    {
        return new AIPlatformDTO()
        {
            Platform = AIPlatformEnum.AIPlatform.AzureOpenAI,
            Engines = Array.Empty<AvailableEngineDTO>()
        };
    }
}
