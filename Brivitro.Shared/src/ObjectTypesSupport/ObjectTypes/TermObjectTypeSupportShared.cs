/*
 * The glossary term object type is stored in its own table under its own key field and belongs to
 * the Term group. It supports title, description search, notification, domain linking and
 * workflow. It implements the feedback interface but not IFollowingSupportShared, yet it still
 * overrides StringForFollowing. The type, single, menu and feedback strings are literals, and
 * ObjectTypeGroups builds a new list on every read.
 */
using System.Collections.Generic;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using static Brivitro.Shared.Enums.SharedObjectTypeGroupEnum;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

public class TermObjectTypeSupportShared : BaseObjectTypeSupportShared, IObjectTypeSupportShared, IFeedbackSupportShared
{
    /// <summary>
    /// The following string is "GLOSSARY_ENTRY", while TypeString and FeedbackStringObjectType both
    /// return "TERM". Code that matches on following strings must therefore use this value, not
    /// TypeString.
    /// </summary>
    private const string TERM_FOLLOWING_STRING = "GLOSSARY_ENTRY";
    private const string TERM_TABLE_KEY_FIELD = "term_id";
    /// <summary>
    /// TableName returns this name and KeyFieldName returns TERM_TABLE_KEY_FIELD, so the two
    /// together name where terms are stored.
    /// </summary>
    private const string TERM_TYPE_TABLE_NAME = "glossary_terms";

    public override ObjectType ObjectType
    {
        get { return ObjectType.Term; }
    }

    public override IObjectTypeSupportShared SharedObjectTypeSupport
    {
        get { return this; }
    }

    public override IList<ObjectTypeGroup> ObjectTypeGroups
    {
        get
        {
            return new List<ObjectTypeGroup>()
            {
                ObjectTypeGroup.Term
            };
        }
    }

    public override string TypeString
    {
        get
        {
            // FeedbackStringObjectType repeats this literal, so editing one without the other
            // makes them differ.
            return "TERM";
        }
    }

    public override string SingleString
    {
        get
        {
            return "Glossary Entry";
        }
    }

    public override string MenuString
    {
        get
        {
            return "Entries";
        }
    }

    public override string TableName
    {
        get { return TERM_TYPE_TABLE_NAME; }
    }
    public override string KeyFieldName
    {
        get { return TERM_TABLE_KEY_FIELD; }
    }

    public override string StringForFollowing
    {
        get
        {
            return TERM_FOLLOWING_STRING;
        }
    }

    public override bool HasTitle
    {
        get
        {
            return true;
        }
    }

    public override bool HasDescriptionSearch
    {
        get
        {
            return true;
        }
    }

    public override bool CanBeNotified
    {
        get
        {
            return true;
        }
    }

    public override string WebCatalogFolder => "glossary-entries";

    public override bool? IsDomainLinkable
    {
        get
        {
            return true;
        }
    }

    public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.Glossary_Entry;

    public string FeedbackStringObjectType => "TERM";

    public override bool HasWorkflow => true;
}
