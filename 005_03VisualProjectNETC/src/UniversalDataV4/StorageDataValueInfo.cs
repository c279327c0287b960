using System.Collections.Generic;
using UniversalDataV4.Node;
using UniversalDataV4.Values;

namespace UniversalDataV4
{
    /// <summary>Selected data value with the path of its parent nodes (parent first, root last)</summary>
    public class StorageDataValueInfo
    {
        public StorageDataValue value;
        public List<StorageDataValue> path = new List<StorageDataValue>();

        public StorageDataValueInfo(DataValueExtBase dataValue, DataNodeBase dataNode)
        {
            value = new StorageDataValue(dataValue, dataNode);
        }

        public StorageDataValueInfo(StorageDataValue storageDataValue)
        {
            value = storageDataValue;
        }

        public void AddPath(StorageDataValue storageDataValue)
        {
            path.Add(storageDataValue);
        }

        /// <summary>parent node of the type, null when the path has none</summary>
        public StorageDataValue GetPathNodeType(DataNodeBase.EnumType type)
        {
            return path.Find(item => item.dataNode != null && item.dataNode.Type == type);
        }

        /// <summary>load the node and take its value</summary>
        public void Load()
        {
            value.dataNode.Load();
            value.dataValue = value.dataNode.Value;
        }
    }
}
