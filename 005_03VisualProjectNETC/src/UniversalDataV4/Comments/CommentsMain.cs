/*
 * Keeps an ordered list of CommentItem entries that is created lazily on the first write. Callers
 * add, look up by key and remove entries. Every mutating method sets the change flag, and nothing
 * in this class clears it, so callers reset it through Change. The Comments property exposes the
 * list as an array for reading or wholesale replacement, and CopyTo gives another instance deep
 * copies of the items.
 */
using System;
using System.Collections.Generic;

namespace UniversalDataV4.Comments
{
    public class CommentsMain 
    {

        #region "FIELDS"

        /// <summary>
        /// Null until the first Add or Comments access, so each method first checks for null.
        /// </summary>
        protected List<CommentItem> commentItems = null;

        protected bool change = false;

        #endregion


        #region "PROPERTIES"

        /// <summary>
        /// False both when no list exists yet and when the list has been emptied.
        /// </summary>
        public bool IsComments
        {
            get
            {
                if (commentItems != null && commentItems .Count  > 0) return true;
                else return false;
            }
        }

        public bool Change { get { return change; } set { change = value; } }

        /// <summary>
        /// The getter returns a fresh array, so resizing it does not touch the list, but the items
        /// are the same objects.
        /// </summary>
        public CommentItem[] Comments
        {
            get
            {
                if (commentItems == null) commentItems = new List<CommentItem>();
                return commentItems.ToArray(); 
            }

            set
            {
                if (commentItems == null)
                {
                    commentItems = new List<CommentItem>();
                }
                else
                {
                    commentItems.Clear();
                }

                // A null value throws here. The items are stored as given, not copied.
                foreach (var commentItem in value)
                {
                    commentItems.Add(commentItem);
                }

                change = true;
            }
        }

        #endregion

        #region "METHODS"

        public void Add(CommentItem commentItem)
        {
            if (commentItems == null) commentItems = new List<CommentItem>();
            commentItems.Add(commentItem);
            change = true;
        }

        public void Add(string key, string value)
        {
            Add(key, value, 0, DateTime .Now);
        }

        public void Add(string key, string value, byte level)
        {
            Add(key, value, level, DateTime.Now);
        }

        public void Add(string key, string value, byte level, DateTime dateTime)
        {
            if (commentItems == null) commentItems = new List<CommentItem>();
            commentItems.Add(new CommentItem(key, value, level, dateTime));
            change = true;
        }

        /// <summary>
        /// Returns the value of the first match in insertion order. A missing key and an empty
        /// value both give string.Empty.
        /// </summary>
        public string Get(string key)
        {
            if (commentItems == null) return string.Empty;
            else
            {
                foreach (var commentItem in commentItems)
                {
                    if (commentItem .Key == key) { return commentItem.Value; }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// CommentItem does not override Equals, so matching is by reference. Returns false only
        /// when no list has been created.
        /// </summary>
        public bool Remove(CommentItem comment)
        {
            if (commentItems == null) return false;
            else
            {
                commentItems.Remove(comment);
                change = true;
                return true;
            }
        }

        public bool Remove(string key)
        {
            if (commentItems == null) return false;
            else
            {
                // Walking backwards keeps RemoveAt from shifting entries not yet visited. For keys
                // [a, b, a] with key a, index 2 and then index 0 are removed, leaving [b].
                for (int item = commentItems.Count - 1; item >= 0; item--)
                {
                    if (commentItems[item].Key == key)
                    {
                        commentItems.RemoveAt(item);
                    }
                }
                change = true;
                return true;
            }
        }

        /// <summary>
        /// The list stays allocated but empty, so IsComments turns false while Get still finds
        /// nothing.
        /// </summary>
        public bool RemoveAll()
        {
            if (commentItems == null) return false;
            else
            {
                for (int item = commentItems.Count - 1; item >= 0; item--)
                {
                    commentItems .RemoveAt(item);
                }
                change = true;
                return true;
            }
        }

        public void CopyTo(CommentsMain target)
        {
            // When the source has no items, the target's list is left as it was. Otherwise the
            // target gets a new list of copies, and its change flag is left alone.
            if (commentItems != null && commentItems.Count > 0)
            {
                target.commentItems = new List<CommentItem>();
                foreach (var commentItem in commentItems)
                {
                    target.commentItems .Add(commentItem.Copy());
                }
            }
        }

        #endregion

    }

}
