/*
 * One task offered by a task class; ModuleMainBase.Init sets frmTask, taskType and taskName when
 * it links the entry into the menu tree, and clears notFramework for framework classes.
 */
using System;

using FrameworkClasses.TaskBase;
using FrameworkClasses.Common;

namespace FrameworkClasses.ModuleBase {
    public class TaskEntry {

        public FrmTaskConfig frmTask = null;
        public string taskName = null;
        public string textPrefix = null;
        public Type taskType = null;
        public string subTask = null;
        public TaskParamsBase taskParam = null;
        public string pictureName = string.Empty;
        public bool notFramework = true;
        public bool defaultBackground = false;
    }
}
