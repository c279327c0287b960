/*
 * Smaller file storage contract reusing the FileStorage enums, where storing text returns an int
 * result.
 */
using System.Threading.Tasks;

namespace EvtaDor.Server
{
    public interface IFileStorage
    {

        Task<string> ActionSpecial(EvtaDor.FileStorage.EnumServerAction action);

        Task<int> StoreFileAsText(string path, string name, string data,
            bool apend = false, EvtaDor.FileStorage.EnumOtherParams paramsOthers = EvtaDor.FileStorage.EnumOtherParams.None);

    }
}
