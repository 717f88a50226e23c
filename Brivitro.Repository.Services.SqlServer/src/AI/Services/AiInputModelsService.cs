/*
 * Collects data about tables, views, glossary terms and columns and packs it into input models for
 * AI description generation, and builds the AI client from a stored engine configuration.
 * GetInputModel dispatches on object type to private builders. The table and view builders follow
 * the same two steps: fetch overview data from the tables service, then fetch the glossary entries
 * linked to that object. A single column's model comes from the columns service, while all columns
 * of a parent are projected straight from the Columns set. Every call passes the cancellation
 * token down to the queries and services it uses.
 */
using Brivitro.LLMs.AIAutodocumentation.Clients;
using Brivitro.LLMs.AIAutodocumentation.Models;
using Brivitro.LLMs.AIPlatforms;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.AI.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;
using Brivitro.Repository.Services.SqlServer.Context;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Repository.Services.SqlServer.Extensions;
using Brivitro.Application.Common.Exceptions;

namespace Brivitro.Repository.Services.SqlServer.Features.Ai.Services
{
    public class AiInputModelsService: BaseService, IAiInputModelsService
    {
		private readonly ITablesEntityService tablesEntityService;
		private readonly IColumnsService columnsService;
		private readonly IGlossaryEntriesService glossaryEntriesService;

		public AiInputModelsService(RepositoryDbContext repositoryContext, ITablesEntityService tablesEntityService,
			IColumnsService columnsService, IGlossaryEntriesService glossaryEntriesService) : base(repositoryContext)
        {
			this.tablesEntityService = tablesEntityService;
			this.columnsService = columnsService;
			this.glossaryEntriesService = glossaryEntriesService;
        }

		/// <summary>
		/// Loads the engine configuration by id and picks a client from its platform value. OpenAI
		/// receives the engine type, while Azure OpenAI receives the configuration name plus the
		/// endpoint. Both receive the same token limit, sampling penalties, authentication token
		/// and additional context. An unknown id throws ObjectNotFoundException, and an
		/// unrecognised platform throws ArgumentException.
		/// </summary>
		public async Task<AIAutodocumentationClient> GetAIClient(int engineId, System.Threading.CancellationToken ct)
		{
			var model = await RepositoryContext.ConfigurationAIEngines.FirstOrDefaultAsync(x => x.ConfigurationAIEngineId == engineId, ct);

			if (model is null)
				throw new ObjectNotFoundException();

			return AIPlatformEnum.GetValue(model.Platform) switch
			{
				AIPlatformEnum.AIPlatform.OpenAI => new OpenAIAutodocumentationClient(model.EngineType, model.MaxTokens, model.Temperature,
					model.FrequencyPenalty, model.PresencePenalty, model.AuthenticationToken, model.AdditionalContext),
				AIPlatformEnum.AIPlatform.AzureOpenAI => new AzureOpenAIAutodocumentationClient(model.Name, model.MaxTokens, model.Temperature,
					model.FrequencyPenalty, model.PresencePenalty, model.AuthenticationToken, model.Endpoint, model.AdditionalContext),
				_ => throw new ArgumentException($"Provided platform ({model.Platform}) is not supported.")
			};
		}

		/// <summary>
		/// It allows retrieving information about a selected object to provide for the AI model input.
		/// </summary>
		/// <param name="id">id of the object</param>
		/// <param name="objectType">type of the object</param>
		public async Task<BaseInputModel> GetInputModel(int id, SharedObjectTypeEnum.ObjectType objectType, System.Threading.CancellationToken ct)
		{
			// Object types other than table, view and term reach the default branch and get an
			// empty BaseInputModel, not an exception.
			switch (objectType)
			{
				case SharedObjectTypeEnum.ObjectType.Table:
					return await GetTableModel(id, ct);
				case SharedObjectTypeEnum.ObjectType.View:
					return await GetViewModel(id, ct);
				case SharedObjectTypeEnum.ObjectType.Term:
					return await GetTermModel(id, ct);
				default:
					return new BaseInputModel();
			}
		}

		/// <summary>
		/// It allows retrieving information about a selected column to provide for the AI model input.
		/// </summary>
		/// <param name="id">id of the column</param>
		public async Task<ColumnInputModel> GetColumnModel(int id, System.Threading.CancellationToken ct)
		{
			var column = await columnsService.GetOverview(id, ct);
			// The primary key flag is stored as text, so only the exact string "1" yields true.
			// The kind argument is always the literal "tables", whatever the parent's class.
			return new ColumnInputModel(column.Id.ToString(), column.DisplayName, column.Datatype, column.IsNullable, column.ParentDatabaseObject.Name,
				column.ParentDatabaseObjectClass, column.IsIdentity, "tables", column.PrimaryKey == "1" ? true : false, column.DefaultValue, column.ComputedFormula);
		}

		/// <summary>
		/// It allows retrieving information about columns of a parent object.
		/// </summary>
		/// <param name="id">Id of the parent</param>
		/// <param name="parentType">Type of the parent</param>
		public async Task<List<ColumnInputModel>> GetColumnsModel(int id, string parentName, string parentType, System.Threading.CancellationToken ct)
		{
			// Runs as one query filtered on TableId, so the parent name and type come from the
			// caller rather than the database. An id with no matching columns yields an empty
			// list. Primary key text is mapped as in GetColumnModel.
			return await RepositoryContext.Columns
					.Where(x => x.TableId == id)
					.Select(x => new ColumnInputModel
					(
						x.ColumnId.ToString(),
						x.Name,
						x.Datatype,
						x.Nullable.Value,
						parentName,
						parentType,
						x.IsIdentity,
						"tables",
						x.PrimaryKey == "1" ? true : false,
						x.DefaultValue,
						x.ComputedFormula
					))
					.ToListAsync(ct);
		}

		private async Task<BaseInputModel> GetTermModel(int id, System.Threading.CancellationToken ct)
		{
			// For a term, related terms are its child entries, each paired with its plain
			// description, or null when the child has no description. Null goes in the schema
			// position that table and view models fill with their schema.
			var object_ = await glossaryEntriesService.GetOverviewData(id, ct);
			var relatedTerms = object_.ChildEntries.Select(x => new RelatedTerm(x.DisplayName, x.Description?.Plain)).ToList();
			return new BaseInputModel(object_.Entry.Id.ToString(), object_.Entry.DisplayName, object_.Entry.Type.Code, object_.Entry.Description.Plain, object_.Entry.Title, null, relatedTerms);
		}

		/// <summary>
		/// Thanks to this method we can specify information about a table to allow generating a description for it.
		/// </summary>
		/// <param name="id">Id of the table</param>
		private async Task<BaseInputModel> GetTableModel(int id, System.Threading.CancellationToken ct)
		{
			// Identical to GetViewModel except for the class passed, so the overview and the
			// glossary lookup both ask for table data under the same id.
			var objectClass = SharedObjectTypeEnum.ObjectType.Table;
			var objectOverview = await tablesEntityService.GetOverviewData(id, objectClass, ct);
			var relatedTerms = await GetGlossariesList(id, objectClass, ct);
			return new BaseInputModel(objectOverview.Id.ToString(), objectOverview.Name, objectOverview.Class.Value, objectOverview.Description.Plain, objectOverview.Title, objectOverview.Schema, relatedTerms);
		}

		/// <summary>
		/// Thanks to this method we can specify information about a view to allow generating a description for it.
		/// </summary>
		/// <param name="id">Id of the view</param>	
		private async Task<BaseInputModel> GetViewModel(int id, System.Threading.CancellationToken ct)
		{
			// The object class is passed to both the overview and the glossary lookup, so the view
			// id is resolved as a view in each call.
			var objectClass = SharedObjectTypeEnum.ObjectType.View;
			var objectOverview = await tablesEntityService.GetOverviewData(id, objectClass, ct);
			var relatedTerms = await GetGlossariesList(id, objectClass, ct);
			return new BaseInputModel(objectOverview.Id.ToString(), objectOverview.Name, objectOverview.Class.Value, objectOverview.Description.Plain, objectOverview.Title, objectOverview.Schema, relatedTerms);
		}

		private async Task<List<RelatedTerm>> GetGlossariesList(int id, SharedObjectTypeEnum.ObjectType objectType, System.Threading.CancellationToken ct)
		{
			// Only the Objects collection of the result is used. Each linked glossary entry
			// becomes a RelatedTerm built from its display name and title, whereas term models use
			// child descriptions in that second slot.
			var relatedTerms = (await tablesEntityService.GetGlossaryEntries(id, objectType, parameters: null, ct: ct)).Objects;
			return relatedTerms.Select(x => new RelatedTerm(x.DisplayName, x.Title)).ToList();
		}
	}
}
