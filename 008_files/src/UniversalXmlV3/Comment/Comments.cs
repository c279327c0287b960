/*
 * Saves a comment collection to a "<fileName>.cmt" XML file and loads it back. Each item becomes
 * one Comment element, with its key, value, level and timestamp held as attributes. FromXml parses
 * exactly what ToXml produced, so both must use the same element names and the same DateTime
 * pattern.
 */
using System;

namespace UniversalXmlV3.Comment
{
    class Comments
    {
        private const string comments = "Comments";
        private const string comment = "Comment";
        private const string key = "Key";
        private const string value = "Value";
        private const string level = "Level";
        private const string dateTime = "DateTime";

        
        public static void ToXml(string directory, string fileName, UniversalDataV3.Comments.CommentsMain commentsMain)
        {
            // File.Create replaces any existing file of that name, so each save rewrites the whole
            // collection.
            var fullFileName = System.IO.Path.Combine(directory, fileName + ".cmt");
            using (System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(System.IO.File.Create(fullFileName), null))
            {
                writer.Formatting = System.Xml.Formatting.Indented;
                writer.WriteStartDocument();
                writer.WriteStartElement(comments);

                foreach (var item in commentsMain.Comments)
                {
                    writer.WriteStartElement(comment);
                    writer.WriteAttributeString(key, item.Key);
                    writer.WriteAttributeString(value, item.Value);
                    writer.WriteAttributeString(level, item.Level.ToString());
                    // Each number field is followed by a literal letter (y, m, d, h, m, s) and
                    // milliseconds are kept, so the timestamp round-trips to the millisecond
                    // through FromXml.
                    writer.WriteAttributeString(dateTime, item.DateTime.ToString("yyyy'y'MM'm'dd'd' HH'h'mm'm'ss's'fff"));

                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndDocument();

                writer.Close();
            }
        }

        public static void FromXml(string directory, string fileName, UniversalDataV3.Comments.CommentsMain commentsMain)
        {
            using (System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(System.IO.Path.Combine(directory, fileName + ".cmt")))
            {
                reader.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
                // The first Read lands on the XML declaration. The next two step onto the root and
                // then onto its first child.
                reader.Read();

                reader.Read(); // < Comments
                reader.Read(); // < Comment > 1
                // An empty collection is written as a self-closing root, so no Comment start
                // element is found and nothing is added. commentsMain is not cleared first, so
                // loading into a non-empty collection appends.
                if (reader.IsStartElement(comment)) do {
                    UniversalDataV3.Comments.CommentItem comment = new UniversalDataV3.Comments.CommentItem();
                    comment.Key = reader.GetAttribute(key);
                    comment.Value = reader.GetAttribute(value);
                    // Level is parsed as a byte, so a stored level that is not a number from 0 to
                    // 255 makes FromXml throw.
                    comment.Level = byte.Parse(reader.GetAttribute(level));
                    comment.DateTime = DateTime.ParseExact(reader.GetAttribute(dateTime), "yyyy'y'MM'm'dd'd' HH'h'mm'm'ss's'fff", null);
                    commentsMain.Add(comment);
                } while (reader.ReadToFollowing(comment));

            }
        }
    }
}
