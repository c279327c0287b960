/*
 * XML record of one user's permission, with the ident and state as attributes and a
 * BlockedUserPswds list of Pswd items. A new record is Active and has no blocked passwords.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace FrameworkClasses.Common
{
    /// <summary>
    /// Parametry zadane uzivatelem na Serveru (blokovani uzivatele nebo jeho hesel)
    /// </summary>
    [XmlRoot("UserPermission")]
    public class UserPermission
    {
        [XmlAttribute("UserIdent")]
        public string UserIdent = string.Empty;
        [XmlAttribute("State")]
        public FrameworkConstants.EnumUserPermissionState state = FrameworkConstants.EnumUserPermissionState.Active;
        [XmlArray("BlockedUserPswds")]
        [XmlArrayItem("Pswd")]
        public List<string> blockedUserPswds = new List<string>();
    }
}
