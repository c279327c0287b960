/*
 * Builds this module's menu tree at startup. Init stores the task host, adds the extra text groups
 * listed in the main configuration to the section/group/block/item tree, then removes every node
 * whose non-blank Ident is not in the configured enabled list. For each remaining task item it
 * reads the class's TaskEntries by reflection, keeps the entries that match the item's sub-task,
 * and links each one to the item with its resolved type and TaskInternalName. IsInEnabledItem
 * reads the configuration through the field Init sets, so Init has to run first. DialogText and
 * Info take display text from FrameworkCommon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using System.Windows;
using System.Windows.Controls;

using FrameworkClasses.Config;

using FrameworkClasses.Common;
using FrameworkClasses.TaskBase;

namespace FrameworkClasses.ModuleBase {
    public class ModuleMainBase : IModulesMain {

        /// <summary>
        /// first call after constructor get FrameworkCommon
        /// </summary>
        public virtual void Init(IFrameworkTask iFrameworkTaskIn) {
            // Set before anything else because IsInEnabledItem, called in the pruning loop below,
            // reads the configuration through this field.
            this.iFrameworkTask = iFrameworkTaskIn;

            // extra texts

            foreach(ConfigMainExItem exItem in iFrameworkTask.ConfigMain.exItems) {

                FrmSection frmSection = null;
                // First throws when no section has this name, and the catch turns that into null
                // so a new section is made; extra items naming the same section therefore share
                // one.
                try {
                    frmSection = iFrameworkTask.TasksInModule.sections.First<FrmSection>(item => item.Name == exItem.section);
                } catch {
                    frmSection = null;
                }
                if(frmSection == null) {
                    frmSection = new FrmSection() {
                        Name = exItem.section,
                        groups = new List<FrmGroup>()
                    };
                    // First puts the new section at the front of the list; None and Last append
                    // it.
                    switch(exItem.posSection) {
                    case ConfigMainExItem.EnumPos.First:
                        iFrameworkTask.TasksInModule.sections.Insert(0, frmSection);
                        break;
                    case ConfigMainExItem.EnumPos.None:
                    case ConfigMainExItem.EnumPos.Last:
                        iFrameworkTask.TasksInModule.sections.Add(frmSection);
                        break;
                    }
                }

                // Each extra item becomes a new group even if a group with this name already
                // exists; the group holds one block with a single FrmTextConfig pointing at
                // exItem.text.
                FrmGroup frmGroup = new FrmGroup() {
                    Name = exItem.group,
                    blocks = new List<FrmBlock>() {
                        new FrmBlock() {
                            tasks = new List<FrmItemBase>() {
                                new FrmTextConfig() {
                                    File = exItem.text,
                                }
                            }
                        },
                    }
                };
                // Group placement follows the same rule as sections: First inserts at index 0, and
                // None or Last append.
                switch(exItem.posGroup) {
                case ConfigMainExItem.EnumPos.First:
                    frmSection.groups.Insert(0, frmGroup);
                    break;
                case ConfigMainExItem.EnumPos.None:
                case ConfigMainExItem.EnumPos.Last:
                    frmSection.groups.Add(frmGroup);
                    break;
                }
            }
            
            // disable elements
            // ModuleUserControl UserControl in task in ModuleResult 
            for(int i = iFrameworkTask.TasksInModule.sections.Count - 1; i >= 0; i--) { // section
                // Every level is walked backwards from Count-1, so removing the current element
                // leaves the unvisited lower indexes unchanged; for example, removing index 2 of 4
                // keeps 0 and 1 where they were.
                FrmSection frmSection = iFrameworkTask.TasksInModule.sections[i];

                // A disabled section is dropped with all its groups, blocks and items; a blank
                // Ident always counts as enabled.
                if(!IsInEnabledItem(frmSection.Ident)) {
                    iFrameworkTask.TasksInModule.sections.Remove(frmSection);
                    continue;
                }
                for(int k = frmSection.groups.Count - 1; k >= 0; k--) { // group
                    FrmGroup frmGroup = frmSection.groups[k];

                    if(!IsInEnabledItem(frmGroup.Ident)) {
                        frmSection.groups.Remove(frmGroup);
                        continue;
                    }
                    for(int j = frmGroup.blocks.Count - 1; j >= 0; j--) { // block
                        FrmBlock frmBlock = frmGroup.blocks[j];

                        // A block with null tasks is kept without checking its own Ident.
                        if(frmBlock.tasks == null) { // for example can be null for ColumnBlock
                            continue;
                        }
                        if(!IsInEnabledItem(frmBlock.Ident)) {
                            frmGroup.blocks.Remove(frmBlock);
                            continue;
                        }
                        for(int n = frmBlock.tasks.Count - 1; n >= 0; n--) { // item
                            FrmItemBase frmItem = frmBlock.tasks[n];

                            if(!IsInEnabledItem(frmItem.Ident)) {
                                frmBlock.tasks.Remove(frmItem);
                                continue;
                            }
                            // Only FrmTaskConfig items are expanded into task entries; other
                            // items, such as the text items added above, are only filtered by
                            // Ident.
                            if(frmItem is FrmTaskConfig) {
                                FrmTaskConfig frmTaskConfig = (FrmTaskConfig)frmItem;
                                // Asks FrameworkUtils.InvokeDynamic for the TaskEntries field of
                                // the configured class, passing this assembly when the class name
                                // starts with FrameworkClasses and the application assembly
                                // otherwise; a null result leaves the item without entries.
                                object taskEntriesObject = FrameworkUtils.InvokeDynamic(
                                    frmTaskConfig.Class.StartsWith("FrameworkClasses")
                                    ? Assembly.GetExecutingAssembly()
                                        : iFrameworkTask.AssemblyApplication,
                                    frmTaskConfig.Class, "TaskEntries", BindingFlags.GetField
                                );
                                if(taskEntriesObject != null) {
                                    if(frmTaskConfig.Class.StartsWith("FrameworkClasses")) {
                                        // TaskEntry defaults notFramework to true, so only entries
                                        // of framework classes are switched to false.
                                        TaskEntry[] taskEntriesFramework = (TaskEntry[])taskEntriesObject;
                                        foreach(TaskEntry taskEntry in taskEntriesFramework) {
                                            taskEntry.notFramework = false;
                                        }
                                    }

                                    // frmTaskConfig.moduleItems - in config can be not null
                                    if(frmTaskConfig.moduleItems == null) {
                                        // moduleItems may already be filled from the
                                        // configuration; entries found here are appended to it.
                                        frmTaskConfig.moduleItems = new List<TaskEntry>();
                                    }

                                    TaskEntry[] taskEntries = (TaskEntry[])taskEntriesObject;
                                    foreach(TaskEntry taskEntry in taskEntries) {
                                        // An entry with a subTask is kept only when it equals this
                                        // item's SubTask; entries with a null subTask are kept for
                                        // every item of the class.
                                        if(taskEntry.subTask != null && taskEntry.subTask != frmTaskConfig.SubTask)
                                            continue; // skip

                                        frmTaskConfig.moduleItems.Add(taskEntry);
                                        // Back-link from the entry to the menu item that owns it.
                                        taskEntry.frmTask = frmTaskConfig;

                                        
                                        string typeTask = frmTaskConfig.Class;
                                        // Text after the last '-' is cut off to get the type name,
                                        // so a Class of "A.B-2" gives "A.B"; pos > 0 means a '-'
                                        // in the first position is not cut.
                                        int pos = typeTask.LastIndexOf('-');
                                        if(pos > 0) {
                                            typeTask = typeTask.Substring(0, pos);
                                        }
                                        // Resolved as "TypeName,AssemblyFullName", using the same
                                        // assembly choice as the TaskEntries lookup.
                                        taskEntry.taskType = Type.GetType(typeTask + "," +
                                            (frmTaskConfig.Class.StartsWith("FrameworkClasses")
                                            ? Assembly.GetExecutingAssembly().FullName
                                            : iFrameworkTask.AssemblyApplication.FullName)
                                        );

                                        // Takes the entry's name from the type's public static
                                        // TaskInternalName field.
                                        taskEntry.taskName = (string)taskEntry.taskType.InvokeMember("TaskInternalName", BindingFlags.Public | BindingFlags.Static | BindingFlags.GetField, null, null, null);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true for a null or blank ident; otherwise true only when an enabled item in the
        /// main configuration has exactly this Ident, since First throws on no match and the catch
        /// maps that to false.
        /// </summary>
        protected bool IsInEnabledItem(string ident) {
            if(string.IsNullOrWhiteSpace(ident)) {
                return true;
            }
            ConfigMainEnItem configMainEnItem = null;
            try {
                configMainEnItem = iFrameworkTask.ConfigMain.enItems.First(item => item.Ident == ident);
            } catch {
                configMainEnItem = null;
            }
            if(configMainEnItem == null) {
                return false;
            }
            return true;
        }

        public string DialogText {
            get {
                return FrameworkCommon.GetText("FWAppHdrTxt", null, null, null, FrameworkCommon.EnumGetText.NNN);
            }
        }

        public string Info {
            get {
                // Falls back to the NoDesc text only when Desc returns null; an empty Desc string
                // is returned as it is.
                string info = FrameworkCommon.GetText("Desc", null, null, null, FrameworkCommon.EnumGetText.NNN);
                if(info == null)
                    info = FrameworkCommon.GetText("NoDesc", null, null, null, FrameworkCommon.EnumGetText.NNN);
                return info;
            }
        }

        protected IFrameworkTask iFrameworkTask = null;

        /// <summary>
        /// Maps a task Type to its IModuleTask; IModulesAndTasks returns this same dictionary, so
        /// callers can change its contents.
        /// </summary>
        protected Dictionary<Type, IModuleTask> iModulesAndTasks = new Dictionary<Type, IModuleTask>();

        /// <summary>
        /// Modules And Tasks organized in working
        /// </summary>
        public Dictionary<Type, IModuleTask> IModulesAndTasks {
            get { return iModulesAndTasks; }
        }
    }
}
