/*
 * Describes a named link between two endpoints, each given as a timestamp plus an ordered path of
 * PathItem steps, where a step is a data value type and a name. Both paths live in private lists
 * exposed as arrays: the getters return copies, so editing a returned array changes nothing, and
 * changes go through the array setters or the Add and Clear methods. ToStringFrom and ToStringTo
 * build readable text of each endpoint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

using UniversalDataV4.Constants;
using UniversalDataV4.Values;
using UniversalDataV4.Convert;





namespace UniversalDataV4.Relations
{
    public class Relation {
        private String name = String.Empty;
        /// <summary>
        /// Both timestamps default to the time the relation object is constructed.
        /// </summary>
        private DateTime dateTimeFrom = DateTime.Now;
        private List<PathItem> pathItemsFrom = new List<PathItem>();

        private DateTime dateTimeTo = DateTime.Now;
        private List<PathItem> pathItemsTo = new List<PathItem>();

        public Relation() { }
        public Relation(String name) {
            this.name = name;
        }

        public String Name {
            get { return name; }
            set { name = value; }
        }

        public DateTime DateTimeFrom {
            get { return dateTimeFrom; }
            set { dateTimeFrom = value; }
        }

        /// <summary>
        /// The setter clears the list and refills it from the array, replacing the whole path at
        /// once.
        /// </summary>
        public PathItem[] PathItemsFrom {
            get { return pathItemsFrom.ToArray(); }
            set { pathItemsFrom.Clear(); pathItemsFrom.AddRange(value); }
        }
        /// <summary>
        /// With toStart true the item goes in at index 0, so adding A and then B with toStart true
        /// gives the order B, A.
        /// </summary>
        public void AddPathItemsFrom(PathItem pathItem, Boolean toStart) {
            if (toStart) { pathItemsFrom.Insert(0, pathItem); }
            else pathItemsFrom.Add(pathItem);
        }
        public void ClearPathItemsFrom() {
            pathItemsFrom.Clear();
        }

        public DateTime DateTimeTo {
            get { return dateTimeTo; }
            set { dateTimeTo = value; }
        }
        public PathItem[] PathItemsTo {
            get { return pathItemsTo.ToArray(); }
            set { pathItemsTo.Clear(); pathItemsTo.AddRange(value); }
        }
        public void AddPathItemsTo(PathItem pathItem, Boolean toStart) {
            if (toStart) { pathItemsTo.Insert(0, pathItem); }
            else pathItemsTo.Add(pathItem);
        }
        public void ClearPathItemsTo() {
            pathItemsTo.Clear();
        }

        public String ToStringFrom() {
            StringBuilder sb = new StringBuilder();
            sb.Append("[ From: ");
            // Path items are appended one after another with no separator, each already wrapped in
            // parentheses by PathItem.ToString.
            sb.Append("DateTime = ").Append(dateTimeFrom.ToString()).Append(", Path = ");
            foreach (var el in pathItemsFrom) {
                sb.Append(el.ToString());
            }
            sb.Append(" ]");
            return sb.ToString();
        }
        public String ToStringTo() {
            StringBuilder sb = new StringBuilder();
            sb.Append("[ To: ");
            sb.Append("DateTime = ").Append(dateTimeTo.ToString()).Append(", Path = ");
            foreach (var el in pathItemsTo) {
                sb.Append(el.ToString());
            }
            sb.Append(" ]");
            return sb.ToString();
        }
    }
    /// <summary>
    /// One step of a path; public fields and a parameterless constructor let it be created and
    /// filled field by field.
    /// </summary>
    public class PathItem {
        public ConstantTypes.EnumDataValueType type;
        public String name = String.Empty;

        public PathItem() { }
        public PathItem(ConstantTypes.EnumDataValueType type, String name) {
            this.type = type;
            this.name = name;
        }

        /// <summary>
        /// Gives text such as "( PathItem: T - n )", with the enum member name for the type.
        /// </summary>
        public override string ToString() {
            return "( PathItem: " + type.ToString() + " - " + name + " )";
        }
    }
}
