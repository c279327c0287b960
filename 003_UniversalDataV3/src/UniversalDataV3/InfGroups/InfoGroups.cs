using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using UniversalDataV3.Constants;
using UniversalDataV3.Values;
using UniversalDataV3.ValuesInfos;

namespace UniversalDataV3.InfGroups
{
    //-------------------------------------------------------------------------------------
    /// <summary>
    /// Trida dat univerzalnich dat - Root
    /// </summary>
    [XmlRoot("InfoGroups")]
    public class InfoGroups : DataValueBase
    {
        /// <summary>
        /// Keyed by group name, so names are unique. Every add path skips or rejects a name that is
        /// already present, except the XML setter, which overwrites it.
        /// </summary>
        protected Dictionary<string, InfoGroup> infoGroups = new Dictionary<string, InfoGroup>();

        public int Count
        {
            get
            {
                return infoGroups.Count;
            }
        }

        public int CountTotal
        {
            get
            {
                int count = 0;
                foreach (InfoGroup infoGroup in infoGroups.Values)
                {
                    // Sum over all groups, e.g. groups with 3 and 5 items give 8, while Count
                    // gives 2.
                    count += infoGroup.Items.Count;
                }

                return count;
            }
        }

        /// <summary>
        /// Vraci garvar, pokud neexistuje, vznika novy s prislusnym jmenem
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public InfoGroup GetOrCreate(string name)
        {
            // change is raised only when a group is actually created, not on a plain lookup.
            if (infoGroups.ContainsKey(name) == false)
            {
                InfoGroup infoGroup = new InfoGroup(name);
                infoGroups.Add(infoGroup.Name, infoGroup);
                change = true;
            }

            return infoGroups[name];
        }

        /// <summary>
        /// Pridani grafu do slovniku infgroup grafu
        /// </summary>
        /// <param name="name"></param>
        /// <returns>new InfoGroup</returns>
        public InfoGroup Add(string name)
        {
            // A duplicate name returns null and leaves the existing group untouched.
            if (infoGroups.ContainsKey(name)) return null;

            InfoGroup infoGroup = new InfoGroup(name);
            infoGroups.Add(infoGroup.Name, infoGroup);
            change = true;

            return infoGroup;
        }

        /// <summary>
        /// Prida infgroup graf do slovniku InfoGroups
        /// </summary>
        /// <param name="infoGroupIn">Graf</param>
        /// <returns>new infgroup</returns>
        public InfoGroup Add(InfoGroup infoGroupIn)
        {
            if (infoGroupIn == null) return null;
            if (infoGroups.ContainsKey(infoGroupIn.Name)) return null;

            // Stores the given instance, not a copy, so later edits through the caller's reference
            // show up here.
            infoGroups.Add(infoGroupIn.Name, infoGroupIn);
            change = true;

            return infoGroupIn;
        }

        /// <summary>
        /// Prida infogroup na konec infogroup slovniku
        /// </summary>
        /// <param name="infoGroupsIn"></param>
        /// <returns>pridani poslednich hodnot</returns>
        public bool AddRange(InfoGroup[] infoGroupsIn)
        {
            // Returns false only for a null array; it returns true even if every name was already
            // present.
            if (infoGroupsIn == null) return false;

            foreach (InfoGroup info in infoGroupsIn)
            {
                // Names already present are skipped silently. A null element throws on info.Name.
                if (infoGroups.ContainsKey(info.Name)) continue;

                infoGroups.Add(info.Name, info);
                change = true;
            }

            return true;
        }

        /// <summary>
        /// Prida infgroup graf do slovniku InfoGroups v kopii
        /// </summary>
        /// <param name="infoGroupIn">Graf</param>
        /// <returns>new infgroup</returns>
        public InfoGroup AddByCopy(InfoGroup infoGroupIn)
        {
            // A null argument throws here; a duplicate name returns null.
            if (infoGroups.ContainsKey(infoGroupIn.Name)) return null;

            InfoGroup infoGroupCopy = infoGroupIn.Copy();
            infoGroups.Add(infoGroupCopy.Name, infoGroupCopy);
            change = true;

            return infoGroupCopy;
        }

        /// <summary>
        /// Prida range infogroup na konci slovniku infogroup
        /// </summary>
        /// <param name="infoGroupsIn"></param>
        /// <returns></returns>
        public bool AddRangeByCopy(IList<InfoGroup> infoGroupsIn)
        {
            foreach (InfoGroup infoGroupIn in infoGroupsIn)
            {
                if (infoGroups.ContainsKey(infoGroupIn.Name)) continue;

                // Each group is stored as a Copy, so the caller's list stays independent of this
                // collection.
                InfoGroup infoGroupCopy = infoGroupIn.Copy();
                infoGroups.Add(infoGroupCopy.Name, infoGroupCopy);
                change = true;
            }

            return true;
        }

        /// <summary>
        /// Vraci infoGroup dat, pokud neexistuje null
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public InfoGroup Get(string name)
        {
            if (infoGroups.ContainsKey(name) == false) return null;
            return infoGroups[name];
        }

        /// <summary>
        /// Vraci prvek, tridy T.Value z InfoGroup
        /// </summary>
        /// <param name="nameGroup"></param>
        /// <param name="nameItem"></param>
        /// <returns></returns>
        public T GetGroupAndItem<T>(string nameGroup, string nameItem) where T : DataValueExtBase, new()
        {
            // Pokud neexistuje vrati se default(T)
            if (infoGroups.ContainsKey(nameGroup) == false) return default(T);

            // The catch turns a type mismatch in Items.Get into default(T). That happens when the
            // first item with that name is not a T. A missing item also gives default(T).
            try
            {
                return infoGroups[nameGroup].Items.Get<T>(nameItem);
            }
            catch
            {
                return default(T);
            }
        }

        /// <summary>
        /// Vraci array hodnot v informacni skupine
        /// </summary>
        /// <returns></returns>
        public InfoGroup[] GetAll()
        {
            // Snapshot array: groups added or removed later do not change it.
            InfoGroup[] items = new InfoGroup[infoGroups.Values.Count];

            infoGroups.Values.CopyTo(items, 0);

            return items;
        }

        /// <summary>
        /// Vraci array jmen infoGroups
        /// </summary>
        /// <returns></returns>
        public string[] GetInfoGroupsNames()
        {
            string[] names = new string[infoGroups.Count];

            infoGroups.Keys.CopyTo(names, 0);

            return names;
        }

        /// <summary>
        /// Smaze InfoGroup
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool Remove(string name)
        {
            if(infoGroups.ContainsKey(name) == false) return false;

            infoGroups.Remove(name);
            change = true;

            return true;
        }

        /// <summary>
        /// Smaze infoGroups
        /// </summary>
        /// <returns></returns>
        public bool RemoveAll()
        {
            infoGroups.Clear();
            change = true;

            return true;
        }

        /// <summary>
        /// Prepsani, podprogramy informace maji take tuhle vlastnost
        /// </summary>
        public bool Change
        {
            get
            {
                bool changeLocal = change;

                foreach (InfoGroup infoGroup in GetAll())
                {
                    // OR of this collection's flag and every group's flag; each group in turn
                    // includes its items.
                    changeLocal |= infoGroup.Change;
                }

                return changeLocal;
            }
            set
            {
                change = value;

                foreach (InfoGroup infoGroup in GetAll())
                {
                    // Clearing or setting propagates down to every group and every item.
                    infoGroup.Change = value;
                }
            }
        }

        /// <summary>
        /// Items pro xml
        /// </summary>
        public InfoGroup[] InfoGroupsXML
        {
            get
            {
                // Order follows dictionary enumeration.
                return infoGroups.Values.ToArray();
            }
            set
            {
                foreach (InfoGroup infoGroup in value)
                {
                    // The indexer replaces a group of the same name instead of skipping it. It
                    // does not touch change and keeps groups already present.
                    infoGroups[infoGroup.Name] = infoGroup;
                }
            }
        }

        public InfoGroups()
        {
        }
    }
}
