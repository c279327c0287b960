/*
 * Holds an application's descriptive and security settings as nested groups of string and flag
 * values, and exposes the Base group as a list of labelled display entries. Items and ValueChanged
 * both go through Refresh, which creates the shared InfoItems on first use and then rebuilds its
 * entries from the current Base values, so the list reflects edits made since the last read. From
 * merges another instance into this one group by group, copying only strings that are not blank
 * and flags that are not zero. AddTypeInfo is marked XmlIgnore and is the only value Reset clears.
 */
namespace EvtaDor.Infos
{
    using System.Xml.Serialization;

    public class InfoApp
    {
        /// <summary>
        /// Refresh lists all seven of these values, and UserIdentAndPsw.GetCheckSum hashes
        /// ProjName, AppNameShort, AppIdent, System and Language, so changing any of those five
        /// changes every password checksum.
        /// </summary>
        public class InfoAppBase
        {
            public string ProjName
            {
                get;
                set;
            }

            public string AppNameFull
            {
                get;
                set;
            }

            public string AppNameShort
            {
                get;
                set;
            }

            public string AppIdent
            {
                get;
                set;
            }

            public string ProgVer
            {
                get;
                set;
            }
 
            public string System
            {
                get;
                set;
            }

            public string Language
            {
                get;
                set;
            }
        }

        /// <summary>
        /// TargetArea and TargetLocation each hold a '|'-separated list that the activation control
        /// splits into combo box choices.
        /// </summary>
        public class InfoAppExt
        {

            public string ProgName
            {
                get;
                set;
            }

            public string TargetArea
            {
                get;
                set;
            }

            public string TargetLocation
            {
                get;
                set;
            }
        }

        public class InfoAppDesc
        {
            public string Full
            {
                get;
                set;
            }

            public string Short
            {
                get;
                set;
            }

            public string Info
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Through From, Flags is overwritten only when the source value is non-zero, so a merge
        /// can never reset an existing flag set to zero.
        /// </summary>
        public class InfoAppActivation
        {
            public string SignKey
            {
                get;
                set;
            }

            public string ServerAddress
            {
                get;
                set;
            }

            public string ServerPsw
            {
                get;
                set;
            }

            public Security.AppActConstants.EnumAppActFlags Flags
            {
                get;
                set;
            }
        }

        public class InfoAppValidation
        {
            public string SignKey
            {
                get;
                set;
            }

            public string ServerAddress
            {
                get;
                set;
            }

            public string ServerPsw
            {
                get;
                set;
            }

            public Security.AppValidConstants.EnumAppValidFlags Flags
            {
                get;
                set;
            }
        }

        public class InfoUserValidation
        {
            public string SignKey
            {
                get;
                set;
            }

            public string ServerAddress
            {
                get;
                set;
            }

            public string ServerPsw
            {
                get;
                set;
            }

            public Security.UserValidConstants.EnumUserValidFlags Flags
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Created lazily by Refresh and then reused, so subscribers to its PropertyChanged event
        /// keep receiving notifications across rebuilds.
        /// </summary>
        private InfoItems<string, string> items;

        /// <summary>
        /// Every group is a public field created here, so each exists on a new instance;
        /// XmlSerializer writes public fields as well as properties.
        /// </summary>
        public InfoAppBase Base = new InfoAppBase();

        public InfoAppExt Ext = new InfoAppExt();

        public InfoAppDesc Desc = new InfoAppDesc();

        public InfoAppActivation AppActivation = new InfoAppActivation();

        public InfoAppValidation AppValidation = new InfoAppValidation();

        public InfoUserValidation UserValidation = new InfoUserValidation();

        /// <summary>
        /// Excluded from XML serialisation, so a deserialised instance starts with the empty
        /// initial value; the activation panel shows a placeholder when it is blank.
        /// </summary>
        [XmlIgnore]
        public string AddTypeInfo
        {
            get;
            set;
        } = string.Empty;

        /// <summary>
        /// Clears only AddTypeInfo; every grouped setting keeps its value.
        /// </summary>
        public void Reset()
        {
            this.AddTypeInfo = string.Empty;
        }

        /// <summary>
        /// Rebuilds the entries before raising the event, so listeners that read the list in
        /// response see current values.
        /// </summary>
        public void ValueChanged()
        {
            Refresh();
            items.OnPropertyChanged();
        }

        /// <summary>
        /// Each read rebuilds the entries, so once created the returned object stays the same
        /// instance while its contents track the current Base values.
        /// </summary>
        public IInfoItems Items
        {
            get
            {
                Refresh();
                return items;
            }
        }

        /// <summary>
        /// On first call creates the container with the Lines, Center and Colon display style;
        /// later calls only rebuild its entries.
        /// </summary>
        private void Refresh()
        {
            if (items == null)
            {
                items = new InfoItems<string, string>();
                items.ShowType = InfoItemsConst.EnumShowType.Lines | InfoItemsConst.EnumShowType.Center | InfoItemsConst.EnumShowType.Colon;
            }

            // Clear must run first because Dictionary.Add throws on a duplicate key; a null Base
            // value is stored as a null entry, which NextInfoItem reports as InValid.
            items.Items.Clear();
            items.Items.Add("Projekt",      Base.ProjName);
            items.Items.Add("Plný název",   Base.AppNameFull);
            items.Items.Add("Stručný název",Base.AppNameShort);
            items.Items.Add("Ident aplikace",Base.AppIdent);
            items.Items.Add("Verze",        Base.ProgVer);
            items.Items.Add("OS System",    Base.System);
            items.Items.Add("Jazyk",        Base.Language);
        }

        /// <summary>
        /// Merges infoApp into this instance field by field, leaving a target value untouched
        /// wherever the source is null, empty or whitespace; for example a source whose only set
        /// value is ProgVer changes nothing but ProgVer. infoApp must not be null, and listeners
        /// are not notified here; ValueChanged does that.
        /// </summary>
        public void From(InfoApp infoApp)
        {
            #region Base

            // Base
            if (!string.IsNullOrWhiteSpace(infoApp.Base.ProjName))
            {
                this.Base.ProjName = infoApp.Base.ProjName;
            }

            if (!string.IsNullOrWhiteSpace(infoApp.Base.AppNameFull))
            {
                this.Base.AppNameFull = infoApp.Base.AppNameFull;
            }

            if (!string.IsNullOrWhiteSpace(infoApp.Base.AppNameShort))
            {
                this.Base.AppNameShort = infoApp.Base.AppNameShort;
            }

            if (!string.IsNullOrWhiteSpace(infoApp.Base.AppIdent))
            {
                this.Base.AppIdent = infoApp.Base.AppIdent;
            }

            if (!string.IsNullOrWhiteSpace(infoApp.Base.ProgVer))
            {
                this.Base.ProgVer = infoApp.Base.ProgVer;
            }

            if (!string.IsNullOrWhiteSpace(infoApp.Base.System))
            {
                this.Base.System = infoApp.Base.System;
            }

            if (!string.IsNullOrWhiteSpace(infoApp.Base.Language))
            {
                this.Base.Language = infoApp.Base.Language;
            }

            #endregion Base

            #region Ext

            // Ext
            if (!string.IsNullOrWhiteSpace(infoApp.Ext.ProgName))
            {
                this.Ext.ProgName = infoApp.Ext.ProgName;
            }

            if (!string.IsNullOrWhiteSpace(infoApp.Ext.TargetArea))
            {
                this.Ext.TargetArea = infoApp.Ext.TargetArea;
            }

            if (!string.IsNullOrWhiteSpace(infoApp.Ext.TargetLocation))
            {
                this.Ext.TargetLocation = infoApp.Ext.TargetLocation;
            }

            #endregion Ext

            #region Desc

            // Desc
            if (!string.IsNullOrWhiteSpace(infoApp.Desc.Full))
            {
                this.Desc.Full = infoApp.Desc.Full;
            }

            if (!string.IsNullOrWhiteSpace(infoApp.Desc.Short))
            {
                this.Desc.Short = infoApp.Desc.Short;
            }

            if (!string.IsNullOrWhiteSpace(infoApp.Desc.Info))
            {
                this.Desc.Info = infoApp.Desc.Info;
            }

            #endregion Desc

            #region AppActivation

            // AppActivation
            if (!string.IsNullOrWhiteSpace(infoApp.AppActivation.SignKey))
            {
                this.AppActivation.SignKey = infoApp.AppActivation.SignKey;
            }

            if (!string.IsNullOrWhiteSpace(infoApp.AppActivation.ServerAddress))
            {
                this.AppActivation.ServerAddress = infoApp.AppActivation.ServerAddress;
            }

            if (!string.IsNullOrWhiteSpace(infoApp.AppActivation.ServerPsw))
            {
                this.AppActivation.ServerPsw = infoApp.AppActivation.ServerPsw;
            }

            // Zero serves as the "not set" marker for flags, matching the blank-string test used
            // for text values.
            if (infoApp.AppActivation.Flags != 0)
            {
                this.AppActivation.Flags = infoApp.AppActivation.Flags;
            }

            #endregion AppActivation

            #region AppValidation

            // AppValidation
            if (!string.IsNullOrWhiteSpace(infoApp.AppValidation.SignKey))
            {
                this.AppValidation.SignKey = infoApp.AppValidation.SignKey;
            }

            if (!string.IsNullOrWhiteSpace(infoApp.AppValidation.ServerAddress))
            {
                this.AppValidation.ServerAddress = infoApp.AppValidation.ServerAddress;
            }

            if (!string.IsNullOrWhiteSpace(infoApp.AppValidation.ServerPsw))
            {
                this.AppValidation.ServerPsw = infoApp.AppValidation.ServerPsw;
            }

            if (infoApp.AppValidation.Flags != 0)
            {
                this.AppValidation.Flags = infoApp.AppValidation.Flags;
            }

            #endregion AppValidation

            #region UserValidation

            // UserValidation
            if (!string.IsNullOrWhiteSpace(infoApp.UserValidation.SignKey))
            {
                this.UserValidation.SignKey = infoApp.UserValidation.SignKey;
            }

            if (!string.IsNullOrWhiteSpace(infoApp.UserValidation.ServerAddress))
            {
                this.UserValidation.ServerAddress = infoApp.UserValidation.ServerAddress;
            }

            if (!string.IsNullOrWhiteSpace(infoApp.UserValidation.ServerPsw))
            {
                this.UserValidation.ServerPsw = infoApp.UserValidation.ServerPsw;
            }

            if (infoApp.UserValidation.Flags != 0)
            {
                this.UserValidation.Flags = infoApp.UserValidation.Flags;
            }

            #endregion UserValidation
        }


    }
}
