/*
 * Derived controllers inherit two endpoints: one lists feedback and one counts feedback for an
 * object named by an object class string and a non-negative id. Both actions turn the class string
 * into an object type with the inherited MapToObjectType. They then ask the same service, passing
 * the same id, type and parameters. Only the list is sanitized before it is returned; the count is
 * returned as it is.
 */
using Brivitro.Api.Controllers.Base;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.Feedback;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Interfaces.Base;
using Brivitro.Shared.Enums;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Api.Controllers.Api.Base
{
	public abstract class BaseObjectController : CustomFieldsController
	{
		public BaseObjectController(IBaseObjectService service, IWritableDatabaseObjectService writeService = default) : base(service, writeService)
		{
			Service = service;
			WriteService = writeService;
		}

		/// <summary>
		/// Hides the base Service with the narrower IBaseObjectService type, so the feedback calls
		/// are available here. The constructor gives this and the base the same instance.
		/// </summary>
		protected new IBaseObjectService Service { get; private set; }
		/// <summary>
		/// Is null when the derived controller passes no writable service, since the constructor
		/// parameter defaults to default.
		/// </summary>
		protected new IWritableDatabaseObjectService WriteService { get; private set; }

		/// <summary>
		/// Gets a feedback object for given database in given page (Datasources, Databases, Databases details).
		/// </summary>
		[ProducesResponseType(typeof(IEnumerable<CommunityObjectDTO>), StatusCodes.Status200OK)]
		[HttpGet("{objectClass}/feedback/{id}")]
		public virtual async Task<IActionResult> GetFeedbacks(string objectClass, [Range(0, int.MaxValue)] int id, [FromQuery] CollectionFeedbackParameters parameters = default, CancellationToken ct = default)
		{
			var mappedObjectClass = MapToObjectType(objectClass);
			var result = await Service.GetFeedback(id, mappedObjectClass, parameters, ct);
			return OkWithSanitization(result);
		}

		/// <summary>
		/// Gets count of feedback objects for given database in given page (Datasources, Databases, Databases details).
		/// </summary>
		[HttpGet("{objectClass}/feedbackCount/{id}")]
		public virtual async Task<IActionResult> GetFeedbackCount(string objectClass, [Range(0, int.MaxValue)] int id, [FromQuery] CollectionFeedbackParameters parameters = default, CancellationToken ct = default)
		{
			var mappedObjectClass = MapToObjectType(objectClass);
			var result = await Service.GetFeedbackCount(id, mappedObjectClass, parameters, ct);
			return Ok(result);
		}
	}
}
