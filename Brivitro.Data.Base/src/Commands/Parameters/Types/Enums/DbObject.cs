/*
 * Maps the object type strings used elsewhere onto an enum that includes grouped values, so one
 * check can test membership in a group.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types.Enums;

public class DbObject
{
    /// <summary>
    /// TableOrViewOrStructure and ProcedureOrFunction are group values that IsDbObjectType accepts
    /// for any of their members.
    /// </summary>
    public enum ObjectType
    {
        Unknown = 0,
        Table = 1,
        View = 2,
        Procedure = 3,
        Function = 4,
        TableOrViewOrStructure = 5,
        ProcedureOrFunction = 6,
        Structure = 7
    }

    /// <summary>
    /// Compares against exact, case-sensitive strings, either the full upper-case name or its
    /// one-letter code. For example, "V" with TableOrViewOrStructure gives true, "view" gives
    /// false, and "TABLE" with View gives false.
    /// </summary>
    public static bool IsDbObjectType(string objectType, ObjectType objectTypeToCompare)
    {
        if ((objectType == "TABLE" || objectType == "T")
            && (objectTypeToCompare == ObjectType.Table || objectTypeToCompare == ObjectType.TableOrViewOrStructure))
            return true;
        if ((objectType == "VIEW" || objectType == "V")
            && (objectTypeToCompare == ObjectType.View || objectTypeToCompare == ObjectType.TableOrViewOrStructure))
            return true;
        if ((objectType == "STRUCTURE" || objectType == "S")
            && (objectTypeToCompare == ObjectType.Structure || objectTypeToCompare == ObjectType.TableOrViewOrStructure))
            return true;
        if ((objectType == "PROCEDURE" || objectType == "P")
            && (objectTypeToCompare == ObjectType.Procedure || objectTypeToCompare == ObjectType.ProcedureOrFunction))
            return true;
        if ((objectType == "FUNCTION" || objectType == "F")
            && (objectTypeToCompare == ObjectType.Function || objectTypeToCompare == ObjectType.ProcedureOrFunction))
            return true;
        // Reached for any other string, for null, and whenever the target is Unknown, since no
        // branch accepts Unknown.
        return false;
    }
}
