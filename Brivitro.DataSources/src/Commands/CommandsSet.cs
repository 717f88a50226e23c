/*
 * Pairs a data-profiling command set with the database type it was built for, so callers receive
 * both together.
 */
using Brivitro.DataSources.Enums;

namespace Brivitro.DataSources.Commands
{
    public class CommandsSet
    {
        /// <summary>
        /// Settable within this assembly after construction, while the database type is assigned
        /// only in the constructor.
        /// </summary>
        public DataSources.Base.Interfaces.IDataProfilingCommandsSet DataProfiling { get; internal set; }
        public ProfilingDatabaseTypeEnum.ProfilingDatabaseType ProfilingDatabaseType { get; private set; }

        public CommandsSet(DataSources.Base.Interfaces.IDataProfilingCommandsSet dataProfiling, ProfilingDatabaseTypeEnum.ProfilingDatabaseType profilingDatabaseType)
        {
            DataProfiling = dataProfiling;
            ProfilingDatabaseType = profilingDatabaseType;
        }
    }
}
