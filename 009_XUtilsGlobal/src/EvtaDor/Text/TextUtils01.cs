using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;  //text StringBuilder
using System.Text.RegularExpressions; // Regex

namespace EvtaDor.Text {
#region ==== TextUtils01 ====
    public class TextUtils01 {

        /// <summary>
        /// Only single spaces split words, so tabs and newlines stay inside a word. "  JOHN
        /// mcdonald's " becomes "John McDonald's".
        /// </summary>
        public static string  PrvniPismenaVelka(string text) {   // uppercases first letter of each word, removes empty words
            if (string.IsNullOrWhiteSpace(text)) return text;

            List<string> words = text.Split(new char[] { ' ' }).ToList();
            for (int i = words.Count - 1; i >= 0; i--) {
                if (string.IsNullOrWhiteSpace(words[i]))
                     words.RemoveAt(i);
                else
                    words[i] = Regex.Replace(words[i].ToLower(), @"(?<=\b(?:mc|mac)?)[a-zA-Z](?<!'s\b)", m => m.Value.ToUpper());
            }

            StringBuilder os = new StringBuilder();
            for (int i = words.Count - 1; i >= 0; i--) {     // joined in original order
                if (os.Length > 0) os.Insert(0, " ");         // After next term
                os.Insert(0, words[i]);                      // Before next term
            }
            return os.ToString();
        }


        //! ############################# removing diacritics
        public static String RemoveDiacritism(String Text) {
            // FormD splits an accented letter into a base letter plus combining marks, and
            // dropping the NonSpacingMark characters leaves only the base, so "č" becomes "c".
            string normalized = Text.Normalize(NormalizationForm.FormD);
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < normalized.Length; i++) {
                if (System.Globalization.CharUnicodeInfo.GetUnicodeCategory(normalized[i]) != System.Globalization.UnicodeCategory.NonSpacingMark)
                { sb.Append(normalized[i]); }
            }
            return sb.ToString().Normalize(NormalizationForm.FormC);
        }

    } // class
#endregion
} // namespace
