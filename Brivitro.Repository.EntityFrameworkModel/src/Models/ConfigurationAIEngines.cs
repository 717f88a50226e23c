/*
 * Describes one configured text-generation engine: where it is reached (Platform, Endpoint), the
 * token used to authenticate, extra context text, and the generation settings MaxTokens,
 * Temperature, FrequencyPenalty and PresencePenalty, which are plain numbers with no range checks
 * here.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class ConfigurationAIEngines
    {
        public DateTime LastModificationDate { get; set; }
        public int ConfigurationAIEngineId { get; set; }
        public string Name { get; set; }
        public string EngineType { get; set; }
        public string Platform { get; set; }
        public int MaxTokens { get; set; }
        public double Temperature { get; set; }
        public double FrequencyPenalty { get; set; }
        public double PresencePenalty { get; set; }
        public string AuthenticationToken { get; set; }
        public string Endpoint { get; set; }
        public string AdditionalContext { get; set; }
    }
}
