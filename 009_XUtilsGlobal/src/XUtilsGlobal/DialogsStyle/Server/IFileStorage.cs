using System.Threading.Tasks;

namespace EvtaDor.Server
{
    public interface IFileStorage
    {

        Task<string> ActionSpecial(HttpServeDirAndFileUtils.EnumServerAction action);

        Task<int> StoreFileAsText(string path, string name, string data,
            bool apend = false, HttpServeDirAndFileUtils.EnumOtherParams paramsOthers = HttpServeDirAndFileUtils.EnumOtherParams.None);

    }
}
