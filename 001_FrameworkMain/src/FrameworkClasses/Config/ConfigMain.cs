namespace FrameworkClasses.Config
{
using System.Collections.Generic;
using System.Windows;
using System.Xml.Serialization;
using FrameworkClasses.Common;
using XUtils;
using XUtils.Classes;
using static FrameworkClasses.Common.FrameworkConstants;
using System.Windows.Controls;

	/// <summary>
	/// Holds the main configuration deserialized from XML: config and app names, text file
	/// references, extra and enabled item lists, server and local setting modes, theme, dialog and
	/// header text, manual name, target area and location, and user credentials. Each scalar falls
	/// back to its initializer when its element is absent.
	/// </summary>
	public class ConfigMain
	{
		[XmlElement("ConfigName")]
		public string								configName = string.Empty;
		/// <summary>
		/// When the XML has no AppName element, the value stays "NoName".
		/// </summary>
		[XmlElement("AppName")]
		public string								appName = "NoName";
		[XmlElement("FrameworkTexts")]
		public string								frameworkTextsFile = string.Empty;
		[XmlElement("ModuleTexts")]
		public string								moduleTextsFile = string.Empty;
		[XmlElement("ModuleItems")]
		public string								moduleItems = string.Empty;
		[XmlArray("OthersTexts")]
		[XmlArrayItem("OtherText", typeof(KeyValuePair))]
		public List<KeyValuePair>					othersTexts = new List<KeyValuePair>();
		[XmlArray("ExItems")]
		[XmlArrayItem("ExItem", typeof(ConfigMainExItem))]
		public List<ConfigMainExItem>				exItems = new List<ConfigMainExItem>();
		[XmlArray("EnItems")]
		[XmlArrayItem("EnItem", typeof(ConfigMainEnItem))]
		public List<ConfigMainEnItem>				enItems = new List<ConfigMainEnItem>();
		[XmlElement("SettingsServer")]
		public EnumCommunWithServer					settingsServer = EnumCommunWithServer.None;
		[XmlElement("SettingLocal")]
		public EnumSettingLocal						settingsLocal = EnumSettingLocal.None;
		[XmlElement("GraphicsTheme")]
		public string								graphicsThemeDirAndFile = string.Empty;
		[XmlElement("DialogTitle")]
		public string								dialogTitle = string.Empty;
		[XmlElement("HeaderText")]
		public string								headerText = string.Empty;
		[XmlElement("ManualName")]
		public string								manualName = string.Empty;
		[XmlElement("TargetArea")]
		public string								targetArea = string.Empty;
		[XmlElement("TargetLocation")]
		public string								targetLocation = string.Empty;
		[XmlElement("UserIdent")]
		public string								userIdent = string.Empty;
		[XmlElement("UserPswd")]
		public string								userPswd = string.Empty;
	}
}
