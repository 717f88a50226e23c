/*
 * Keeps at most one result per installer task type. It logs and throws when a result is read or
 * removed before it exists, or stored twice.
 */
using Brivitro.Web.Installer.Exceptions;
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Tools;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Brivitro.Web.Installer.Services
{
    internal class InstallerTasksResultsContainer : IInstallerTasksResultsContainer, IInstallerTasksResultsContainerReadOnly
    {
        private readonly IDictionary<Type, InstallerTaskResult> tasksResults;

        public InstallerTasksResultsContainer()
        {
            tasksResults = new Dictionary<Type, InstallerTaskResult>();
        }
        
        public InstallerTaskResult Get(Type type)
        {
            // Has returns false for null, so Get(null) throws TaskNotRanException rather than an
            // argument error.
            if(!Has(type)) {
                var e = new TaskNotRanException();
                LoggerTool.LogException(e, MethodBase.GetCurrentMethod().Name);
                throw e;
            }
            return tasksResults[type];
        }

        public bool Has(Type type)
        {
            if (type == null)
                return false;

            return tasksResults.ContainsKey(type);
        }

        /// <summary>
        /// A second Set for the same type throws TaskAlreadyRanException, so replacing a result
        /// needs Remove first. A null type throws ArgumentNullException from the dictionary.
        /// </summary>
        public void Set(Type type, InstallerTaskResult result)
        {
            if(tasksResults.ContainsKey(type)) {
                var e = new TaskAlreadyRanException();
                LoggerTool.LogException(e, MethodBase.GetCurrentMethod().Name);
                throw e;
            }
            tasksResults.Add(type, result);
        }

        /// <summary>
        /// Removing a type that has no result is an error, not a no-op.
        /// </summary>
        public void Remove(Type type)
        {
            if(!tasksResults.ContainsKey(type)) {
                var e = new TaskNotRanException();
                LoggerTool.LogException(e, MethodBase.GetCurrentMethod().Name);
                throw e;
            }
            tasksResults.Remove(type);
        }
    }
}
