/*
 * XML-serialized task setup; adaptation is on by default at level 5.
 */
using System.Xml.Serialization;

namespace FrameworkClasses.TaskBase {
    public class TaskSetupBase {

        [XmlElement("AdaptationYes")]
        public bool adaptationYes = true;

        [XmlElement("AdaptationLevel")]
        public int adaptationLevel = 5;
    }
}
