/*
 * XML shape of the per-user server setup: target area and location, user ident and password, and
 * two flags for login and data sending. The attributes fix the element names, and all fields start
 * empty or false.
 */
using System.Xml.Serialization;

namespace FrameworkClasses.Common
{
    /// <summary>
    /// Info o serveru a UserIdent a Password (uzivatelsky setup)
    /// </summary>
    [XmlRoot("SetupServer")]
    public class SetupServer
    {
        [XmlElement("TargetArea")]
        public string targetArea = string.Empty;
        [XmlElement("TargetLocation")]
        public string targetLocation = string.Empty;
        [XmlElement("UserIdent")]
        public string userIdent = string.Empty;
        [XmlElement("UserPswd")]
        public string userPswd = string.Empty;
        [XmlElement("UserLoggedYes")]
        public bool userLoggedYes = false;
        [XmlElement("UserDataSend")]
        public bool userDataSend = false;
    }
}
