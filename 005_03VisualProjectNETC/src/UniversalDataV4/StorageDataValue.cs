/*
 * Pairs a data value with the node it is stored in; StorageDataValueInfo keeps one such pair for
 * its value and one for each parent node.
 */
using UniversalDataV4.Node;
using UniversalDataV4.Values;

namespace UniversalDataV4
{
    /// <summary>Data value together with its storage node</summary>
    public class StorageDataValue
    {
        public DataValueExtBase dataValue;
        public DataNodeBase dataNode;

        public StorageDataValue(DataValueExtBase dataValue, DataNodeBase dataNode)
        {
            this.dataValue = dataValue;
            this.dataNode = dataNode;
        }
    }
}
