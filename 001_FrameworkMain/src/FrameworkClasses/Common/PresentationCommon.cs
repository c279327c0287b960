/*
 * Pairs a target area name with a string-to-string dictionary of its locations, which starts null.
 */
using System.Windows;
using XUtils.DirsAndFiles;
using XUtils.Setup;
using System.Collections.Generic;
using System.Xml.Serialization;
using XUtils;

namespace FrameworkClasses.Common
{
	public class TargetAreaAndLocations
	{
		public string                               area = string.Empty;
		public Dictionary<string, string>           locations = null;
	}
}
