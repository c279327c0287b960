/*
 * Adds two optional side structures, info groups and relations, to a composite node, creating each
 * lazily on first access through its property. Change tracking is combined: ChangeGlobal reads
 * true if the node's own flag or either structure's flag is set, and writing it passes one value
 * to all three. Info groups reach XML through InfoGroupsXML only when they exist.
 */
using static UniversalDataV4.Constants.ConstantTypes;
using UniversalDataV4.InfGroups;
using UniversalDataV4.Items;
using System.Xml.Serialization;
using UniversalDataV4.Values;
using UniversalDataV4.Relations;

namespace UniversalDataV4.ValuesInfos
{
    public class DataValueInfoHighBase : DataValueHighBase
    {
        private InfoGroups infoGroups;
        private Relations.Relations relations;

        public DataValueInfoHighBase(EnumDataValueType dataValueType)
            : base(dataValueType | EnumDataValueType.Inf)
        { }
        public DataValueInfoHighBase(EnumDataValueType dataValueType, string name)
            : base(dataValueType | EnumDataValueType.Inf, name)
        { }
        [XmlIgnore]
        public override bool ChangeGlobal
        {
            get
            {
                // Uses non-short-circuit |, so all three getters run; a structure that has not
                // been created counts as unchanged.
                return base.ChangeGlobal | ChangeInfoGroups | ChangeRelations;
            }
            set
            {
                // The chained assignment runs right to left. Setting a flag on a structure that
                // has not been created is ignored, so after ChangeGlobal = true with no groups,
                // ChangeInfoGroups still reads false.
                base.ChangeGlobal = ChangeInfoGroups = ChangeRelations = value;
            }
        }
        [XmlIgnore]
        public bool IsInfoGroups
        {
            get
            {
                if(infoGroups != null)
                {
                    return true;
                }
                return false;
            }
        }
        [XmlIgnore]
        public InfoGroups InfoGroups
         {
             get
             {
                    if (infoGroups == null)
                    {
                         infoGroups = new InfoGroups();
                    }
                    return infoGroups;
             }
         }
        [XmlIgnore]
        public bool ChangeInfoGroups
        {
            get
            {
                if (infoGroups == null)
                {
                    return false;
                }
                return infoGroups.Change;
            }
            set
            {
                if (infoGroups != null)
                {
                    infoGroups.Change = value;
                }
            }
        }
        [XmlArray("InfoGroups")]
        [XmlArrayItem("InfoGroup",typeof(InfoGroup))]
        public InfoGroup[] InfoGroupsXML
        {
            // Null when no groups exist, so the serializer writes no InfoGroups element.
            get
            {
                if(infoGroups == null)
                {
                    return null;
                }
                return infoGroups.InfoGroupsXML;
            }
            set
            {
                // A null or empty array leaves infoGroups unset, so an empty element read from XML
                // does not create the structure.
                if (value == null || value.Length == 0)
                {
                    return;
                }
                if (infoGroups == null)
                {
                    infoGroups = new InfoGroups();
                }
                infoGroups.InfoGroupsXML = value;
            }
        }
        public bool IsRelations
        {
            get
            {
                // True only when relations were created and also report relations of their own.
                if (relations != null && relations.IsRelations)
                {
                    return true;
                }
                return false;
            }
        }
        public Relations.Relations Relations
        {
            get
            {
                if (relations == null)
                {
                    relations = new Relations.Relations();
                }
                return relations;
            }
        }
        [XmlIgnore]
        public bool ChangeRelations
        {
            get
            {
                if (relations == null)
                {
                    return false;
                }
                return relations.Change;
            }
            set
            {
                if (relations != null)
                {
                    relations.Change = value;
                }
            }
        }
    }
}
