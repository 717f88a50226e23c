/*
 * The reporting object type, unlike the report type, names a storage table and a key field. It
 * belongs to the DataSource group and the Reporting database class, and it is flagged as coming
 * from the database, linkable to domains, notifiable and a container. Every value is fixed, and
 * each list property builds a new list on every read. It implements the following and feedback
 * interfaces alongside the shared one.
 */
using System.Collections.Generic;
using static Brivitro.Shared.Enums.FollowingObjectTypeEnum;
using static Brivitro.Shared.Enums.SharedDatabaseClassEnum;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using static Brivitro.Shared.Enums.SharedObjectTypeGroupEnum;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

public class ReportingObjectTypeSupportShared : BaseObjectTypeSupportShared, IObjectTypeSupportShared, IFollowingSupportShared, IFeedbackSupportShared
{
    /// <summary>
    /// This is public so other code can name the table without an instance; TableName returns the
    /// same value.
    /// </summary>
    public const string REPORTING_TYPE_TABLE_NAME = "databases";

    private const string REPORTING_TYPE_STRING = "REPORTING";
    private const string REPORTING_MENU_STRING = "Reportings";
    private const string REPORTING_SINGLE_STRING = "Reporting";
    private const string REPORTING_FOLLOWING_STRING = "REPORTING";
    /// <summary>
    /// KeyFieldName returns this as the key column of the table named in REPORTING_TYPE_TABLE_NAME.
    /// </summary>
    private const string DATABASE_TABLE_KEY_FIELD = "database_id";

    public override string TableName
    {
        get { return REPORTING_TYPE_TABLE_NAME; }
    }

    public override ObjectType ObjectType
    {
        get
        {
            return ObjectType.Reporting;
        }
    }

    public override IObjectTypeSupportShared SharedObjectTypeSupport
    {
        get { return this; }
    }

    public override IList<ObjectTypeGroup> ObjectTypeGroups
    {
        get
        {
            // Each read builds a new single-item list, so a caller that adds to or clears the list
            // changes only its own copy.
            return new List<ObjectTypeGroup>()
        {
            ObjectTypeGroup.DataSource
        };
        }
    }

    public override string TypeString
    {
        get
        {
            return REPORTING_TYPE_STRING;
        }
    }

    public override string MenuString
    {
        get
        {
            return REPORTING_MENU_STRING;
        }
    }

    public override string StringForFollowing
    {
        get
        {
            return REPORTING_FOLLOWING_STRING;
        }
    }

    public FollowingObjectType FollowingObjectType => FollowingObjectType.Reporting;

    /// <summary>
    /// This uses REPORTING_FOLLOWING_STRING, while FeedbackStringObjectType uses
    /// REPORTING_TYPE_STRING. Both constants hold the same text, so the two values match.
    /// </summary>
    public string FollowingStringType => REPORTING_FOLLOWING_STRING;

    public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.Reporting;

    public string FeedbackStringObjectType => REPORTING_TYPE_STRING;

    public override string SingleString
    {
        get { return REPORTING_SINGLE_STRING; }
    }

    /// <summary>
    /// The property is a nullable bool. This type answers true rather than leaving it null, and
    /// IsDomainLinkable below does the same.
    /// </summary>
    public override bool? IsFromDatabase
    {
        get { return true; }
    }

    public override bool? IsDomainLinkable
    {
        get
        {
            return true;
        }
    }

    public override string KeyFieldName
    {
        get { return DATABASE_TABLE_KEY_FIELD; }
    }

    public override bool HasDescriptionSearch
    {
        get
        {
            return true;
        }
    }

    public override bool HasName
    {
        get
        {
            return true;
        }
    }

    public override bool HasTitle
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// The target-typed new builds a fresh list holding only DatabaseClass.Reporting each time the
    /// property is read.
    /// </summary>
    public override List<DatabaseClass> DatabaseClasses => new()
    {
        DatabaseClass.Reporting
    };

    public override bool CanBeNotified
    {
        get
        {
            return true;
        }
    }

    public override bool IsContainer
    {
        get
        {
            return true;
        }
    }
}
