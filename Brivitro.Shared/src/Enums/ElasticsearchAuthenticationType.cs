/*
 * Converts the authentication kind for Elasticsearch connections among the enum, a stored code and
 * a display label. TypeToString and StringToType are inverses for the two defined kinds.
 */
namespace Brivitro.Shared.Enums
{
    public static class ElasticsearchAuthenticationType
    {
        public enum ElasticsearchAuthenticationTypeEnum
        {
            UsernamePassword = 0,
            ApiToken = 1,
        }
        public static string TypeToString(ElasticsearchAuthenticationTypeEnum? authenticationType)
        {
            // Null or an undefined numeric value gives null. The stored code is not the enum
            // member name, so it must match StringToType's cases exactly.
            if (authenticationType != null)
            {
                switch (authenticationType)
                {
                    case ElasticsearchAuthenticationTypeEnum.UsernamePassword:
                        return "USERNAME_AND_PASSWORD";
                    case ElasticsearchAuthenticationTypeEnum.ApiToken:
                        return "API_TOKEN";
                    default:
                        break;
                }
            }

            return null;
        }

        public static string TypeToStringForDisplay(ElasticsearchAuthenticationTypeEnum? authenticationType)
        {
            // Display labels differ from the stored codes; for example, ApiToken shows as "API
            // key". Null gives null, as in TypeToString.
            if (authenticationType != null)
            {
                switch (authenticationType)
                {
                    case ElasticsearchAuthenticationTypeEnum.UsernamePassword:
                        return "Username and password";
                    case ElasticsearchAuthenticationTypeEnum.ApiToken:
                        return "API key";
                    default:
                        break;
                }
            }

            return null;
        }

        public static ElasticsearchAuthenticationTypeEnum StringToType(string authenticationType)
        {
            // Unknown, empty or null codes all fall back to UsernamePassword, so a bad stored
            // value is read as username-and-password authentication rather than rejected.
            switch (authenticationType)
            {
                case "USERNAME_AND_PASSWORD":
                    return ElasticsearchAuthenticationTypeEnum.UsernamePassword;
                case "API_TOKEN":
                    return ElasticsearchAuthenticationTypeEnum.ApiToken;
                default:
                    break;
            }

            return ElasticsearchAuthenticationTypeEnum.UsernamePassword;
        }
    }
}
