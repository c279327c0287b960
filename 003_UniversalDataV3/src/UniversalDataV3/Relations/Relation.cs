using System;
using System.Text;

using System.Windows.Media.Animation;



using System.Runtime.CompilerServices;
using System.Collections.Generic;

using UniversalDataV3.Constants;
using UniversalDataV3.Convert;

namespace UniversalDataV3.Relations
{
    /// <summary>
    /// Objet, který reprezetuje vztah( propojení) mezi hodnotami
    ///  /Person/0/Korekce_án; /Person/2/Addreses; je vztah - korekce 
    /// </summary>
    /// <remarks>Vztahy jsou základním nástojem pro práci s daty v tomto rámci datovéhoúlodžiště. Umožniní spojovat jednotlivé variability datové struktury v jeden větší celek (příklad: videozáznam (celek) korektování tento videozáznam, výsledek korekce dále propojím s jinými daty (webserver))
    /// Tato třída reprezetuje jeden vztah. Vytvoř m to přes vzor factory
    /// </remarks>
    public class Relation
    {
        private string name = string.Empty; // jméno vztahu
        /// <summary>
        /// Both times default to the local time at which the instance is created.
        /// </summary>
        private DateTime dateTimeFrom = DateTime.Now; // datum/čas novočátku
        private List<PathItem> pathItemsFrom = new List<PathItem>(); // seznam cest - prvku počátku
      
        private DateTime dateTimeTo = DateTime.Now; // datum/čas konce
        private List<PathItem> pathItemsTo = new List<PathItem>(); // seznam cest - prvku konce


        /// <summary>
        /// Konstruktor
        /// </summary>
        public Relation() 
        {

        }

        /// <summary>
        /// Konstruktor
        
        /// </summary>
        /// <param name="name"></param>
        public Relation(string name)
        {
            this.name = name;
        }

        #region vlastnosti

        /// <summary>
        /// Jméno vztahu
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Čas počátku
        /// </summary>
        public DateTime DateTimeFrom
        {
            get { return dateTimeFrom; }
            set { dateTimeFrom = value; }
        }

        /// <summary>
        /// Cesta k počátku
        /// </summary>
        public PathItem[] PathItemsFrom
        {
            // The getter returns a copy, so editing the returned array does not change the path.
            // The setter replaces the whole content. A null value empties the list first and then
            // throws from AddRange.
            get { return pathItemsFrom.ToArray(); }
            set { pathItemsFrom.Clear(); pathItemsFrom.AddRange(value); }
        }

        /// <summary>
        /// Přidá cestu k poiátku - de fakto pouze jeden KLič, není cela n cesta
        /// </summary>
        /// <param name="pathItem"></param>
        /// <param name="toStart"></param>
        public void AddPathItemsFrom( PathItem pathItem, bool toStart)
        {
            // With toStart the item goes before all existing ones. Adding A, then B with toStart,
            // gives the order B, A.
            if (toStart)
            {
                pathItemsFrom.Insert(0, pathItem);
            }
            else
            {
                pathItemsFrom.Add(pathItem);
            }
        }

        /// <summary>
        /// Smaže cestu od Počátku
        /// </summary>
        public void ClearPathItemsFrom()
        {
            pathItemsFrom.Clear();
        }

        /// <summary>
        /// Čas konce
        /// </summary>
        public DateTime DateTimeTo
        {
            get { return dateTimeTo; }
            set { dateTimeTo = value; }
        }

        /// <summary>
        /// Cesta do 
        /// </summary>
        public PathItem[] PathItemsTo
        {
            // Returns a copy, like PathItemsFrom. A null value empties the list and then throws.
            get { return pathItemsTo.ToArray(); }
            set { pathItemsTo.Clear(); pathItemsTo.AddRange(value); }
        }

        /// <summary>
        /// Přisá cestu k konci
        /// </summary>
        /// <param name="pathItem"></param>
        /// <param name="toStart"></param>
        public void AddPathItemsTo(PathItem pathItem, bool toStart)
        {
            // Same ordering rule as AddPathItemsFrom: toStart inserts at index 0.
            if (toStart)
            {
                pathItemsTo.Insert(0, pathItem);
            }
            else
            {
                pathItemsTo.Add(pathItem);
            }
        }

        /// <summary>
        /// SMAŽE cestu k Kocnci vztahu
        /// </summary>
        public void ClearPathItemsTo()
        {
            pathItemsTo.Clear();
        }
        #endregion


        // nějaks zobrazit Info
        public string ToStringFrom()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("[ From: ");
            // DateTime.ToString uses the current culture, so this text differs between machines.
            // Path items are joined with no separator, and each one is wrapped in its own
            // parentheses.
            builder.Append("DateTime = ").Append(this.dateTimeFrom.ToString()).Append(", Path = ");
            foreach (var pathItem in pathItemsFrom)
            {
                builder.Append(pathItem.ToString());
            }

            builder.Append(" ]");
            return builder.ToString();
        }

        /// <summary>
        /// V textové formě
        /// </summary>
        /// <returns></returns>
        public string ToStringTo()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("[ To: ");
            // Same layout as ToStringFrom, using the end time and the end path.
            builder.Append("DateTime = ").Append(this.dateTimeTo.ToString()).Append(", Path = ");
            foreach (var pathItem in pathItemsTo)
            {
                builder.Append(pathItem.ToString());
            }

            builder.Append(" ]");
            return builder.ToString();
        }
    }
}
