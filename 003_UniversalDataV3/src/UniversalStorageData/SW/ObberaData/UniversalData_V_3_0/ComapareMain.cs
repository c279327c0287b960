using System.Collections.Generic;

using UniversalDataV3.Values;

namespace UniversalDataV3.Compare
{
    public class ComapareMain
    {

        #region Members (2) 
        static public void Compare(DataValueExtBase dataValueFirst, DataValueExtBase dataValueSecond, ref List<CompareResult> compareResult)
        {   
            if (dataValueFirst == null || dataValueSecond == null)
            {
                return;
            }

            dataValueFirst.Compare(dataValueSecond, ref compareResult);
        }
        #endregion Members 
    }
}
