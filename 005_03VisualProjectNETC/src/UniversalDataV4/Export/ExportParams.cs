/*
 * Holds two export settings, a separator and a column name base, both starting as empty strings.
 */
using System;

using UniversalDataV4.Constants;

namespace UniversalDataV4.Export
{
    public class ExportParams
    {
        // zatim vicemene nepouzito
        //
        public string separator = String.Empty;
        public string columnNameBase = String.Empty;
    }
}
