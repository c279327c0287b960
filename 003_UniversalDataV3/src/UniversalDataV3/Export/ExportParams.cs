namespace UniversalDataV3.Export
{
    //-------------------------------------------------------------------------------------
    /// <summary>
    /// Parametry pro export
    /// </summary>
    public class ExportParams
    {
        /// <summary>
        /// Empty until set by the caller; the note after it gives a semicolon as the expected
        /// value.
        /// </summary>
        public string separator = string.Empty;   // Oddelovaci znak ;
        /// <summary>
        /// Empty until set by the caller.
        /// </summary>
        public string columnNameBase = string.Empty;  // Radek nazvu ""
    }
}
