/*
 * Defines the base tree node that wraps one DataValueExtBase and reports its level in the data
 * hierarchy through Type. Children, persistence (Save, Load, Update, Delete), stop and step
 * control and progress events are virtual hooks whose defaults do nothing or return null or 0.
 * DataNodeMemory overrides the child and item count members. LoadSaveUpdateProgress drives Step,
 * Stop, OnEventProgress and Load/Save/Update from a background thread.
 */
using System;
using System.Collections.Generic;

using UniversalDataV4.Constants;
using UniversalDataV4.Values;
using EnumDataValueType = UniversalDataV4.Constants.ConstantTypes.EnumDataValueType;

using UniversalDataV4.ValuesInfos;
using UniversalDataV4.DataStore;

namespace UniversalDataV4.Node
{
    public class DataNodeBase
    {
        /// <summary>
        /// Flag values can be combined with bitwise OR, e.g. WithoutNode | WithSubItems is 0x0003.
        /// </summary>
        [Flags]
        public enum EnumAddChildType
        {
            None            = 0x0000,
            WithoutNode     = 0x0001,
            WithSubItems    = 0x0002,
            LogicalOnly     = 0x0004
        }
        /// <summary>
        /// One bit per hierarchy level; All is 0x1FF, the OR of Root through Value (0x1 to 0x100),
        /// so it leaves out DataMain and the later flags.
        /// </summary>
        [Flags]
        public enum EnumType : uint
        {
            None        = 0x0000,
            Root        = 0x0001,
            Patient     = 0x0002,
            Visit       = 0x0004,
            Measure     = 0x0008,
            Device      = 0x0010,
            DataSet     = 0x0020,
            DataList    = 0x0040,
            Items       = 0x0080,
            Value       = 0x0100,
            All         = 0x1FF,
            DataMain    = 0x0200,
            Profile     = 0x0400,
            XmlHeader   = 0x0800,
            H1          = 0x1000,
            H2          = 0x2000
        }  
        /// <summary>
        /// Maps the wrapped value's DataType: the listed Hig and Itms kinds map one to one, a
        /// missing value gives None, and every other kind, including Root's siblings not listed,
        /// becomes Value.
        /// </summary>
        public EnumType Type
        {
            get
            {
                if (dataValue == null)
                {
                    return EnumType.None;
                }
                // e.g. a value whose DataType is HigSet reports DataSet; one with an unlisted type
                // reports Value.
                switch(dataValue.DataType)
                {
                    case EnumDataValueType.Root:
                        return EnumType.Root;
                    case EnumDataValueType.HigPat:
                        return EnumType.Patient;
                    case EnumDataValueType.HigVis:
                        return EnumType.Visit;
                    case EnumDataValueType.HigMes:
                        return EnumType.Measure;
                    case EnumDataValueType.HigDev:
                        return EnumType.Device;
                    case EnumDataValueType.HigSet:
                        return EnumType.DataSet;
                    case EnumDataValueType.HigLst:
                        return EnumType.DataList;
                    case EnumDataValueType.Itms:
                        return EnumType.Items;
                    default:
                        return EnumType.Value;
                }
            }
        }

        protected DataValueExtBase dataValue;
        public  virtual DataValueExtBase Value
        {
            get
            {
                return dataValue;
            }
            set
            {
                dataValue = value;
            }
        }


        // Rodic
        protected DataNodeBase parent;

        // Vratit rodice
        // 
        public virtual DataNodeBase Parent
        {
            get
            {
                return parent;
            }
            set
            {
                parent = value;
            }
        }

        #region -- Children --

        // Pole pro deti
        //

        protected uint childrenCount = 0xFFFFFFFF;
        protected uint childrenNumberMax = 0xFFFFFFFF;
        /// <summary>
        /// Left null here; DataNodeMemory takes null to mean the children have not been built yet.
        /// </summary>
        protected List<DataNodeBase> children;

        // Urci pocet potomku
        //
        public virtual uint ChildrenCount()
        {
            return 0;
        }

        // Pridat potomky
        //
        public virtual DataNodeBase AddChild(DataValueExtBase dataValueChild, EnumAddChildType typeIn, ushort index = 0)
        {
            return null;
        }
        public virtual DataNodeBase AddChild(DataValueExtBase dataValueChild, ushort index = 0)
        {
            return null;
        }

        // Vratiz zaznam potomka
        //
        public virtual DataNodeBase GetChild(ushort number)
        {
            return null;
        }

        // Vrati potomky
        //
        public virtual DataNodeBase[] GetChildren()
        {
            return null;
        }

        // Vytvori potomka
        //
        public virtual DataNodeBase CreateChild(EnumAddChildType typeIn = EnumAddChildType.None)
        {
            return null;
        }

        // Odstraneni potomka
        //
        public virtual void RemoveChild(DataNodeBase dataValueChild)
        {
        }
        public virtual void RemoveChildAll()
        {
        }

        // Urci pocet potomku
        //
        public virtual uint CountToDown()
        {
            return 0;
        }

        #endregion

        #region -- File and Database Save, Load, Update, Delete

        // Ulozit
        //
        public virtual void Save()
        {            
        }
        public virtual void Load()
        {
        }

        public virtual void Update()
        {
        }

        // Smazat z databaze
        //
        public virtual void Delete()
        {
        }

        #endregion

        #region -- Events

        /// <summary>
        /// The base ignores writes and always reads false; the progress dialog sets it to true to
        /// ask a running Load, Save or Update to stop.
        /// </summary>
        public virtual bool Stop
        {
            set
            {
            }
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Reporting interval written by LoadSaveUpdateProgress, total items / 100 but at least 1;
        /// the base discards it and reads 0.
        /// </summary>
        public virtual int Step
        {
            set
            {
            }
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// The base accessors discard handlers, so a plain DataNodeBase never raises progress and
        /// the dialog waits until the worker thread ends.
        /// </summary>
        public virtual event DelegateEventProgress OnEventProgress
        {
            add
            {
            }
            remove
            {
            }
        }

        #endregion

        #region -- Extensions

        /// <summary>
        /// Item count used as a progress total; DataNodeMemory counts the subtree, the base returns
        /// 0.
        /// </summary>
        public virtual int Items { get { return 0; } }
        public virtual string Info { get { return String.Empty; } }

        #endregion
    }
}
