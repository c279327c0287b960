/*
 * Defines three XML message types built on SrvUserBaseInfo. The startup and set-code types differ
 * only in their root element name. The task info type adds attributes for task, version, spec,
 * level, score and time.
 */
namespace FrameworkClasses.Main
{
using System.Xml.Serialization;

	[XmlRoot("SrvUserStartUp")]
	public class SrvUserStartUp : SrvUserBaseInfo
	{
	}
	[XmlRoot("SrvUserSetCode")]
	public class SrvUserSetCode : SrvUserBaseInfo
	{
	}
	/// <summary>
	/// The root element name is UserTaskInfo, not the class name.
	/// </summary>
	[XmlRoot("UserTaskInfo")]
	public class SrvUserTaskInfo : SrvUserBaseInfo
	{
		[XmlAttribute("Task")]
		public string								Task
		{
			get; set;
		}
		[XmlAttribute("Ver")]
		public string								Ver
		{
			get; set;
		}
		[XmlAttribute("Spec")]
		public string								Spec
		{
			get; set;
		}
		/// <summary>
		/// Level, Score and Time are non-nullable ints, so they are always written out, as 0 when
		/// not set.
		/// </summary>
		[XmlAttribute("Level")]
		public int									Level
		{
			get; set;
		}
		[XmlAttribute("Score")]
		public int									Score
		{
			get; set;
		}
		[XmlAttribute("Time")]
		public int									Time
		{
			get; set;
		}
	}
}
