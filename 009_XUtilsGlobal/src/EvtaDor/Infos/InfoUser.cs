/*
 * Holds one user's target, identity and password together with login results. Only the four string
 * properties go to XML; type, validity time, groups and error are runtime state.
 */
using System;
using System.Xml.Serialization;
using XUtils.Controls;
using XUtils.Delegates;
using XUtils.Enums;
using static EvtaDor.Security.UserIdentAndPsw;

namespace EvtaDor.Infos
{
    public class InfoUser
    {

        #region Variables

        public string TargetArea        { get; set; }
        public string TargetLocation    { get; set; }
        public string Ident             { get; set; }
        public string Psw               { get; set; }
        [XmlIgnore] public EnumUserType UserType { get; set; }
        [XmlIgnore] public DateTime? TimeValid { get; set; }
        [XmlIgnore] public EnumAddGroups ExtraGroups { get; set; }
        [XmlIgnore] public EnumAddGroups ExpermGroups { get; set; }
        [XmlIgnore] public EnumUserErr UserError { get; set; }

        #endregion Variables

        /// <summary>
        /// Clears the password and every runtime result but keeps TargetArea, TargetLocation and
        /// Ident unchanged.
        /// </summary>
        public void Reset()
        {

            Psw = string.Empty;
            UserType = EnumUserType.None;
            TimeValid = null;
            ExpermGroups = ExtraGroups = EnumAddGroups.None;
            UserError = EnumUserErr.None;

        }


    }
}
