/*
 * Holds one comment entry, a key and value with a byte level and a timestamp, as an
 * XML-serializable record. Each constructor fills the fields it is given and leaves the rest at
 * their initial values. The copy constructor, Copy and CopyTo all funnel through CopyTo, so
 * copying has one field-by-field path.
 */
using System.Xml.Serialization;
using System;
using System.Text;

namespace UniversalDataV4.Comments
{
    public class CommentItem
    {

  #region "PROPERTIES"

        protected string key;
        protected string value;
        /// <summary>
        /// Stays 0 unless a constructor or the setter supplies a level.
        /// </summary>
        protected byte level = 0;
        /// <summary>
        /// The initializer runs before every constructor body, so the constructors taking no time,
        /// including the three-argument one, keep the moment of creation.
        /// </summary>
        protected DateTime dateTime = DateTime.Now;

  [XmlElement("Key")]
        public string Key { get { return key; } set { key = value; } }

        [XmlElement("Value")]
        public string Value { get { return value; } set { this.value = value; } }

        [XmlElement("Level")]
        public byte Level { get { return level; } set { level = value; } }

  /// <summary>
  /// Serialized under the element name Time, not DateTime, so stored XML must use that tag.
  /// </summary>
  [XmlElement("Time")]
        public DateTime DateTime { get { return dateTime; } set { dateTime = value; } }

        #endregion

        #region "CONSTRUCTORS"

        public CommentItem() { }

        public CommentItem(string key, string value)
        {
            this.key = key;
            this.value = value;
            dateTime = DateTime.Now;
        }

        public CommentItem(string key, string value, byte level)
        {
            this.key = key;
            this.value = value;
            this.level = level;
        }

        public CommentItem(string key, string value, byte level, DateTime dateTime)
        {
            this.key = key;
            this.value = value;
            this.level = level;
            this.dateTime = dateTime;
        }

        /// <summary>
        /// Fills this new instance by having the source write its fields into it; a null source
        /// throws on the CopyTo call.
        /// </summary>
        public CommentItem(CommentItem source) 
        {
            source .CopyTo(this);
        }

        #endregion


        #region "FUNCTIONS"

        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.Append(GetType().Name).Append(" ");
            stringBuilder.Append("( ");
            stringBuilder.Append("Key = ").Append(key).Append(", ");
            stringBuilder.Append("Value = ").Append(value).Append(", ");
            stringBuilder.Append("Level = ").Append(level.ToString()).Append(", ");
            // Millisecond precision, so a value prints as, for example, 2000-01-02 03:04:05.006.
            stringBuilder.Append("Time = ").Append(dateTime.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            stringBuilder.Append(" )");
            return stringBuilder.ToString();
        }

        public CommentItem Copy()
        {
            return new CommentItem (this);
        }

        /// <summary>
        /// Every field is either an immutable string or a value type, so the target ends up
        /// independent of this instance.
        /// </summary>
        public void CopyTo(CommentItem target)
        {
            target.key = key;
            target.value = value;
            target.level = level;
            target.dateTime  = dateTime;
        }

        #endregion
    }
}
