/*
 * Writes each relation to its own XML file in a "Relations" subfolder and reads the whole folder
 * back into an array. A file holds the relation's name plus, for its From and To ends, a timestamp
 * and a list of path items, each with a type and a name. FromXml reads the file content with fixed
 * reader steps, so it must follow the exact element order that ToXmlRelation writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UniversalXmlV3.Relation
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

        public static void ToXml(string directory, UniversalDataV3.Relations.Relations relations)
        {
            string drcRelations = System.IO.Path.Combine(directory, "Relations");
            if (!System.IO.Directory.Exists(drcRelations))
            {
                System.IO.Directory.CreateDirectory(drcRelations);
            }
            // Files are overwritten by index. Files numbered at or above the current count are
            // left in place and are still read by FromXml.
            for (int i = 0; i < relations.All.Length; i++)
            {
                ToXmlRelation(drcRelations, i, relations.All[i]);
            }
        }

        private static void ToXmlRelation(string directory, int item, UniversalDataV3.Relations.Relation relation)
        {
            // D7 pads the index to seven digits, so index 12 gives V0000012.xml.
            var fileName = System.IO.Path.Combine(directory, string.Format("V{0:D7}", item) + ".xml");

            using (System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(System.IO.File.Create(fileName), null))
            {
                writer.Formatting = System.Xml.Formatting.Indented;
                writer.WriteStartDocument();
                writer.WriteStartElement(relationTag);
                writer.WriteElementString(nameTag, relation.Name);
                #region >> From
                writer.WriteStartElement(fromTag);
                writer.WriteElementString(dateTimeTag, relation.DateTimeFrom.ToString("yyyy'y'MM'm'dd'd' HH'h'mm'm'ss's'fff"));
                writer.WriteStartElement(pathItemsTag);
                foreach (var path in relation.PathItemsFrom)
                {
                    writer.WriteStartElement(pathItemTag);
                    writer.WriteAttributeString(typeTag, path.type.ToString());
                    writer.WriteAttributeString(nameTag, path.name);
                    writer.WriteEndElement();
                }
                // A list with no items comes out as a self-closing PathItems element, which
                // FromXmlRelation detects with IsEmptyElement.
                writer.WriteEndElement();
                writer.WriteEndElement();
                #endregion
                #region >> To
                writer.WriteStartElement(toTag);
                writer.WriteElementString(dateTimeTag, relation.DateTimeTo.ToString("yyyy'y'MM'm'dd'd' HH'h'mm'm'ss's'fff"));
                writer.WriteStartElement(pathItemsTag);
                foreach (var path in relation.PathItemsTo)
                {
                    writer.WriteStartElement(pathItemTag);
                    writer.WriteAttributeString(typeTag, path.type.ToString());
                    writer.WriteAttributeString(nameTag, path.name);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
                #endregion
                writer.WriteEndElement();
                writer.WriteEndDocument();

                writer.Close();
            }
        }

        public static UniversalDataV3.Relations.Relation[] FromXml(string directory)
        {
            if (!System.IO.Directory.Exists(System.IO.Path.Combine(directory, "Relations")))
            {
                // A missing folder gives null, not an empty array, so callers must check for null.
                return (null);
            }

            List<UniversalDataV3.Relations.Relation> listResult = new List<UniversalDataV3.Relations.Relation>();
            // Every file in the folder is parsed, whatever its name or extension, in the order
            // GetFiles returns. Nothing is sorted, so the result order need not follow the file
            // numbers.
            var files = System.IO.Directory.GetFiles(System.IO.Path.Combine(directory, "Relations"));
            foreach (var fileName in files)
            {
                listResult.Add(FromXmlRelation(fileName));
            }

            return (listResult.ToArray());
        }

        private static UniversalDataV3.Relations.Relation FromXmlRelation(string fileName)
        {
            UniversalDataV3.Relations.Relation relation = new UniversalDataV3.Relations.Relation();

            using (System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(fileName))
            {
                reader.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
                // Steps past the XML declaration onto Relation and then onto Name.
                // ReadElementContentAsString then reads the name and leaves the reader on the From
                // start tag.
                reader.Read();

                reader.Read(); // < Relation
                reader.Read(); // < Name
                relation.Name = reader.ReadElementContentAsString(); // <Name>

                reader.ReadStartElement(); // < From
                relation.DateTimeFrom = DateTime.ParseExact(reader.ReadElementContentAsString(), "yyyy'y'MM'm'dd'd' HH'h'mm'm'ss's'fff", null);
                // Must be read before ReadStartElement. An empty PathItems has no children and no
                // end tag, so both the loop and its ReadEndElement are skipped. Otherwise the
                // reader now sits on the first PathItem.
                bool emptyFrom = reader.IsEmptyElement;
                reader.ReadStartElement(); // < PathItems
                if (!emptyFrom) do
                {
                    UniversalDataV3.Relations.PathItem pathItem = new UniversalDataV3.Relations.PathItem();
                    // The Type text must be an EnumDataValueType name as produced by ToString,
                    // otherwise Enum.Parse throws.
                    pathItem.type = (UniversalDataV3.Constants.ConstantTypes.EnumDataValueType)Enum.Parse(typeof(UniversalDataV3.Constants.ConstantTypes.EnumDataValueType), reader.GetAttribute(typeTag));
                    pathItem.name = reader.GetAttribute(nameTag);
                    relation.AddPathItemsFrom(pathItem, false);
                }
                while (reader.ReadToNextSibling(pathItemTag));
                // ReadToNextSibling returns false on the PathItems end tag, which ReadEndElement
                // then consumes.
                if (!emptyFrom) reader.ReadEndElement(); // </ PathItems
                reader.ReadEndElement(); // </ From

                reader.ReadStartElement(); // < To
                relation.DateTimeTo = DateTime.ParseExact(reader.ReadElementContentAsString(), "yyyy'y'MM'm'dd'd' HH'h'mm'm'ss's'fff", null); 
                // The To list uses the same empty-element check as From.
                bool emptyTo = reader.IsEmptyElement;
                reader.ReadStartElement(); // < PathItems
                if (!emptyTo) do
                {
                    UniversalDataV3.Relations.PathItem pathItem = new UniversalDataV3.Relations.PathItem();
                    pathItem.type = (UniversalDataV3.Constants.ConstantTypes.EnumDataValueType)Enum.Parse(typeof(UniversalDataV3.Constants.ConstantTypes.EnumDataValueType), reader.GetAttribute(typeTag));
                    pathItem.name = reader.GetAttribute(nameTag);
                    relation.AddPathItemsTo(pathItem, false);
                }
                while (reader.ReadToNextSibling(pathItemTag));
                if (!emptyTo) reader.ReadEndElement(); // </ PathItems
                reader.ReadEndElement(); // </ To
                reader.ReadEndElement(); // </ Relation
            }
            return (relation);
        }
    }
}
