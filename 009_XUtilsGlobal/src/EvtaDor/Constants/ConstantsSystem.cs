/*
 * Holds a nested enum of operating system kinds, with None as the zero default.
 */
using System.Windows.Controls;
using XUtils.Enums;

namespace EvtaDor.Constants
{
    public class ConstantsSystem
    {

        public enum EnumTypeOS
        {
            None,
            Windows,
            Android,
            iOS,
        }



    }
}
