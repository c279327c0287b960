using System;
using System.Collections.Generic;

using UniversalDataV3.Constants;
using UniversalDataV3.DataStore;
using UniversalDataV3.Values;
using EnumDataValueType = UniversalDataV3.Constants.ConstantTypes.EnumDataValueType;

namespace UniversalDataV3.Node
{
    //-------------------------------------------------------------------------------------
    /// <summary>
    /// Trida uzlu dat
    /// </summary>
    public class DataNodeBase
    {
        /// <summary>
        /// Bit flags, one per tree level, so they can be combined as masks. All (0x01FF) is the
        /// union of the nine levels from Root to Value.
        /// </summary>
        [Flags]
        public enum EnumType : uint
        {
            None = 0x0000,
            Root = 0x0001,
            Patient = 0x0002,
            Visit = 0x0004,
            Measure = 0x0008,
            Device = 0x0010,
            DataSet = 0x0020,
            DataList = 0x0040,
            Items = 0x0080,
            Value = 0x0100,
            All = 0x01FF
        }
        
        /// <summary>
        /// Flags that may be combined.
        /// </summary>
        [Flags]
        public enum EnumAddChildType
        {
            None = 0x00,                     // Pokud neni potomek nalezen
            WithoutNode = 0x01,              // Pridam pomocny datovy uzel jeste pred predanim ridiciho do uzivatelske casti                 
            WithSubItems = 0x02              // Pokud existuji polozky, dej je do novych uzlu
        }

        /// <summary>
        /// Typ datoveho uzlu
        /// </summary>
        public EnumType Type
        {
            get
            {
                // A node without data has type None.
                if (dataValue == null) return EnumType.None;

                switch (dataValue.DataType)
                {
                    case EnumDataValueType.Root:
                        return EnumType.Root;
                    case EnumDataValueType.Patient:
                        return EnumType.Patient;
                    case EnumDataValueType.Visit:
                        return EnumType.Visit;
                    case EnumDataValueType.Measure:
                        return EnumType.Measure;
                    case EnumDataValueType.Device:
                        return EnumType.Device;
                    case EnumDataValueType.DataSet:
                        return EnumType.DataSet;
                    case EnumDataValueType.DataList:
                        return EnumType.DataList;
                    case EnumDataValueType.Items:
                        return EnumType.Items;
                }

                // Every data type not listed above becomes a leaf Value.
                return EnumType.Value;
            }
        }

        /// <summary>
        /// Bazova data hodnoty pro tento uzel
        /// </summary>
        public virtual DataValueExtBase Value
        {
            get { return dataValue; }
            set { dataValue = value; }
        }

        /// <summary>
        /// Vrati pocet potomku a nastavi hodnotu
        /// </summary>
        /// <returns></returns>
        public virtual uint ChildrenCount()
        {
            // Base defaults: no children, and the child methods return null or 0. Node kinds that
            // hold data override them.
            return 0;
        }

        /// <summary>
        /// Pridani dat pro jeden datovy uzel potomka
        /// </summary>
        /// <param name="dataValueChild">Pridany datovy uzel potomka bez navaznosti na uzel</param>
        /// <param name="index">Index polozky</param>
        /// <returns></returns>
        public virtual DataNodeBase AddChild(DataValueExtBase dataValueChild, EnumAddChildType typeIn, ushort index = 0)
        {
            return null;
        }

        /// <summary>
        /// Pridani dat pro jeden datovy uzel potomka
        /// </summary>
        /// <param name="dataValueChild">Pridany datovy uzel potomka bez navaznosti na uzel</param>
        /// <param name="index">Index polozky</param>
        /// <returns></returns>
        public virtual DataNodeBase AddChild(DataValueExtBase dataValueChild, ushort index = 0)
        {
            return null;
        }

        /// <summary>
        /// Vraceni dat pro jeden datovy uzel potomka
        /// </summary>
        /// <param name="number">Poradove cislo potomka</param>
        /// <returns>Vraci null, pokud neni</returns>
        public virtual DataNodeBase GetChild(ushort number)
        {
            return null;
        }

        /// <summary>
        /// Vezme vsechny potomky dat pro dany rodicovsky datovy uzel 
        /// </summary>
        /// <returns>Vraci null, pokud neni</returns>
        public virtual DataNodeBase[] GetChildren()
        {
            return null;
        }

        /// <summary>
        /// Vytvoreni noveho potomka k rodicovskemu datovemu uzlu
        /// </summary>
        /// <param name="typeIn">Typ potomka</param>
        /// <returns></returns>
        public virtual DataNodeBase CreateChild(EnumAddChildType typeIn)
        {
            return null;
        }

        /// <summary>
        /// Odebrani potomka jednoho uzlu
        /// </summary>
        public virtual void RemoveChild(DataNodeBase dataValueChild)
        {
        }

        /// <summary>
        /// Odebrani vsech potomku u daneho uzlu
        /// </summary>
        public virtual void RemoveChildAll()
        {
        }

        /// <summary>
        /// Pocet potomku datoveho uzlu jednou na dalsi uroven 
        /// </summary>
        /// <returns>Jedna se o pocet uzlu</returns>
        public virtual uint CountToDown()
        {
            // The base always reports 0; DataNodeMemory counts only children already built.
            return 0;
        }


        /// <summary>
        /// Vrati rodice
        /// </summary>
        public virtual DataNodeBase Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        /// <summary>
        /// Ulozi data vcetne risicke casti
        /// </summary>
        public virtual void Save()
        {

        }

        /// <summary>
        /// Nahrava data vcetne risicke casti
        /// </summary>
        public virtual void Load()
        {

        }

        /// <summary>
        /// Aktualizuje data vcetne risicke casti
        /// </summary>
        public virtual void Update()
        {

        }

        /// <summary>
        /// Smaze data vcetne risicke casti
        /// </summary>
        public virtual void Delete()
        {

        }

        /// <summary>
        /// Pro trvale zastaveni loadsave operace
        /// </summary>
        public virtual bool Stop
        {
            get
            {
                // The base never stops and ignores the setter. LoadSaveUpdateProgress writes Stop,
                // so a node must override it for cancelling to take effect.
                return false;
            }
            set
            {

            }
        }

        /// <summary>
        /// Pocet polozek pro krok pro zobrazeni udalosti OnEventProgress
        /// </summary>
        public virtual int Step
        {
            get
            {
                // The base ignores the step and always reports 0.
                return 0;
            }
            set
            {

            }
        }

        /// <summary>
        /// Event pro odezvu
        /// </summary>
        public virtual event DelegateEventProgress OnEventProgress
        {
            // The base accessors discard handlers, so a node that does not override this never
            // reports progress. LoadSaveUpdateProgress then ends only when its worker thread
            // stops.
            add
            {

            }
            remove
            {

            }
        }

        /// <summary>
        /// Pocet polozek dat pro dany rodicovsky datovy uzel 
        /// </summary>
        public virtual int Items
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Vrati informace o vlastnist dat
        /// </summary>
        public virtual string Info
        {
            get
            {
                return string.Empty;
            }
        }

        //---------------------------------------------------------------------------------
        // Promenne
        protected DataValueExtBase dataValue = null;
        /// <summary>
        /// Set on children by the node that builds them.
        /// </summary>
        protected DataNodeBase parent = null;

        protected uint childrenCount = UInt32.MaxValue;
        protected uint childrenNumberMax = uint.MaxValue;
        /// <summary>
        /// Null means the children have not been built yet; DataNodeMemory fills it on the first
        /// GetChildren call.
        /// </summary>
        protected List<DataNodeBase> children = null;
    }
}
