using System.IO;
using FrameworkClasses.Common;
using Xunit;

namespace Tests.FrameworkClasses
{
    public class FileStorageLocalTests
    {
        [Fact]
        public void AppDataFilesInTheDataFolder()
        {
            string root = Path.Combine(Path.GetTempPath(), "s1-FileStorageLocal-" + System.Guid.NewGuid().ToString("N"));
            try
            {
                FileStorageLocal storage = new FileStorageLocal(root);
                storage.StoreFileAsText("Rozbor", "ItemsRozbor.txt", "#Visus\n6/6").Wait();
                storage.StoreFileAsText("Rozbor", "ItemsRozbor.txt", "\n6/9", true).Wait();
                storage.StoreFileAsText(string.Empty, "ConfigMain.xml", "<ConfigMain><AppName>Strabismus</AppName></ConfigMain>").Wait();

                Assert.Equal("#Visus\n6/6\n6/9", storage.LoadFileAsText("Rozbor", "ItemsRozbor.txt").Result);
                Assert.Equal("Strabismus", storage.LoadFileAsXmlClass<global::FrameworkClasses.Config.ConfigMain>(string.Empty, "ConfigMain.xml").Result.appName);
                Assert.Equal(new[] { "ItemsRozbor.txt" }, storage.GetFileNames("Rozbor", "*.txt").Result);
                // the callers open the file by its full local path
                Assert.True(File.Exists(Path.GetFullPath(storage.GetTotalStringPathAndFileName("Rozbor", "ItemsRozbor.txt"))));
            }
            finally
            {
                if (Directory.Exists(root)) Directory.Delete(root, true);
            }
        }
    }
}
