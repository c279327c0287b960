/*
 * Keeps a set of named InfoGroup objects, each holding an ItemsExt list of extended data values.
 * The groups sit in a dictionary keyed by group name. The add methods never replace a group whose
 * name already exists: they return null or skip it. Only the XML setter overwrites by name. Each
 * mutating call raises the collection's own change flag. The Change property combines that flag
 * with each group's flag, and each group combines its own flag with its items' ChangeData, so one
 * read or write covers the whole tree. InfoGroupsXML exposes the dictionary as a plain array so it
 * can go through XML serialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Serialization;
using UniversalDataV4.Constants;
using UniversalDataV4.Values;
using EnumDataValueType = UniversalDataV4.Constants.ConstantTypes.EnumDataValueType;

using UniversalDataV4.Items;

namespace UniversalDataV4.InfGroups
{
    [XmlRoot("InfoGroups")]
    public class InfoGroups : DataValueBase
    {
        /// <summary>
        /// Number of groups, not of values; CountTotal sums the values instead.
        /// </summary>
        public int Count { get { return infoGroups.Count; } }
        /// <summary>
        /// Adds up the item counts of every group, e.g. groups holding 2 and 3 values give 5.
        /// </summary>
        public int CountTotal
        {
            get
            {
                int total = 0;
                foreach (InfoGroup infoGroup in infoGroups.Values)
                {
                    total += infoGroup.Items.Count;
                }
                return total;
            }
        }

        /// <summary>
        /// Creates and flags a change only when the name is missing, so repeated calls with one
        /// name return the same instance and leave the flag alone.
        /// </summary>
        public InfoGroup GetOrCreate(string name)
        {
            if (!infoGroups.ContainsKey(name))
            {
                InfoGroup infoGroup = new InfoGroup(name);
                infoGroups.Add(infoGroup.Name, infoGroup);
                change = true;
            }
            return infoGroups[name];
        }

        /// <summary>
        /// Returns null rather than throwing on a duplicate name, so callers must check the result
        /// before using it.
        /// </summary>
        public InfoGroup Add(string name)
        {
            if (infoGroups.ContainsKey(name))
            {
                return null;
            }

            InfoGroup infoGroup = new InfoGroup(name);
            infoGroups.Add(infoGroup.Name, infoGroup);
            change = true;
            return infoGroup;
        }
        /// <summary>
        /// Stores the caller's own instance, not a copy; null input or a name already present gives
        /// null and no change.
        /// </summary>
        public InfoGroup Add(InfoGroup infoGroupIn)
        {
            if (infoGroupIn == null)
            {
                return null;
            }

            if (infoGroups.ContainsKey(infoGroupIn.Name))
            {
                return null;
            }

            infoGroups.Add(infoGroupIn.Name, infoGroupIn);
            change = true;
            return infoGroupIn;
        }
        /// <summary>
        /// Names already present, including repeats inside the array itself, are skipped silently
        /// and the first one wins; the result is false only for a null array.
        /// </summary>
        public bool AddRange(InfoGroup[] infoGroupsIn)
        {
            if (infoGroupsIn == null)
            {
                return false;
            }

            foreach (InfoGroup infoGroup in infoGroupsIn)
            {
                if (!infoGroups.ContainsKey(infoGroup.Name))
                {
                    infoGroups.Add(infoGroup.Name, infoGroup);
                    change = true;
                }
            }
            return true;
        }
        /// <summary>
        /// Stores the result of Copy, a new group with cloned items, so the caller's group object
        /// is never shared with this collection.
        /// </summary>
        public InfoGroup AddByCopy(InfoGroup infoGroupIn)
        {
            if (infoGroups.ContainsKey(infoGroupIn.Name))
            {
                return null;
            }

            InfoGroup inG = infoGroupIn.Copy();

            infoGroups.Add(inG.Name, inG);
            change = true;
            return inG;
        }
        /// <summary>
        /// Works like AddRange, but stores copies; it always returns true.
        /// </summary>
        public bool AddRangeByCopy(IList<InfoGroup> infoGroupsIn)
        {
            foreach (InfoGroup infoGroup in infoGroupsIn)
            {
                if (!infoGroups.ContainsKey(infoGroup.Name))
                {
                    InfoGroup inG = infoGroup.Copy();
                    infoGroups.Add(inG.Name, inG);
                    change = true;
                }
            }
            return true;
        }

        /// <summary>
        /// Gives null for an unknown name instead of throwing.
        /// </summary>
        public InfoGroup Get(string name)
        {
            if (!infoGroups.ContainsKey(name))
            {
                return null;
            }
            return infoGroups[name];
        }
        /// <summary>
        /// Returns default(T), which is null since T is a class, when there are no groups, the
        /// group is missing or the group is empty; otherwise ItemsExt.Get finds the first value
        /// with that name and casts it to T.
        /// </summary>
        public T GetGroupAndItem<T>(string nameGroup, string nameItem) where T : DataValueExtBase, new()
        {
            if (infoGroups.Count == 0)
            {
                return default(T);
            }

            InfoGroup infoGroup = Get(nameGroup);

            if (infoGroup == null || infoGroup.Items.Count == 0)
            {
                return default(T);
            }

            return infoGroup.Items.Get<T>(nameItem);
        }

        /// <summary>
        /// Returns a new array, so the caller can change it without touching the dictionary.
        /// </summary>
        public InfoGroup[] GetAll()
        {
            InfoGroup[] infoGroups = new InfoGroup[this.infoGroups.Values.Count];
            this.infoGroups.Values.CopyTo(infoGroups, 0);
            return infoGroups;
        }
        public string[] GetInfoGroupsNames()
        {
            string[] infoGroupsNames = new string[infoGroups.Count];
            infoGroups.Keys.CopyTo(infoGroupsNames, 0);
            return infoGroupsNames;
        }
        /// <summary>
        /// The change flag is raised only when something was actually removed.
        /// </summary>
        public bool Remove(string name)
        {
            if (!infoGroups.ContainsKey(name))
            {
                return false;
            }
            infoGroups.Remove(name);
            change = true;
            return true;
        }
        /// <summary>
        /// Always raises the change flag and returns true, even if the collection was already
        /// empty.
        /// </summary>
        public bool RemoveAll()
        {
            infoGroups.Clear();
            change = true;
            return true;
        }

        /// <summary>
        /// Reading ORs the collection flag with each group's Change. Writing pushes the value down
        /// to every group and its items, so setting false clears the whole tree.
        /// </summary>
        public bool Change
        {
            get
            {
                bool change = this.change;
                foreach (InfoGroup infoGroup in GetAll())
                {
                    change |= infoGroup.Change;
                }
                return change;
            }
            set
            {
                change = value;
                foreach (InfoGroup infoGroup in GetAll())
                {
                    infoGroup.Change = value;
                }
            }
        }

        /// <summary>
        /// The setter merges by name into the existing dictionary: it neither clears first nor
        /// raises the change flag, and a later group with the same name overwrites an earlier one.
        /// </summary>
        public InfoGroup[] InfoGroupsXML
        {
            get
            {
                return infoGroups.Values.ToArray();
            }
            set
            {
                foreach (InfoGroup infoGroup in value)
                {
                    infoGroups[infoGroup.Name] = infoGroup;
                }
            }
        }

        /// <summary>
        /// String keys use default ordinal, case-sensitive equality, so "A" and "a" are two
        /// separate groups.
        /// </summary>
        protected Dictionary<string, InfoGroup> infoGroups = new Dictionary<string, InfoGroup>();
    }

    /// <summary>
    /// A named group of extended values whose data type is Inf; it is the unit that InfoGroups
    /// stores.
    /// </summary>
    [XmlRoot("InfoGroup")]
    public class InfoGroup : UniversalDataV4.ValuesInfos.DataValueHighBase
    {
        protected ItemsExt items = new ItemsExt();

        public InfoGroup() : base(EnumDataValueType.Inf)
        {
        }
        public InfoGroup(string name) : base(EnumDataValueType.Inf, name)
        {
        }

        /// <summary>
        /// Builds a new group with the same name and adds Clone() of each value in the same order.
        /// </summary>
        public InfoGroup Copy()
        {
            InfoGroup inG = new InfoGroup(name);
            foreach (DataValueExtBase dataValueExtBase in items.All)
            {
                inG.Items.Add(dataValueExtBase.Clone());
            }
            return inG;
        }

        /// <summary>
        /// Returns the group's own list, so values added through it become part of the group at
        /// once.
        /// </summary>
        [XmlIgnore]
        public ItemsExt Items
        {
            get
            {
                return items;
            }
        }

        /// <summary>
        /// Reads and replaces the values through ItemsExt.AllBase.
        /// </summary>
        [XmlIgnore]
        public override DataValueExtBase[] ItemsAllBase
        {
            get
            {
                return items.AllBase;
            }
            set
            {
                items.AllBase = value;
            }
        }

        /// <summary>
        /// Reading is true if the group's own flag or any value's ChangeData is set. Writing sets
        /// all of them to the same value.
        /// </summary>
        [XmlIgnore]
        public bool Change
        {
            get
            {
                bool change = this.change;
                foreach (DataValueExtBase dataValueExtBase in items.All)
                {
                    change |= dataValueExtBase.ChangeData;
                }
                return change;
            }
            set
            {
                change = value;
                foreach (DataValueExtBase dataValueExtBase in items.All)
                {

                    dataValueExtBase.ChangeData = value;
                }
            }
        }
    }
}
