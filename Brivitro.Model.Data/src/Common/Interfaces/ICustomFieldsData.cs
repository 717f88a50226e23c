/*
 * Extends custom field access with operations to list the ordinal positions of active fields, look
 * up a field by its position, set a field's value and active state, and mark a field active.
 */
using System.Collections.Generic;

namespace Brivitro.Model.Data.Common.Interfaces
{
    public interface ICustomFieldsData : ICustomFieldsDataAccess
    {
        IEnumerable<int> GetActiveFieldsOrdinalPositions();
        string GetFieldByOrdinalPosition(int ordinalPosition);
        void SetField(string fieldName, string value, bool isActive);
        void SetFieldAsActive(string fieldName);
    }
}
