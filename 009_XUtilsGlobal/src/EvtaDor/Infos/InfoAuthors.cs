/*
 * Keeps a process-wide list of author records and turns each into a list of display entries.
 * InfoItemss builds a new list on every read by calling each author's Items, which lazily creates
 * one InfoItems per author and rebuilds its entries from the current property values.
 */
namespace EvtaDor.Infos
{
    using System.Collections.Generic;

    public class InfoAuthorsStatic
    {
        private static List<InfoAuthor> infos;

        static InfoAuthorsStatic()
        {
            infos = new List<InfoAuthor>();
        }

        /// <summary>
        /// The list itself is returned, so callers add and remove authors directly.
        /// </summary>
        public static List<InfoAuthor> Infos
        {
            get
            {
                return infos;
            }
        }

        public static List<IInfoItems> InfoItemss
        {
            get
            {
                List<IInfoItems> result = new List<IInfoItems>();
                foreach (var item in infos)
                {
                    result.Add(item.Items);
                }
                return result;
            }
        }
    }

    
    public class InfoAuthor
    {
        public string Header
        {
            get;
            set;
        }

        public string Info
        {
            get;
            set;
        }
        
        public string Name
        {
            get;
            set;
        }

        public string Contact
        {
            get;
            set;
        }

        public string Address
        {
            get;
            set;
        }

        public string Note
        {
            get;
            set;
        }
        
        private InfoItems<string, string> items;


        public IInfoItems Items
        {
            get
            {
                Refresh();
                return items;
            }
        }

        /// <summary>
        /// Keys start with '_' so NextInfoItem returns them as empty strings and only the values
        /// appear under Header; a null property makes NextInfoItem report that entry as InValid.
        /// </summary>
        private void Refresh()
        {
            if (items == null)
            {
                items = new InfoItems<string, string>();
                items.ShowType = InfoItemsConst.EnumShowType.Lines | InfoItemsConst.EnumShowType.Center | InfoItemsConst.EnumShowType.Colon;
            }
            items.Items.Clear();

            items.Header = Header;

            items.Items.Add("_Info", Info);
            items.Items.Add("_Name", Name);
            items.Items.Add("_Contact", Contact);
            items.Items.Add("_Address", Address);
            items.Items.Add("_Note", Note);
        }
    }
}
