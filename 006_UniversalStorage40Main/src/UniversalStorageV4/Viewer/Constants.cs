/*
 * Holds the shared viewer date format. The backslashes make '/' and ':' literal, so the culture's
 * own separators never appear.
 */
using GraphSimple = EvtaDor.Graph.VersionV2.GraphSimpleItem;

namespace UniversalStorageV4.Viewer
{
    public class Constants
    {
        public static string DateFormat = @"yyyy\/MM\/dd HH\:mm\:ss";      //yyyy/MM/dd HH:mm:ss
    }
}
