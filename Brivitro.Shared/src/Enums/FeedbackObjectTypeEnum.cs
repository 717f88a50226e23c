/*
 * Translates feedback object kinds to and from object types, string codes and table names. Each
 * method first searches the list from SharedObjectTypeHandler.GetAllFeedbackSupportedObjectTypes.
 * Only when no entry matches do most of them use a hardcoded switch for the reporting and lookup
 * kinds. Unmatched input throws NotSupportedException, except in TypeToString, which returns null.
 */
using Brivitro.Shared.ObjectTypesSupport;
using System;
using System.Linq;

namespace Brivitro.Shared.Enums
{
    public static class FeedbackObjectTypeEnum
    {
        public static SharedObjectTypeEnum.ObjectType ToObjectType(FeedbackObjectType feedbackObjectType)
        {
            // Has no hardcoded fallback, so a kind absent from the supported list throws
            // NotSupportedException.
            var feedbackObject = SharedObjectTypeHandler.GetAllFeedbackSupportedObjectTypes()
                .FirstOrDefault(x => x.FeedbackObjectType.Equals(feedbackObjectType));
            if (feedbackObject != null)
                return feedbackObject.ObjectType;
            else
                throw new NotSupportedException();
        }

        public static FeedbackObjectType StringToType(string type)
        {
            var feedbackObject = SharedObjectTypeHandler.GetAllFeedbackSupportedObjectTypes()
                .FirstOrDefault(x => x.FeedbackStringObjectType.Equals(type));
            if (feedbackObject != null)
                return feedbackObject.FeedbackObjectType;

            // Reached only when no supported-list entry has this exact string code.
            switch (type)
            {
                //hardcoded types - data object types, reporting component types
                case "REPORTING":
                    return FeedbackObjectType.Reporting;
                case "LOOKUP_DATABASE":
                    return FeedbackObjectType.Lookup_Database;
                case "LOOKUP_REPORTING":
                    return FeedbackObjectType.Lookup_Reporting;
                default:
                    throw new NotSupportedException();
            }
        }

        public static string TypeToString(FeedbackObjectType objectType)
        {
            var feedbackObject = SharedObjectTypeHandler.GetAllFeedbackSupportedObjectTypes()
                .FirstOrDefault(x => x.FeedbackObjectType == objectType);
            if (feedbackObject != null)
                return feedbackObject.FeedbackStringObjectType;

            // Database and Lookup_Database both give "DATABASE", and both reporting kinds give
            // "REPORTING", so the code drops the lookup distinction; StringToType maps "REPORTING"
            // back to Reporting.
            switch (objectType)
            {
                case FeedbackObjectType.Database:
                case FeedbackObjectType.Lookup_Database:
                    return "DATABASE";
                case FeedbackObjectType.Reporting:
                case FeedbackObjectType.Lookup_Reporting:
                    return "REPORTING";
                default:
                    return null;
            }
        }

        public static string TypeToTableName(FeedbackObjectType type)
        {
            var feedbackObject = SharedObjectTypeHandler.GetAllFeedbackSupportedObjectTypes()
                .FirstOrDefault(x => x.FeedbackObjectType == type);
            if (feedbackObject != null)
                return feedbackObject.TableName;

            // Reporting and both lookup kinds share the "databases" table; any other kind missing
            // from the list reaches the throw.
            switch (type)
            {
                case FeedbackObjectType.Reporting:
                case FeedbackObjectType.Lookup_Database:
                case FeedbackObjectType.Lookup_Reporting:
                    return "databases";
                default:
                    break;
            }
            throw new NotSupportedException();
        }
    }
}
