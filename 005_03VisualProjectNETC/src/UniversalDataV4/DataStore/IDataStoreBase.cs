/*
 * Declares a contract for storing DataValueExtBase values under a directory: saving, updating and
 * loading them singly or as arrays, addressed by file name or by ushort number, and writing them
 * out as XML. Progress members and an event sit alongside these operations.
 */
using UniversalDataV4.Values;

using System.Collections.Generic;

namespace UniversalDataV4.DataStore
{
    /// <summary>
    /// Handler signature for OnEventProgress, which passes a single int to subscribers.
    /// </summary>
    public delegate void DelegateEventProgress(int item);

    public interface IDataStoreBase
    {
        event DelegateEventProgress OnEventProgress;

        int StepItems { get; set;}
        int Item { get;set;}
        bool StopRequest { get; set;}

        int Items(string path);

        void Save(string directory, DataValueExtBase dataValueBase);

        void Save(string directory, DataValueExtBase dataValueBase, ushort number);

        void Save(string directory, DataValueExtBase[] dataValueBases);

        void Update(string directory, string fileName, DataValueExtBase dataValueBase);

        void Update(string directory, DataValueExtBase[] dataValueBases);

        /// <summary>
        /// The Load overloads differ only in how the entry is chosen: by directory alone, by file
        /// name, or by number.
        /// </summary>
        DataValueExtBase Load(string directory, bool all);

        DataValueExtBase Load(string directory, string fileName, bool all);

        DataValueExtBase Load(string directory, ushort number, bool all);

        List<DataValueExtBase> LoadMany(string directory, bool all);

        void ValuesToXml(string directory, string subDir, DataValueExtBase[] dataValueExtBases);

        string ValueToXml(string directory, ushort item, DataValueExtBase dataValueBase, bool onlyThis);

    }
}
