using System.Windows.Media.Animation;



using System.Runtime.CompilerServices;

using UniversalDataV3.Constants;
using UniversalDataV3.Convert;

namespace UniversalDataV3.Relations
{
    /// <summary>
    /// Jednotlivý prvek cesty ( je jich několik)
    /// </summary>
    public class PathItem
    {
        /// <summary>
        /// Leaves type as None and name as an empty string.
        /// </summary>
        public  PathItem() {}

        /// <summary>
        /// konstruktor
        /// </summary>
        /// <param name="type">Jakého je tipu tento prvek</param>
         /// <param name="name">Jméno prvku</param>
        public PathItem( ConstantTypes.EnumDataValueType type, string name)
        {
            this.type = type;
            this.name = name;
        }
        /// <summary>
        /// jaký jí tip prvku rozklíče v cestě - seznamu
        /// </summary>
        public ConstantTypes.EnumDataValueType type = ConstantTypes.EnumDataValueType.None;
        /// <summary>
        /// jméno prvku ( v zadaném indexu)
        /// </summary>
        public string name = string.Empty;

        public override string ToString()
        {
            // Example: type None with name "a" gives "( PathItem: None - a )".
            return "( PathItem: " + this.type.ToString() + " - " + this.name + " )";
        }
    }

}
