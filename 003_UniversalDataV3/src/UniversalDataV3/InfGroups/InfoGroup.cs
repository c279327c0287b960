/*
 * Holds a named group of values of the Info data type in an ItemsExt collection. The collection is
 * exposed directly, through a base-typed array for XML, and through Copy, which clones every item
 * into a new group. Change is true if the group's own flag or any item's ChangeData is set, and
 * setting it pushes the same value into the group and all current items.
 */
using System.Linq;
using System.Xml.Serialization;

using UniversalDataV3.Constants;
using UniversalDataV3.Items;
using UniversalDataV3.Values;
using UniversalDataV3.ValuesInfos;
using EnumDataValueType = UniversalDataV3.Constants.ConstantTypes.EnumDataValueType;

namespace UniversalDataV3.InfGroups
{
    //-------------------------------------------------------------------------------------
    /// <summary>
    /// Trida dat informacni skupiny uzivatel
    /// </summary>
    [XmlRoot("InfoGroup")]
    public class InfoGroup : DataValueHighBase
    {
        //---------------------------------------------------------------------------------
        // Promenne
        protected ItemsExt items = new ItemsExt();

        //---------------------------------------------------------------------------------
        // Konstruktory
        public InfoGroup()
            :base(EnumDataValueType.Info)
        {
        }

        public InfoGroup(string name)
            : base(EnumDataValueType.Info, name)
        {
        }

        /// <summary>
        /// Vytvori a vrati novou instanci s new referenci
        /// </summary>
        /// <returns></returns>
        public InfoGroup Copy()
        {
            // The new group takes only the name and gets its own ItemsExt. Each item is added as
            // the result of its own Clone, so later additions to one group's collection do not
            // show up in the other.
            InfoGroup infoGroup = new InfoGroup(name);

            foreach (DataValueExtBase dveb in items.All)
            {
                infoGroup.Items.Add( dveb.Clone() );
            }

            return infoGroup;
        }

        /// <summary>
        /// Vraci polozky
        /// </summary>
        [XmlIgnore]
        public ItemsExt Items
        {
            get
            {
                // Returns the live collection, so callers that add or remove items change this
                // group directly.
                return items;
            }
        }

        [XmlIgnore]
        /// <summary>
        /// Pro naplneni xml
        /// </summary>
        public override DataValueExtBase[] ItemsAllBase
        {
            get
            {
                // Reads and writes pass straight through to ItemsExt.AllBase, so the override sees
                // the items as a plain array.
                return items.AllBase;
            }
            set
            {
                items.AllBase = value;
            }
        }

        /// <summary>
        /// Zjisteni, zda doslo ke zmene polozek
        /// </summary>
        [XmlIgnore]
        public bool Change
        {
            get
            {
                // Uzivatel
                bool changeLocal = change;

                // Pocitani zmen
                foreach (DataValueExtBase dataValue in items.All)
                {
                    // One changed item is enough: an unchanged group of three items where only the
                    // second has ChangeData true returns true.
                    changeLocal |= dataValue.ChangeData;
                }

                return changeLocal;
            }
            set
            {
                // Zmena vlastni informace
                change = value;

                // Nastav zmenu do jednotlivych polozek
                foreach (DataValueExtBase dataValue in items.All)
                {
                    // Only items present now are marked; items added later keep their own
                    // ChangeData.
                    dataValue.ChangeData = value;
                }
            }
        }
    }
}
