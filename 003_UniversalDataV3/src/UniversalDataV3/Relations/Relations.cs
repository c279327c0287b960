using System.Windows.Media.Animation;



using System.Runtime.CompilerServices;
using System.Collections.Generic;

using UniversalDataV3.Constants;
using UniversalDataV3.Convert;

namespace UniversalDataV3.Relations
{
    /// <summary>
    /// celá kolekce vztahů
    /// </summary>
    /// <remarks>Tato instance se přidává k položce ze které vznikají další položky, které jsou ve vztahu a pomocí objektu typu Relation se spojují s objekty z seznamem vztahů,</remarks>
    public class Relations
    {
         List<Relation> relations = new  List<Relation>();

         /// <summary>
         /// Every change to the collection sets this to true. Only the Change setter clears it
         /// again.
         /// </summary>
         bool change = false;

        public  Relations()   
             
 
        {
            
        }

        /// <summary>
        /// Zda je v sobě nějaké hodnoty
        /// </summary>
        public bool IsRelations { 
            get{
                // True when at least one relation is held.
                if ( relations.Count > 0) {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Všechny vztahy
        /// </summary>
        public Relation[] All {
            get { return relations.ToArray(); }
            // The getter returns a copy. The setter replaces every relation and marks the
            // collection as changed. A null value empties the list first and then throws.
            set { relations.Clear(); relations.AddRange(value); change = true; }
        }

        /// <summary>
        /// Přidá nový vztah
        /// </summary>
        /// <param name="name">jméno nového vztahu</param>
        /// <returns>nový objekt vztahu</returns>
        public Relation Add(string name)
        {
            Relation relation = new Relation(name);
            relations.Add(relation);
            change = true;
            return relation;
        }

         /// <summary>
        /// Přidá existující vztah - ! Pozor až na dění objekt vztah vloží do kolekce a pak ho z kolekce stáhme, tak se propoujíjsou neplatné !!!!!!!
        /// </summary>
         /// <param name="relation">obejkt vztahu typu Relation</param>
        public Relation  Add( Relation relation)
         {
             // Duplicates are not checked. The same instance can be added twice, and Remove then
             // takes out only the first occurrence.
             relations.Add( relation);
                change = true;
            return relation;
         }

         /// <summary>
        /// Odstraní zadaný vztah 
         /// </summary>
         /// <param name="relation"></param>
         public void Remove( Relation relation)
         {
             // List.Remove returns false for a relation that is not present. Change is set to true
             // even then.
             try
             {
                 relations.Remove(relation);
             }
             catch {}
             change = true;
         }

         public bool Change { get { return change; } set {change=value;}}
    }
}
