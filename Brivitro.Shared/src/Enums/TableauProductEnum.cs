/*
 * Maps the two Tableau products between enum values, upper-case string codes and lookup indices 0
 * and 1, with TableauOnline as the fallback for every unrecognised input.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.Enums
{
    public static class TableauProduct
    {
        /// <summary>
        /// These indices start at 0 and match the enum's underlying values, unlike the Snowflake
        /// lookup indices.
        /// </summary>
        public const int TABLEAU_ONLINE_INDEX = 0;
        public const int TABLEAU_SERVER_INDEX = 1;

        public enum TableauProductEnum
        {
            TableauOnline,
            TableauServer
        }

        public static string TypeToString(TableauProductEnum? product)
        {
            if (product != null)
            {
                switch (product)
                {
                    case TableauProductEnum.TableauOnline:
                        return "TABLEAU_ONLINE";
                    case TableauProductEnum.TableauServer:
                        return "TABLEAU_SERVER";
                    default:
                        break;
                }
            }

            return null;
        }

        /// <summary>
        /// Matching is exact and case-sensitive, and null or any other string gives TableauOnline.
        /// </summary>
        public static TableauProductEnum StringToType(string product)
        {
            switch (product)
            {
                case "TABLEAU_ONLINE":
                    return TableauProductEnum.TableauOnline;
                case "TABLEAU_SERVER":
                    return TableauProductEnum.TableauServer;
                default:
                    return TableauProductEnum.TableauOnline;
            }
        }

        /// <summary>
        /// TableauServer gives 1, and null is returned only for an undefined cast value.
        /// </summary>
        public static int? GetLookupIndex(TableauProductEnum product)
        {
            switch (product)
            {
                case TableauProductEnum.TableauOnline:
                    return TABLEAU_ONLINE_INDEX;
                case TableauProductEnum.TableauServer:
                    return TABLEAU_SERVER_INDEX;
                default:
                    return null;
            }
        }
        /// <summary>
        /// A null index skips the switch, and because index 0 is also TableauOnline,
        /// GetTypeByIndex(0), GetTypeByIndex(null) and GetTypeByIndex(5) all return TableauOnline.
        /// Only 1 gives TableauServer.
        /// </summary>
        public static TableauProductEnum GetTypeByIndex(int? index)
        {
            if(index != null)
            switch (index)
            {
                case TABLEAU_ONLINE_INDEX:
                    return TableauProductEnum.TableauOnline;
                    case TABLEAU_SERVER_INDEX:
                    return TableauProductEnum.TableauServer;
                default:
                    break;
            }
            return TableauProductEnum.TableauOnline;
        }
    }
}
