/*
 * Writes a comment collection to a "<fileName>.cmt" XML file in a directory, and reads such a file
 * back into a CommentsMain. Each item becomes a Comment element under a Comments root, with Key,
 * Value, Level and DateTime stored as attributes. The date is formatted with a custom pattern that
 * puts literal letter markers between the fields. Reading parses the date with the same pattern,
 * so the two patterns must stay identical.
 */
using System;
using System.IO;
using System.Xml;
using UniversalDataV4.Comments;

namespace UniversalXmlV4.Comment
{
    internal class Comments
    {
        private const string comments = "Comments";
        private const string comment = "Comment";
        private const string key = "Key";
        private const string value = "Value";
        private const string level = "Level";
        private const string dateTime = "DateTime";
        public static void ToXml(string directory, string fileName, CommentsMain commentsMain)
        {
            // File.Create replaces any existing .cmt file. Passing a null encoding makes
            // XmlTextWriter write UTF-8 without an encoding attribute.
            using (XmlTextWriter xtw = new XmlTextWriter(File.Create(Path.Combine(directory
              , fileName + ".cmt")), null))
            {
                xtw.Formatting = Formatting.Indented;
                xtw.WriteStartDocument();
                xtw.WriteStartElement(comments);
                foreach (CommentItem comment in commentsMain.Comments)
                {
                    xtw.WriteStartElement(Comments.comment);
                    xtw.WriteAttributeString(key, comment.Key);
                    xtw.WriteAttributeString(value, comment.Value);
                    xtw.WriteAttributeString(level, comment.Level.ToString());
                    // This format string must match the one in FromXml character for character, or
                    // ParseExact throws when the file is read back.
                    xtw.WriteAttributeString(dateTime, comment.DateTime.ToString("yyyy'y'MM'm'dd'd' HH'h'mm'm'ss's'fff"));
                    xtw.WriteEndElement();
                }
                xtw.WriteEndElement();
                xtw.WriteEndDocument();
                xtw.Close();
            }
        }
        public static void FromXml(string directory, string fileName, CommentsMain commentsMain)
        {
            using (XmlTextReader xtr = new XmlTextReader(Path.Combine(directory, fileName + ".cmt")))
            {
                xtr.XmlResolver = null;
                xtr.WhitespaceHandling = WhitespaceHandling.None;
                // The three reads step over the XML declaration and the Comments start tag and
                // land on the first Comment element. Whitespace is skipped, so this relies on the
                // layout ToXml produces. For an empty root such as <Comments />, the reader ends
                // up on no Comment element, so nothing is added.
                xtr.Read();
                xtr.Read();
                xtr.Read();
                if (xtr.Name == Comments.comment)
                do
                {
                    CommentItem comment = new CommentItem();
                    comment.Key = xtr.GetAttribute(Comments.key);
                    comment.Value = xtr.GetAttribute(Comments.value);
                    // Level must parse as a byte (0–255). A missing or out-of-range attribute
                    // throws here.
                    comment.Level = byte.Parse(xtr.GetAttribute(Comments.level));
                    comment.DateTime = DateTime.ParseExact(xtr.GetAttribute(Comments.dateTime), "yyyy'y'MM'm'dd'd' HH'h'mm'm'ss's'fff", null);
                    // Items are added in file order.
                    commentsMain.Add(comment);
                } while (xtr.ReadToFollowing(Comments.comment));
            }
        }
    }
}
