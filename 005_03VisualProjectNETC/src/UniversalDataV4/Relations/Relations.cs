/*
 * Keeps a list of Relation objects and a change flag that every mutating member sets to true.
 * Nothing here clears the flag; callers reset it by assigning Change. All hands out a copy of the
 * list, so edits to the returned array do not reach the stored list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using UniversalDataV4.Constants;
using UniversalDataV4.Values;
using UniversalDataV4.Convert;

namespace UniversalDataV4.Relations {
    public class Relations  {
        private bool change;
        public Relations(){}


        private List<Relation> relations = new List<Relation>();

        public bool IsRelations {
            get { if (relations.Count > 0) return true; else return false; }
        }
        /// <summary>
        /// The setter replaces the whole list and marks it changed, which also happens when the
        /// list is filled from XML.
        /// </summary>
        public Relation[] All {
            get { return relations.ToArray(); }
            set {
                relations.Clear();
                relations.AddRange(value);
                change = true;
            }
        }
        public Relation Add(String name) {
            Relation relation = new Relation(name);
            relations.Add(relation);
            change = true;
            return relation;
        }
        public Relation Add(Relation relation) {
            relations.Add(relation);
            change = true;
            return relation;
        }
        /// <summary>
        /// The flag is set even when the relation was not in the list and nothing was removed.
        /// </summary>
        public void Remove(Relation relation) {
            try { relations.Remove(relation); }
            catch { }
            change = true;
        }

        public bool Change {
            get { return this.change; }
            set { this.change = value; }
        }
    }
}
