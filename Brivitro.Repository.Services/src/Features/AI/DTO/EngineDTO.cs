/*
 * Engine configuration input checked by data annotations. Numeric ranges are fixed, while
 * EngineType, Endpoint and MaxTokens use custom attributes that read the Platform string from this
 * same instance, so their rules change with it: OpenAI needs an engine type and caps tokens by
 * that model's context window, Azure OpenAI needs an endpoint and caps tokens at 4096.
 */
using Brivitro.Repository.Services.Features.AI.ValidationAttributes;
using System.ComponentModel.DataAnnotations;

namespace Brivitro.Repository.Services.Features.AI.DTO;
public class EngineDTO
{
    public int ConfigurationAIEngineId { get; set; }
    [EngineTypeValidation]
    public string EngineType { get; set; }
    [Required]
    [StringLength(250, MinimumLength = 1)]
    public string EngineName { get; set; }
    [MaxTokensValidation] //On different model max tokens may vary
    public int MaxTokens { get; set; }
    [Range(0, 2.0, ErrorMessage = TEMPERATURE_ERROR_MESSAGE)]
    public decimal Temperature { get; set; }
    [Range(-2.0, 2.0, ErrorMessage = RANGE_ERROR_MESSAGE)]
    public decimal FrequencyPenalty { get; set; }
    [Range(-2.0, 2.0, ErrorMessage = RANGE_ERROR_MESSAGE)]
    public decimal PresencePenalty { get; set; }
    [Required]
    public string AuthenticationToken { get; set; }
    public string Platform { get; set; }
    [EndpointValidation]
    public string Endpoint { get; set; }
    public string AdditionalContext { get; set; }

    private const string TEMPERATURE_ERROR_MESSAGE = "Value must be between 0 and 2.0";
    private const string RANGE_ERROR_MESSAGE = "Value must be between -2.0 and 2.0";
}
