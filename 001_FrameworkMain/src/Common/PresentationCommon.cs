using System.Windows;
using XUtils.DirsAndFiles;
using XUtils.Setup;
using FrameworkConstants;
using System.Collections.Generic;
using System.Xml.Serialization;
using XUtils.GUI;
using XUtils;
using XUtils.Topology;

namespace FrameworkClasses.Common
{
	public class TargetAreaAndLocations
	{
		public string                               area = string.Empty;
		public Dictionary<string, string>           locations = null;
	}
}
