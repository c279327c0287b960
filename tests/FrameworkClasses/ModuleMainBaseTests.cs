using System.Reflection;
using FrameworkClasses.Common;
using FrameworkClasses.ModuleBase;
using Xunit;

namespace Tests.FrameworkClasses
{
    public class ModuleTestTask
    {
        public static TaskEntry[] TaskEntries = new TaskEntry[] { new TaskEntry { subTask = "A" } };
    }

    /// <summary>
    /// ModuleMainBase.Init itself takes an IFrameworkTask, whose members name WPF types (not loadable under Mono);
    /// its lookup of a task class's TaskEntries goes through FrameworkUtils.InvokeDynamic.
    /// </summary>
    public class ModuleMainBaseTests
    {
        [Fact]
        public void TaskEntriesAreFoundByClassNameWithoutSuffix()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            // The "-2" suffix is dropped before the class is looked up, so ModuleTestTask is still
            // found. The field is read through BindingFlags.GetField.
            object entries = global::FrameworkClasses.Common.FrameworkUtils.InvokeDynamic(assembly, "Tests.FrameworkClasses.ModuleTestTask-2", "TaskEntries", BindingFlags.GetField);
            // Same is used because the lookup must return the static array itself, not a copy.
            Assert.Same(ModuleTestTask.TaskEntries, entries);
            // An unknown class name gives null rather than throwing.
            Assert.Null(global::FrameworkClasses.Common.FrameworkUtils.InvokeDynamic(assembly, "Tests.FrameworkClasses.NoSuchTask", "TaskEntries", BindingFlags.GetField));
        }
    }
}
