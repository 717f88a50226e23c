/*
 * Converts the Elasticsearch connection kind among the enum, a stored code and a display label,
 * with StringToType reversing TypeToString for both defined kinds.
 */
namespace Brivitro.Shared.Enums
{
    public static class ElasticsearchConnectionType
    {
        public enum ElasticsearchConnectionTypeEnum
        {
            OnPremise = 0,
            Cloud = 1,
        }

        public static string TypeToString(ElasticsearchConnectionTypeEnum? connectionType)
        {
            // Null or an undefined numeric value returns null instead of a default code.
            if (connectionType != null)
            {
                switch (connectionType)
                {
                    case ElasticsearchConnectionTypeEnum.OnPremise:
                        return "ELASTICSEARCH_ON_PREMISE";
                    case ElasticsearchConnectionTypeEnum.Cloud:
                        return "ELASTICSEARCH_CLOUD";
                    default:
                        break;
                }
            }

            return null;
        }

        public static string TypeToStringForDisplay(ElasticsearchConnectionTypeEnum? connectionType)
        {
            if (connectionType != null)
            {
                // Same null handling as TypeToString; only these two labels are ever produced.
                switch (connectionType)
                {
                    case ElasticsearchConnectionTypeEnum.OnPremise:
                        return "Elasticsearch";
                    case ElasticsearchConnectionTypeEnum.Cloud:
                        return "Elasticsearch Cloud";
                    default:
                        break;
                }
            }

            return null;
        }

        public static ElasticsearchConnectionTypeEnum StringToType(string connectionType)
        {
            // Any unmatched code, including null or an empty string, is read as OnPremise, so a
            // misspelt stored value silently selects the on-premise connection.
            switch (connectionType)
            {
                case "ELASTICSEARCH_ON_PREMISE":
                    return ElasticsearchConnectionTypeEnum.OnPremise;
                case "ELASTICSEARCH_CLOUD":
                    return ElasticsearchConnectionTypeEnum.Cloud;
                default:
                    break;
            }

            return ElasticsearchConnectionTypeEnum.OnPremise;
        }
    }
}
