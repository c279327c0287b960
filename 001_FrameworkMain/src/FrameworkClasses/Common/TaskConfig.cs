/*
 * Maps a module task file with root ModuleConfig to objects: a Sections list of Section elements,
 * each with Name and Ident attributes and a Groups list.
 */
namespace FrameworkClasses.Common
{
using System.Collections.Generic;
using System.Xml.Serialization;
using XUtils.DirsAndFiles;
using XUtils;

	[XmlRoot("ModuleConfig")]
	public class FrmModuleTasksConfig
	{
		[XmlArray("Sections")]
		[XmlArrayItem("Section", typeof(FrmSection))]
		public List<FrmSection>						sections { get; set; }
	}
	public class FrmSection
	{
		[XmlAttribute]
		public string               				Name { get; set; }
		[XmlAttribute("Ident")]
		public string               				Ident = string.Empty;
		[XmlArray("Groups")]
		[XmlArrayItem("Group", typeof(FrmGroup))]
		public List<FrmGroup>						groups { get; set; }
	}
}
