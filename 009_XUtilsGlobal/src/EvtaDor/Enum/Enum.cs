/*
 * Parses a member name into enum T through System.Enum.Parse, casting the boxed result to T.
 */
using System;
using System.Windows.Controls;

namespace EvtaDor.Enum
{
    public class Enum02
    {

        // https://stackoverflow.com/questions/11554824/convert-string-to-enum-in-c-sharp
        public static T Parse<T>(string enumStr)
        {

            return (T)System.Enum.Parse(typeof(T), enumStr);

        }

    }
}
