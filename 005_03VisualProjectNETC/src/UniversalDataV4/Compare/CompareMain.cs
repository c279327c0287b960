/*
 * Null-guarded entry point that hands the comparison to the first value's own Compare, passing the
 * caller's result list by reference.
 */
using System.Collections.Generic;

using UniversalDataV4.Values;

namespace UniversalDataV4.Compare
{
    public class CompareMain
    {

        #region Members (2) 
        static public void Compare(DataValueExtBase dataValueFirst, DataValueExtBase dataValueSecond, ref List<CompareResult> compareResult)
        {   
            // If either value is null, nothing is compared and the list stays as it was.
            if (dataValueFirst == null || dataValueSecond == null)
            {
                return;
            }

            dataValueFirst.Compare(dataValueSecond, ref compareResult);
        }
        #endregion Members 
    }
}
