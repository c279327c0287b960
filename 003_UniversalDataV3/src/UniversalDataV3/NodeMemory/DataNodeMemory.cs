/*
 * Provides an in-memory tree node that wraps one data value and builds child nodes lazily from
 * that value's items. GetChildren fills a cached children list on its first call and gives each
 * child this node as its parent. CountToDown reports zero until that has happened. Items instead
 * walks the wrapped value recursively, counting the value itself plus every descendant down to the
 * values inside each list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UniversalDataV3.Node;
using UniversalDataV3.Values;
using UniversalDataV3.ValuesInfos;

namespace UniversalDataV3.NodeMemory
{
    //-------------------------------------------------------------------------------------
    /// <summary>
    /// Trida uzlu dat v pameti
    /// </summary>
    public class DataNodeMemory : DataNodeBase
    {
        // Konstruktor
        public DataNodeMemory()
        {
        }

        public DataNodeMemory(DataValueExtBase dataValueIn)
        {
            dataValue = dataValueIn;
        }

        // Pocet potomku dat pro dany rodicovsky datovy uzel 
        // Jedna se o pocet uzlu
        public override uint CountToDown()
        {
            // Counts only children already built by GetChildren; before the first GetChildren call
            // it returns 0, even if the value has items.
            if (children == null) return 0;

            return (uint)(children.Count);
        }

        // Vezme vsechny potomky dat pro dany rodicovsky datovy uzel 
        public override DataNodeBase[] GetChildren()
        {
            // The list is built once and cached. Later calls return a new array of the same nodes,
            // so items added to the value afterwards do not appear.
            if (children != null)
            {
                return children.ToArray();
            }

            // Vytvorim seznam
            children = new List<DataNodeBase>();

            // Types from Patient through Items are cast to DataValueInfoHighBase, which throws
            // InvalidCastException if the value is not one. Root, Value and None leave the cached
            // list empty.
            switch (this.Type)
            {
                case EnumType.Patient:
                case EnumType.Visit:
                case EnumType.Measure:
                case EnumType.Device:
                case EnumType.DataSet:
                case EnumType.DataList:
                case EnumType.Items:
                    // Vynutim si prevedeni typu
                    DataValueInfoHighBase dataValueInfoHighBase = (DataValueInfoHighBase)dataValue;

                    DataNodeMemory chilNode = null;
                    foreach (DataValueExtBase dataVE in dataValueInfoHighBase.ItemsAllBase)
                    {
                        chilNode = new DataNodeMemory(dataVE);
                        if (chilNode != null)
                        {
                            chilNode.parent = this;
                            children.Add(chilNode);
                        }
                    }
                    break;
            }

            return children.ToArray();
        }

        // Pocet polozek dat pro dany rodicovsky datovy uzel 
        // Je rekurzivni. Vrati pocet vsech hodnot a podhodnot a jejich podhodnot ....
        public override int Items 
        { 
            get 
            {
                // Value must not be null, since GetItems reads its DataValueType.
                return GetItems(Value);
            } 
        }
        /// <summary>
        /// Each level adds one for itself plus its children's counts, and a list adds its item
        /// count without recursing. For a device with two sets, each holding one list of three
        /// values: 1 + 2 × (1 + (1 + 3)) = 11.
        /// </summary>
        private int GetItems(DataValueExtBase dataExtBase)
        {
            int itemCount = 1;

            // Switches on DataValueType, not on the DataType that the Type property uses. Any
            // other value type, including Items, counts as 1.
            switch (dataExtBase.DataValueType)
            {
                case Constants.ConstantTypes.EnumDataValueType.PatientInfo:
                    foreach (DataValueInfoVisit visitIn in ((DataValueInfoPatient)dataExtBase).ItemsAllBase)
                    {
                        itemCount += GetItems(visitIn);
                    }
                    break;
                case Constants.ConstantTypes.EnumDataValueType.VisitInfo:
                    foreach (DataValueInfoMeasure measureIn in ((DataValueInfoVisit)dataExtBase).ItemsAllBase)
                    {
                        itemCount += GetItems(measureIn);
                    }
                    break;
                case Constants.ConstantTypes.EnumDataValueType.MeasureInfo:
                    foreach (DataValueInfoDevice deviceIn in ((DataValueInfoMeasure)dataExtBase).ItemsAllBase)
                    {
                        itemCount += GetItems(deviceIn);
                    }
                    break;
                case Constants.ConstantTypes.EnumDataValueType.DeviceInfo:
                    foreach (DataValueInfoSet setIn in ((DataValueInfoDevice)dataExtBase).ItemsAllBase)
                    {
                        itemCount += GetItems(setIn);
                    }
                    break;
                case Constants.ConstantTypes.EnumDataValueType.DataSetInfo:
                    foreach (DataValueInfoList listIn in ((DataValueInfoSet)dataExtBase).ItemsAllBase)
                    {
                        itemCount += GetItems(listIn);
                    }
                    break;
                case Constants.ConstantTypes.EnumDataValueType.DataListInfo:
                    itemCount += ((DataValueInfoList)dataExtBase).ItemsAllBase.Length;
                    break;
                case Constants.ConstantTypes.EnumDataValueType.Items:
                    break;
            }

            return itemCount;
        }
    }
}
