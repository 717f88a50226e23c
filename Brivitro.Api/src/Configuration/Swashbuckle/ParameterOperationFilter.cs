/*
 * A Swagger operation filter that marks dictionary-typed action parameters as deepObject, exploded
 * parameters, so the document describes them as name[key]=value pairs. It acts only when at least
 * one parameter is an IDictionary<,> or a Dictionary<,>. It matches each API parameter to a
 * Swagger parameter by case-insensitive name, and it collects the dictionaries before changing
 * their style.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace Brivitro.Api.Configuration.Swashbuckle
{
    public class ParameterOperationFilter : IOperationFilter
    {
        public void Apply(OpenApiOperation operation, OperationFilterContext context)
        {
            // Only these two open generic definitions are compared, so other dictionary types,
            // such as IReadOnlyDictionary<,> or subclasses of Dictionary<,>, are not matched.
            if (context.ApiDescription.ParameterDescriptions.Any(x =>
                x.Type.IsGenericType && (x.Type.GetGenericTypeDefinition() == typeof(IDictionary<,>) || x.Type.GetGenericTypeDefinition() == typeof(Dictionary<,>))))
            {
                var originalOperationDescription = operation.Description;
                var isOperationDescriptionReplaced = false;
                // https://github.com/domaindrivendev/Swashbuckle.AspNetCore#operation-filters
                // Looks like bug in swagger, can't check value of apiParameterDescription.Name.StartsWith("["
                // So just checking if name of API parameter from the list is the same as in swagger parameter list
                // https://github.com/Azure/autorest/issues/2935
                var dictionaries = new List<OpenApiParameter>();
                // Parameters are visited in declaration order, and the loop stops at the first one
                // with no Swagger counterpart. Any dictionary after that one keeps its default
                // style.
                for (var i = 0; i < context.ApiDescription.ParameterDescriptions.Count; i++)
                {
                    var apiParameterDescription = context.ApiDescription.ParameterDescriptions[i];
                    var swaggerParameter = operation.Parameters.FirstOrDefault(x =>
                        x.Name.ToLower() == apiParameterDescription.Name.ToLower());
                    
                    if (swaggerParameter == null)
                        break;

                    if (apiParameterDescription.Type.IsGenericType)
                    {
                        if (apiParameterDescription.Type.GetGenericTypeDefinition() == typeof(IDictionary<,>) || apiParameterDescription.Type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
                        {
                            dictionaries.Add(swaggerParameter);
                        }
                    }
                }

                // These objects are the ones held in operation.Parameters, so setting Style and
                // Explode here changes the generated document.
                foreach (var dictionary in dictionaries)
                {
                    dictionary.Style = ParameterStyle.DeepObject;
                    dictionary.Explode = true;
                }

                if (!isOperationDescriptionReplaced)
                    operation.Description = originalOperationDescription;
            }
        }
    }
}
