using System.Collections.Generic;
using FrameworkClasses.TaskBase;
using FrameworkClasses.Common;

namespace FrameworkClasses.ModuleBase
{
    public interface IModulesMain
    {
        void Init(IFrameworkTask iFrameworkTask);
        /// <summary>
        /// Keyed by System.Type, so each type maps to at most one module task.
        /// </summary>
        Dictionary<System.Type, IModuleTask> IModulesAndTasks { get; }
        string DialogText { get; }
        string Info { get; }
    }
}
