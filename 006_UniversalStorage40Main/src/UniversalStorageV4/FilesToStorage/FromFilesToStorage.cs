/*
 * Lists the .xml files in a fixed server directory through a shared HTTP file helper. When the
 * listing is not empty, it loads the first file as text, strips its backslashes, deserializes it
 * as a DataValueInfoDevice and shows it in a data structure viewer. The helper is built once by
 * the static constructor, so Test and ReadFileFromServer use one instance, and the two
 * asynchronous calls are chained through their callbacks.
 */
using System;
using System.Text;
using UniversalDataV4.Node;
using UniversalDataV4.Values;
using UniversalDataV4.ValuesInfos;
using UniversalDataV4.Viewers;
using XUtils.DirsAndFiles;
using EvtaDor.Server;
using XUtils.Xml;

namespace UniversalStorageV4.FilesToStorage
{
  public class FromFilesToStorage
  {
    static HttpServeDirAndFileUtils serverUserDataFiles;

    static FromFilesToStorage()
    {
      var u = new HttpServeDirAndFileUtils(HttpServeDirAndFileUtils.EnumStorageLocation.HttpServerUserFromPc,
        @"http://storage.example/WebUsersData/ServerDirAndFileUtilsV2.php");
      // The password comes from the environment variable named by PassSettingName, with a fixed
      // literal used when that variable is unset.
      u.Pass = Environment.GetEnvironmentVariable(HttpServeDirAndFileUtils.PassSettingName) ?? "PASSWORD_PLACEHOLDER";
      u.EventOnUIDispatcher = true;
      serverUserDataFiles = u;
    }

    public static void Test()
    {
      string[] files = null;
      string path = "CommonTasksAndGames/TestAndDemo/01/01/DataFromUser";
      serverUserDataFiles.GetFiles(path,
        (statusOut, dataOut, tagOut) =>
        {
          files = dataOut;
          // A null or empty listing ends the chain without reading anything, and only element 0 is
          // read otherwise.
          if (dataOut == null || dataOut.Length == 0) return;
          ReadFileFromServer(path, dataOut[0]);

        }, "*.xml");
    }

    static void ReadFileFromServer(string path, string name)
    {
      serverUserDataFiles.FileLoadAsText(path, name,
        (statusOut, dataOut, tagOut) =>
        {
          var b = new StringBuilder(dataOut);
          // Every backslash is removed from the loaded text before it is parsed as XML.
          b.Replace("\\","");
          ViewerDataStructure.Show("Test", new DataValueExtBase[] { XmlSerialization.XmlStringToClass<DataValueInfoDevice>(b.ToString()) });

        });
    }


     

  }
}
