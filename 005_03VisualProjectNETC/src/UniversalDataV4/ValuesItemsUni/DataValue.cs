/*
 * Factory that turns a class name string into a new uni items container or a single uni item. Two
 * static tables map each known name to its type. An unknown name returns null, and a failed
 * construction shows a dialog with the exception text and then also returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniversalDataV4.Exceptions;

namespace UniversalDataV4.ValuesItemsUni
{
    public class DataValueUni
    {
        /// <summary>
        /// Keys equal the types' own names, the same strings the containers store via
        /// typeof(...).Name, so a container's ItemsClassName maps back to its type here.
        /// </summary>
        private static Dictionary<string, Type> classNameToItems = new Dictionary<string, Type>()
        {
            { "DataValueItemsNumberDefaultDoubles", typeof(DataValueItemsNumberDefaultDoubles)},
            { "DataValueItemsNumberIMU9Double", typeof(DataValueItemsNumberIMU9Double) }
        };
        private static Dictionary<string, Type> classNameToItem = new Dictionary<string, Type>()
        {
            { "ItemDefaultDoubles", typeof(ItemDefaultDoubles)},
            { "ItemIMU9Double", typeof(ItemIMU9Double) }
        };

        public static DataValueItemsUniBase GetInstanceItemsUni(string itemsClassName, string userIdent, int valueCount = 0)
        {
            if (!classNameToItems.ContainsKey(itemsClassName))
                return null;

            try
            {
                // Names containing "Default" belong to variable-size types whose constructor takes
                // the size. For example, "DataValueItemsNumberDefaultDoubles" with valueCount 6
                // calls the int constructor with 6, while "DataValueItemsNumberIMU9Double" uses
                // the parameterless one. If valueCount is left at 0, the default type is built
                // with size 0.
                if(itemsClassName.Contains("Default"))
                    return (DataValueItemsUniBase)Activator.CreateInstance(classNameToItems[itemsClassName], new object[] { valueCount});
                else
                    return (DataValueItemsUniBase)Activator.CreateInstance(classNameToItems[itemsClassName]);
            }
            catch (Exception e)
            {
                DataExceptions.MessageDialog("Create instance of': " + itemsClassName + "\n\n" + e.ToString(), "!!! DataValueUni - GetInstanceItemsUni !!!");
            }
            return null;
        }
        public static ItemUniBase GetInstanceItemUni(string itemClassName, string userIdent, int valueCount = 0)
        {
            if (!classNameToItem.ContainsKey(itemClassName))
                return null;

            try
            {
                // Same rule as above: ItemDefaultDoubles(valueCount) allocates that many doubles,
                // while ItemIMU9Double always has nine.
                if (itemClassName.Contains("Default"))
                    return (ItemUniBase)Activator.CreateInstance(classNameToItem[itemClassName], new object[] { valueCount });
                else
                    return (ItemUniBase)Activator.CreateInstance(classNameToItem[itemClassName]);
            }
            catch (Exception e)
            {
                DataExceptions.MessageDialog("Create instance of': " + itemClassName + "\n\n" + e.ToString(), "!!! DataValueUni - GetInstanceItemUni !!!");
            }
            return null;
        }
    }
}
