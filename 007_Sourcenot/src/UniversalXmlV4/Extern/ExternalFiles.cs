/*
 * Both import and export return true without reading or changing their arguments, so callers
 * always see success and the ref parameters come back unchanged.
 */
using UniversalDataV4.Node;

namespace UniversalXmlV4.Extern
{
    public class ExternalFiles
    {
        public bool ImportWithProgress(string text, ref string directory, ref DataNodeBase dataNodeBase)
        {
            return true;
        }

        public bool ExportWithProgress(string headerText, DataNodeBase dataNodeBase, ref string directory, string name)
        {
            return true;
        }
    }

}
