/*
 * Builds a DataLineagePortLink, a column-level connection between ports of two lineage nodes, from
 * a DataColumnsFlows row. SetBaseProperties copies the transformation, description, manual flag
 * and flow id. One of three endpoint setters then sets the link's shape. The standard form joins
 * the inflow column and node straight to the outflow column and node. The two processor forms
 * route the link to or from the node of the process's processor and set a column port only on the
 * data side. Public setters also take node and port ids as a type and id, as an ILink, or as a
 * ready key, and all of them write into one instance that Build returns.
 */
using Brivitro.Application.Features.DataLineage.Creators;
using Brivitro.Application.Features.DataLineage.Models;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.DataLineage.Builders;

public class DataLineagePortLinkBuilder
{
    /// <summary>
    /// Compared with a row's Source by ordinal equality to set IsManual.
    /// </summary>
    private static readonly string userSource = UserTypeEnum.TypeToString(UserTypeEnum.UserType.USER);
    private readonly DataLineagePortLink dto = new();

    public DataLineagePortLink Build()
    {
        return dto;
    }

    public DataLineagePortLinkBuilder SetBaseProperties(DataColumnsFlows dcf)
    {
        if (dcf is null)
        {
            return this;
        }

        // Each of these helpers writes a different field, so their order does not matter.
        SetTransformation(dcf);
        SetDescription(dcf);
        SetIsManual(dcf);
        SetFlowIds(dcf);
        
        return this;
    }
    
    public DataLineagePortLinkBuilder SetStandardPortLink(DataColumnsFlows dcf)
    {
        if (dcf is null)
        {
            return this;
        }

        // Column ids are nullable; a missing one leaves that port id unset while the node ids can
        // still be filled.
        if(dcf.InflowColumnId.HasValue)
        {
            SetPortIdFrom(dcf.InflowColumnType, dcf.InflowColumnId.Value);
        }
        if (dcf.OutflowColumnId.HasValue)
        {
            SetPortIdTo(dcf.OutflowColumnType, dcf.OutflowColumnId.Value);
        }
        
        if (dcf.Inflow is not null)
        {
            SetNodeIdFrom(dcf.Inflow.ObjectType, dcf.Inflow.ObjectId);
        }
        if (dcf.Outflow is not null)
        {
            SetNodeIdTo(dcf.Outflow.ObjectType, dcf.Outflow.ObjectId);
        }

        return this;
    }

    public DataLineagePortLinkBuilder SetToProcessorPortLink(DataColumnsFlows dcf)
    {
        if (dcf is null)
        {
            return this;
        }
        
        if(dcf.InflowColumnId.HasValue)
        {
            SetPortIdFrom(dcf.InflowColumnType, dcf.InflowColumnId.Value);
        }
        
        if (dcf.Inflow is not null)
        {
            SetNodeIdFrom(dcf.Inflow.ObjectType, dcf.Inflow.ObjectId);
            // The target node is the processor of the inflow's process, so the link ends at the
            // processor node without a target port.
            SetNodeIdTo(dcf.Inflow.Process.ProcessorType, dcf.Inflow.Process.ProcessorId);
        }

        return this;
    }

    public DataLineagePortLinkBuilder SetFromProcessorPortLink(DataColumnsFlows dcf)
    {
        if (dcf is null)
        {
            return this;
        }
        
        if (dcf.OutflowColumnId.HasValue)
        {
            SetPortIdTo(dcf.OutflowColumnType, dcf.OutflowColumnId.Value);
        }
            
        if (dcf.Outflow is not null)
        {
            // The mirror of the to-processor case: the processor of the outflow's process is the
            // source node, and there is no source port.
            SetNodeIdFrom(dcf.Outflow.Process.ProcessorType, dcf.Outflow.Process.ProcessorId);
            SetNodeIdTo(dcf.Outflow.ObjectType, dcf.Outflow.ObjectId);
        }

        return this;
    }
    
    public DataLineagePortLinkBuilder SetNodeIdFrom(string objectType, int objectId)
    {
        dto.NodeIdFrom = DataLineageKeyCreator.GetKey(objectType, objectId);
        return this;
    }
    
    public DataLineagePortLinkBuilder SetNodeIdFrom(ILink obj)
    {
        SetNodeIdFrom(obj.ObjectType, obj.ObjectId);
        return this;
    }

    public DataLineagePortLinkBuilder SetPortIdFrom(string objectType, int objectId)
    {
        // Delegates to the key overload, so both forms set PortIdFrom the same way.
        SetPortIdFrom(DataLineageKeyCreator.GetKey(objectType, objectId));
        return this;
    }

    public DataLineagePortLinkBuilder SetPortIdFrom(string key)
    {
        dto.PortIdFrom = key;
        return this;
    }

    public DataLineagePortLinkBuilder SetNodeIdTo(string objectType, int objectId)
    {
        dto.NodeIdTo = DataLineageKeyCreator.GetKey(objectType, objectId);
        return this;
    }

    public DataLineagePortLinkBuilder SetNodeIdTo(ILink obj)
    {
        SetNodeIdTo(obj.ObjectType, obj.ObjectId);
        return this;
    }

    public DataLineagePortLinkBuilder SetPortIdTo(string objectType, int objectId)
    {
        // Delegates to the key overload, so both forms set PortIdTo the same way.
        SetPortIdTo(DataLineageKeyCreator.GetKey(objectType, objectId));
        return this;
    }

    public DataLineagePortLinkBuilder SetPortIdTo(string key)
    {
        dto.PortIdTo = key;
        return this;
    }

    private void SetTransformation(DataColumnsFlows dcf)
    {
        // A null or empty value leaves any earlier transformation on the link in place.
        if (!string.IsNullOrEmpty(dcf.Transformation))
        {
            dto.Transformation = dcf.Transformation;
        }
    }
    
    private void SetDescription(DataColumnsFlows dcf)
    {
        if (!string.IsNullOrEmpty(dcf.Description))
        {
            dto.Description = dcf.Description;
        }
    }
    
    private void SetIsManual(DataColumnsFlows dcf)
    {
        // Assigned on every call, so any earlier value is overwritten.
        dto.IsManual = dcf.Source == userSource;
    }

    private void SetFlowIds(DataColumnsFlows dcf)
    {
        // A zero id counts as no id and gives an empty list, whereas DataLineageLinkBuilder stores
        // null when it has no flow ids.
        dto.FlowIds = dcf.DataColumnsFlowId != 0 ? [ dcf.DataColumnsFlowId ] : [];
    }
}
