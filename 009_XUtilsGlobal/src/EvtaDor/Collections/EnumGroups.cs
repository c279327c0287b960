/*
 * Bit flags over uint: each group is its own bit, so groups combine with bitwise OR, and All is
 * 15.
 */
using System.Windows.Controls;

namespace EvtaDor.Collections
{
    public enum EnumGroups : uint
    {
        None = 0,
        First = 1,
        Second = 1 << 1,        // 2
        Third = 1 << 2,         // 4
        Fourth = 1 << 3,        // 8
        All = First | Second | Third | Fourth,     // 15
    }
}
