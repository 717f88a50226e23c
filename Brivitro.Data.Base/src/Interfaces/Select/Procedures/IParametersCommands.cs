/*
 * Declares two queries that return parameter objects for a procedure id, each with an optional
 * DbTransaction that defaults to null.
 */
using Brivitro.Model.Data.Procedures.Parameters;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Select.Procedures
{
    public interface IParametersCommands
    {
        /// <summary>
        /// notWithStatus is an optional string placed before transaction.
        /// </summary>
        List<ParameterObject> GetParameters(int procedureId, string notWithStatus = null, DbTransaction transaction = null);
        List<ParameterObject> GetParametersDoc(int procedureId, DbTransaction transaction = null);
    }
}
