/*
 * Maps a persistence Result to an MVC action result. On success the caller's status code chooses
 * the response type, either with no body or with the result's value as the body. On failure
 * CreateErrorObjectResult looks at the error codes in a fixed order and picks 404, forbid or 400.
 */
using Brivitro.Persistence.Common.Models;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Linq;
using System.Net;

namespace Brivitro.Api.Extensions;

public static class ResultExtensions
{
    public static IActionResult ToActionResult(this Result result, HttpStatusCode successStatusCode = HttpStatusCode.OK)
    {
        if (result.IsSuccess)
        {
            // Only 200, 201 and 204 are mapped here, and any other success status code throws
            // NotSupportedException.
            return successStatusCode switch
            {
                HttpStatusCode.OK => new OkResult(),
                HttpStatusCode.Created => new CreatedResult(),
                HttpStatusCode.NoContent => new NoContentResult(),
                _ => throw new NotSupportedException()
            };
        }
        else
        {
            return CreateErrorObjectResult(result);
        }
    }

    public static IActionResult ToActionResult<T>(this Result<T> result,
        HttpStatusCode successStatusCode = HttpStatusCode.OK)
    {
        if (result.IsSuccess)
        {
            // The generic form has no 204 case, so asking for NoContent throws. Created is built
            // with a null location and only the value as body.
            return successStatusCode switch
            {
                HttpStatusCode.OK => new OkObjectResult(result.Value),
                HttpStatusCode.Created => new CreatedResult((string)null!, result.Value),
                _ => throw new NotSupportedException()
            };
        }
        else
        {
            return CreateErrorObjectResult(result);
        }
    }

    private static IActionResult CreateErrorObjectResult(Result result)
    {
        // NOT_FOUND is checked first, so it wins when both codes are present. For example, errors
        // [HAS_NOT_PERMISSIONS, NOT_FOUND] give a 404 carrying both errors.
        if (result.Errors.Any(e => e.Code == "NOT_FOUND"))
        {
            return new NotFoundObjectResult(result.Errors);
        }
        else if (result.Errors.Any(e => e.Code == "HAS_NOT_PERMISSIONS"))
        {
            // Unlike the 404 and 400 results, ForbidResult does not return the error list to the
            // caller.
            return new ForbidResult();
        }
        else
        {
            return new BadRequestObjectResult(result.Errors);
        }
    }
}
