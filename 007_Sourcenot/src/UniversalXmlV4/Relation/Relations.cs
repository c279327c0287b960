/*
 * Saves relations as one XML file per relation in a "Relations" subdirectory, and loads them back.
 * Saving first deletes the existing V???????.xml files there, then writes each relation under "V"
 * plus its seven-digit array position, so the directory matches the current array. Each file holds
 * the name followed by From and To sections, each with a timestamp and a list of path items that
 * carry type and name attributes. Loading reads every file in the subdirectory in sorted order,
 * and the reader walks the elements in exactly the order the writer emits them.
 */
using System;
using System.IO;
using System.Xml;
using DataConstants = UniversalDataV4.Constants;
using DataRelations = UniversalDataV4.Relations;

namespace UniversalXmlV4.Relation
{
    public class Relations
    {
        private const string relationTag = "Relation";
        private const string dateTimeTag = "DateTime";
        private const string fromTag = "From";
        private const string toTag = "To";
        private const string pathItemsTag = "PathItems";
        private const string pathItemTag = "PathItem";
        private const string typeTag = "Type";
        private const string nameTag = "Name";
        public static void ToXml(string directory, DataRelations.Relations relations)
        {
            string relationDirName = Path.Combine(directory, "Relations");
            if (!Directory.Exists(relationDirName))
                Directory.CreateDirectory(relationDirName);
            foreach (string fileName in Directory.GetFiles(relationDirName, "V???????.xml"))
                File.Delete(fileName);
            // Example: the relation at index 2 goes to V0000002.xml. The zero padding keeps sorted
            // file names in the same order as the indexes.
            for (int item = 0; item < relations.All.Length; item++)
                ToXmlRelation(relationDirName, item, relations.All[item]);
        }
        private static void ToXmlRelation(string directory, int item, DataRelations.Relation relation)
        {
            using (XmlTextWriter xtw = new XmlTextWriter(File.Create(Path.Combine(directory
              , $"V{item:D7}.xml")), null))
            {
                xtw.Formatting = Formatting.Indented;
                xtw.WriteStartDocument();
                xtw.WriteStartElement(relationTag);
                xtw.WriteElementString(nameTag, relation.Name);
                xtw.WriteStartElement(fromTag);
                // This timestamp pattern must match the one parsed in FromXmlRelation for both
                // DateTimeFrom and DateTimeTo.
                xtw.WriteElementString(dateTimeTag, relation.DateTimeFrom.ToString("yyyy'y'MM'm'dd'd' HH'h'mm'm'ss's'fff"));
                xtw.WriteStartElement(pathItemsTag);
                foreach (DataRelations.PathItem pathItem in relation.PathItemsFrom)
                {
                    xtw.WriteStartElement(pathItemTag);
                    xtw.WriteAttributeString(typeTag, pathItem.type.ToString());
                    xtw.WriteAttributeString(nameTag, pathItem.name);
                    xtw.WriteEndElement();
                }
                xtw.WriteEndElement();
                xtw.WriteEndElement();
                xtw.WriteStartElement(toTag);
                xtw.WriteElementString(dateTimeTag, relation.DateTimeTo.ToString("yyyy'y'MM'm'dd'd' HH'h'mm'm'ss's'fff"));
                xtw.WriteStartElement(pathItemsTag);
                foreach (DataRelations.PathItem pathItem in relation.PathItemsTo)
                {
                    xtw.WriteStartElement(pathItemTag);
                    xtw.WriteAttributeString(typeTag, pathItem.type.ToString());
                    xtw.WriteAttributeString(nameTag, pathItem.name);
                    xtw.WriteEndElement();
                }
                xtw.WriteEndElement();
                xtw.WriteEndElement();
                xtw.WriteEndElement();
                xtw.WriteEndDocument();
                xtw.Close();
            }
        }
        /// <summary>
        /// Returns null when the Relations subdirectory is missing, and an empty array when it
        /// contains no files. Every file in it is parsed, whatever its name.
        /// </summary>
        public static DataRelations.Relation[] FromXml(string directory)
        {
            if (!Directory.Exists(Path.Combine(directory, "Relations")))
                return null;
            var relations = new System.Collections.Generic.List<DataRelations.Relation>();
            string[] fileNames = Directory.GetFiles(Path.Combine(directory, "Relations"));
            Array.Sort(fileNames);
            foreach (string fileName in fileNames)
                relations.Add(FromXmlRelation(fileName));
            return relations.ToArray();
        }
        private static DataRelations.Relation FromXmlRelation(string fileName)
        {
            DataRelations.Relation relation = new DataRelations.Relation();
            using (XmlTextReader xtr = new XmlTextReader(fileName))
            {
                xtr.XmlResolver = null;
                xtr.WhitespaceHandling = WhitespaceHandling.None;
                // The three reads pass the declaration and the Relation start tag and land on the
                // Name element. ReadElementContentAsString then moves on to the From start tag.
                xtr.Read();
                xtr.Read();
                xtr.Read();
                relation.Name = xtr.ReadElementContentAsString();
                xtr.ReadStartElement();
                relation.DateTimeFrom = DateTime.ParseExact(xtr.ReadElementContentAsString(), "yyyy'y'MM'm'dd'd' HH'h'mm'm'ss's'fff", null);
                // An empty <PathItems /> has no end tag, so emptiness is checked before
                // ReadStartElement consumes the start tag. In that case the loop and the matching
                // ReadEndElement are skipped.
                bool pathItemsEmpty = xtr.IsEmptyElement;
                xtr.ReadStartElement();
                if (!pathItemsEmpty)
                do
                {
                    DataRelations.PathItem pathItem = new DataRelations.PathItem
                    {
                        type = (DataConstants.ConstantTypes.EnumDataValueType)Enum.Parse(typeof(DataConstants.ConstantTypes.EnumDataValueType), xtr.GetAttribute(typeTag)),
                        name = xtr.GetAttribute(nameTag)
                    };
                    relation.AddPathItemsFrom(pathItem, false);
                } while (xtr.ReadToNextSibling(pathItemTag));
                if (!pathItemsEmpty)
                    xtr.ReadEndElement();
                // Closes From; the next ReadStartElement opens To, which has the same layout.
                xtr.ReadEndElement();
                xtr.ReadStartElement();
                relation.DateTimeTo = DateTime.ParseExact(xtr.ReadElementContentAsString(), "yyyy'y'MM'm'dd'd' HH'h'mm'm'ss's'fff", null);
                pathItemsEmpty = xtr.IsEmptyElement;
                xtr.ReadStartElement();
                if (!pathItemsEmpty)
                do
                {
                    DataRelations.PathItem pathItem = new DataRelations.PathItem
                    {
                        type = (DataConstants.ConstantTypes.EnumDataValueType)Enum.Parse(typeof(DataConstants.ConstantTypes.EnumDataValueType), xtr.GetAttribute(typeTag)),
                        name = xtr.GetAttribute(nameTag)
                    };
                    relation.AddPathItemsTo(pathItem, false);
                } while (xtr.ReadToNextSibling(pathItemTag));
                if (!pathItemsEmpty)
                    xtr.ReadEndElement();
                xtr.ReadEndElement();
                // Closes the Relation root element.
                xtr.ReadEndElement();
            }
            return relation;
        }
    }
}
