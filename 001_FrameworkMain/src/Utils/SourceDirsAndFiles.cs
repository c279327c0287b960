/*
 * Steps through the subdirectories of a root folder held in a RandomCollection, and for each step
 * finds one file per registered ident prefix. Setting Directory loads the subfolders and takes the
 * first one. Next moves on, reloading when exhausted if AutoReload is set, and refreshes every
 * ident's file. The indexer returns the current file for an ident, but first advances when that
 * ident equals NextByIdent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvtaDor.Collections;

namespace Utils
{
    public class SourceDirsAndFiles
    {
        public enum EnumMode { None = 0, AutoReload = 1 }

        private RandomCollection<string> possibilities = new RandomCollection<string>(true);
        public SourceDirsAndFiles.EnumMode Mode { get; set; }

        /// <summary>
        /// Idents have to be registered before this is set, or the initial Next has no idents to
        /// fill.
        /// </summary>
        public string Directory { set { possibilities.Source = new List<string>(System.IO.Directory.GetDirectories(value));
                Next(); } }

        private Dictionary<string, string> ident2file = new Dictionary<string, string>();

        public void AddIdent(params string[] idents)
        {
            foreach (var item in idents)
            {
                // Dictionary.Add throws on an ident that is already registered.
                ident2file.Add(item, null);
            }
        }

        public string[] Idents { set { AddIdent(value); } } 

        public string NextByIdent { get; set; }

        public void Next()
        {
            if (!possibilities.HasNext && Mode.HasFlag(EnumMode.AutoReload))
            {
                possibilities.Reload();
            }

            string dir = possibilities.Next();
            string file = string.Empty;

            foreach (var item in ident2file.Keys.ToArray())
            {
                try
                {
                    // Takes the first file whose name starts with the ident, with any extension;
                    // no match throws an index error, which becomes null.
                    file = System.IO.Directory.GetFiles(dir, item + "*.*")[0];
                }
                catch (Exception)
                {
                    file = null;
                }
                
                ident2file[item] = file;
            }

        }

        public string GetByIdent(string ident)
        {
            if (ident2file.ContainsKey(ident))
                return ident2file[ident];
            else
                return null;
        }


        public string this[string ident] { get {
                if (!string.IsNullOrWhiteSpace(NextByIdent) && ident == NextByIdent)
                {
                    Next();
                }

                if (ident2file.ContainsKey(ident))
                    return ident2file[ident];
                else
                    return null; 
            } }

        
        public void Clear()
        {
            foreach (var item in ident2file.Keys.ToArray())
            {
                ident2file[item] = null;
            }
        }
    }
}
