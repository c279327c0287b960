/*
 * Lists the data forms a V02 socket exchanges, matching its receive handler kinds.
 */
using System;
namespace EvtaDor.SocketsV02
{
    public enum EnumDataMode
    {
        Binary, BinaryField, Char, String, Object,
    }
}
