/*
 * Parses form-item text with ItemsRozbor.Read into a dictionary that maps each item name to its
 * option lines. A predicate decides which item names are known, and a callback gets each unknown
 * item with its line number. It checks the shipped Rozbor file and a hand-made sample with
 * comments, blank lines, a repeated item and an unknown item.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Module.Tasks.TaskRozbor;
using Xunit;

namespace Tests.StrabismusDiagnostics01
{
    public class ItemsRozborTests
    {
        [Fact]
        public void ShippedItemsFileGivesOptionsPerFormItem()
        {
            string data = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Rozbor", "ItemsRozbor.txt"));
            Dictionary<string, List<string>> texty = new Dictionary<string, List<string>>();

            // The error callback throws, so any item in the shipped file that gets reported fails
            // the test.
            ItemsRozbor.Read(data, texty, polozka => true, (polozka, radek) => throw new Exception(polozka));

            // A leading "!" on an option is kept as part of its text.
            Assert.Equal(new[] { "!Vstupní vyšetření", "Kontrolní vyšetření", "Výstupní vyšetření" }, texty["RozborType"]);
            // Lines starting with "@" are comments and must not become options, and CRLF line ends
            // must not leave "\r" on any option.
            Assert.DoesNotContain(texty.Values, moznosti => moznosti.Exists(text => text.StartsWith("@") || text.EndsWith("\r")));
        }

        [Fact]
        public void CommentsDuplicatesAndUnknownItems()
        {
            // Lines traced: 1 "#Motilita" opens the item, 2 "volná" is its option, 3 "@…" is
            // skipped, 4 "#Nezname" is unknown and reported as "Nezname:4", "ztraceno" under it is
            // dropped, the blank line is ignored, and the second "#Motilita" adds "omezená" to the
            // same list.
            string data = "#Motilita\r\nvolná\r\n@ poznámka uvnitř položky\r\n#Nezname\r\nztraceno\r\n\r\n#Motilita\r\nomezená\r\n";
            // The dictionary starts with an entry that the text does not contain, so the result
            // shows that old entries are removed.
            Dictionary<string, List<string>> texty = new Dictionary<string, List<string>>() { { "Stare", new List<string>() } };
            List<string> chyby = new List<string>();

            ItemsRozbor.Read(data, texty, polozka => polozka == "Motilita", (polozka, radek) => chyby.Add(polozka + ":" + radek));

            // Only the known item remains; "Stare" is gone and "Nezname" was never added.
            Assert.Equal(new[] { "Motilita" }, texty.Keys);
            Assert.Equal(new[] { "volná", "omezená" }, texty["Motilita"]);
            Assert.Equal(new[] { "Nezname:4" }, chyby);
        }
    }
}
