/*
 * Plain data holder with two settable string properties, both null until assigned.
 */
namespace UniversalDataV4.Compare
{
    public class CompareResult
    {

        #region Members (2) 

        public string NameClass { get; set; }
        public string NameValue { get; set; }
        #endregion Members 
    }
}
