/*
 * Exception type with an extra settable Desc string, separate from the base Message.
 */
using System;

namespace UniversalDataV4.Compare
{
    public class ExceptionCompare : Exception
    {
        #region members (1) 

        public string Desc { get; set; }

        #endregion members 
    }
}
