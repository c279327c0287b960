using System;
using System.Collections.Generic;

namespace Module.Tasks.TaskRozbor
{
    /// <summary>
    /// soubor ItemsRozbor.txt: texty (možnosti) k jednotlivým položkám formuláře
    /// </summary>
    public static class ItemsRozbor
    {
        /// <summary>
        /// načte texty do položek rozboru z obsahu souboru; položku, kterou formulář nemá, ohlásí a její možnosti přeskočí
        /// </summary>
        public static void Read(string data, Dictionary<string, List<string>> textyDoPolozek, Func<string, bool> polozkaExistuje, Action<string, int> polozkaNeexistuje)
        {
            textyDoPolozek.Clear();
            string polozka = string.Empty;
            int radekCislo = 0;
            foreach (string itemLine in data.Split('\n'))
            {
                //zpracuji jenom radky které nejsou prázdné
                if (!string.IsNullOrWhiteSpace(itemLine))
                {
                    radekCislo++;
                    //radek s poznámkou začíná '@' a celý se přeskočí
                    if (itemLine.StartsWith(Constants.fileFormatComment))
                        continue;
                    //radek s položkou jejichm řetězec začíná '#'
                    if (itemLine.StartsWith("#"))
                    {
                        //název položky je celý ř.bez prvního znaku '#' (a posírám koncové znaky '\n' a '\r')
                        polozka = itemLine.Substring(1);
                        polozka = polozka.Trim(new char[] { '\n', '\r' });
                        //kontrola jestli zadaný název položky je existující položka / textBox v okně
                        if (polozkaExistuje(polozka))
                        {
                            //opakovaná položka pokračuje ve svých možnostech
                            if (!textyDoPolozek.ContainsKey(polozka))
                                textyDoPolozek.Add(polozka, new List<string>());
                        }
                        else
                        {
                            polozkaNeexistuje(polozka, radekCislo);
                            polozka = null;
                        }
                    }
                    else
                    {
                        //ostatní řádky vezmu jako možnost k předešlé položce (pokud nějaká platná položka je)
                        if (!string.IsNullOrEmpty(polozka))
                            textyDoPolozek[polozka].Add(itemLine.Trim(new char[] { '\n', '\r' }));
                    }
                }
            }
        }
    }
}
