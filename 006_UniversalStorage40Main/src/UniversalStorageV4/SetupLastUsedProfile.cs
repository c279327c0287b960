/*
 * Remembers the last used profile name and whether to ask for a name, with asking switched on by
 * default.
 */
using System.Xml.Serialization;

namespace UniversalStorageV4
{
    public class SetupLastUsedProfile
    {
        [XmlElement("AskForNameOfProfile")]
        public bool askForNameOfProfile = true;
        [XmlElement("LastUsedNameOfProfile")]
        public string lastUsedNameOfProfile = string.Empty;
    }
}
