/*
 * Builds a node tree in memory from nested data values. Each node's children are created on first
 * request from the wrapped value's ItemsAllBase and then cached. The Items property recursively
 * counts the value and everything beneath it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UniversalDataV4.Node;
using UniversalDataV4.Values;
using UniversalDataV4.Constants;
using EnumDataValueType = UniversalDataV4.Constants.ConstantTypes.EnumDataValueType;

using UniversalDataV4.ValuesInfos;
using UniversalDataV4.DataStore;

namespace UniversalDataV4.NodeMemory
{
    public class DataNodeMemory : DataNodeBase
    {
        public DataNodeMemory() : base()
        {
        }
        /// <summary>
        /// Wraps the given value; parent stays null until another node's GetChildren sets it.
        /// </summary>
        public DataNodeMemory(DataValueExtBase dataValueIn)
            : base()
        {
            dataValue = dataValueIn;
        }
        /// <summary>
        /// Returns 0 until GetChildren has built and cached the children.
        /// </summary>
        public override uint CountToDown()
        {
            if (children == null)
            {
                return 0;
            }
            return (uint)children.Count;
        }
        /// <summary>
        /// The first call builds and caches the children. Later calls return a new array over that
        /// same cache, so items added to the value afterwards do not appear.
        /// </summary>
        public override DataNodeBase[] GetChildren()
        {
            if (children != null)
            {
                return children.ToArray();
            }

            children = new List<DataNodeBase>();
            // Only container levels get children; Root, Value and None nodes get an empty array.
            switch(Type)
            {
                case EnumType.Patient:
                case EnumType.Visit:
                case EnumType.Measure:
                case EnumType.Device:
                case EnumType.DataSet:
                case EnumType.DataList:
                case EnumType.Items:

                    DataNodeMemory dataNode = null;
                    foreach (DataValueExtBase item in ((DataValueInfoHighBase)dataValue).ItemsAllBase)
                    {
                        dataNode = new DataNodeMemory(item);
                        if (dataNode != null)
                        {
                            // Links each child back so a walk can go up the tree.
                            dataNode.parent = this;
                            children.Add(dataNode);
                        }
                    }
                    break;
            }
            return children.ToArray();
        }
        public override int Items { get { return GetItems(Value); } }

        /// <summary>
        /// Counts this value as 1 plus its descendants. It switches on DataValueType (the Inf
        /// kinds), unlike Type, which uses DataType. E.g. a device with two sets, each holding one
        /// list of 3 values: list 1+3=4, set 1+4=5, device 1+5+5=11.
        /// </summary>
        private int GetItems(DataValueExtBase dataExtBase)
        {
            int itemcount = 1;

            switch (dataExtBase.DataValueType)
            {
                case EnumDataValueType.InfPat:
                    foreach (DataValueInfoVisit item in ((DataValueInfoPatient)dataExtBase).ItemsAllBase)
                    {
                        itemcount += GetItems(item);
                    }
                    break;
                case EnumDataValueType.InfVis:
                    foreach (DataValueInfoMeasure item in ((DataValueInfoVisit)dataExtBase).ItemsAllBase)
                    {
                        itemcount += GetItems(item);
                    }
                    break;
                case EnumDataValueType.InfMes:
                    foreach (DataValueInfoDevice item in ((DataValueInfoMeasure)dataExtBase).ItemsAllBase)
                    {
                        itemcount += GetItems(item);
                    }
                    break;
                case EnumDataValueType.InfDev:
                    foreach (DataValueInfoSet item in ((DataValueInfoDevice)dataExtBase).ItemsAllBase)
                    {
                        itemcount += GetItems(item);
                    }
                    break;
                case EnumDataValueType.InfSet:
                    foreach (DataValueInfoList item in ((DataValueInfoSet)dataExtBase).ItemsAllBase)
                    {
                        itemcount += GetItems(item);
                    }
                    break;
                case EnumDataValueType.InfLst:
                    // A list adds its direct value count without recursing further.
                    itemcount += ((DataValueInfoList)dataExtBase).ItemsAllBase.Length;
                    break;
                case EnumDataValueType.Itms:
                    break;
            }
            return itemcount;
        }
    }
}
