/*
 * Wraps an enum value for XML: Value is written as the "Value" attribute. The Items list of value
 * and label pairs is excluded from serialization and is fetched from EnumGlobal on every get.
 */
using System;
using System.Windows.Controls;
using System.Xml.Serialization;
using XUtils.Controls;
using XUtils.Delegates;
using XUtils.Enums;

namespace EvtaDor.Enum
{
    public class EnumTest<T>
    {

        #region Variables

        [XmlIgnore] public System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<T, string>> Items { get { return EnumGlobal.GetItems<T>(); } }

        [XmlAttribute("Value")]
        public T Value { get; set; }

        #endregion Variables
    }


}
