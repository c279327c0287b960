/*
 * Runs HttpServeDirAndFileUtils against a FileServiceStandIn that serves a temporary root with a
 * password. Files stored under a folder are listed, loaded as text and deserialized back as an
 * Item. A missing file reports Failed through the callback form, and a wrong password makes the
 * returned task fault.
 */
using System;
using System.IO;
using System.Threading;
using EvtaDor.FileStorage;
using EvtaDor.Server;
using Stubs.FileService;
using Xunit;

namespace Tests.XUtilsGlobal
{
    public class FileServiceTests
    {
        public class Item
        {
            public string Name { get; set; }
            public int Value { get; set; }
        }

        [Fact]
        public void ClientListsStoresAndLoadsOnTheService()
        {
            string root = Path.Combine(Path.GetTempPath(), "fileservice-" + Guid.NewGuid().ToString("N"));
            using (FileServiceStandIn service = new FileServiceStandIn(root, "heslo"))
            {
                HttpServeDirAndFileUtils client = new HttpServeDirAndFileUtils(HttpServeDirAndFileUtils.EnumStorageLocation.HttpServerUserFromPc, service.Url) { Pass = "heslo" };

                // the framework passes Windows paths (Path.Combine)
                client.StoreFileAsXmlClass(@"Tasks\Rozbor", "Item.xml", new Item() { Name = "Oko", Value = 3 }).Wait();
                // This file is stored with forward slashes, while the xml file used backslashes,
                // and both are read back under Tasks/Rozbor.
                client.StoreFileAsText("Tasks/Rozbor", "Items.txt", "a;b;").Wait();

                Assert.Equal(new[] { "Item.xml" }, client.GetFileNames("Tasks/Rozbor", "*.xml").Result);
                Assert.Equal("a;b;", client.LoadFileAsText("Tasks/Rozbor", "Items.txt").Result);
                Item item = client.LoadFileAsXmlClass<Item>("Tasks/Rozbor", "Item.xml").Result;
                Assert.Equal("Oko", item.Name);
                Assert.Equal(3, item.Value);

                ManualResetEventSlim done = new ManualResetEventSlim();
                EnumStatus status = EnumStatus.None;
                // The callback form returns no task, so the test waits on an event, for at most
                // five seconds, before checking the status.
                client.FileLoadAsText("Tasks/Rozbor", "Missing.txt", (statusOut, dataOut, tagOut) => { status = statusOut; done.Set(); });
                Assert.True(done.Wait(5000));
                Assert.Equal(EnumStatus.Failed, status);

                client.Pass = "spatne";
                // Wait wraps the failure of the task in an AggregateException, which is the
                // exception the check expects.
                Assert.Throws<AggregateException>(() => client.GetFileNames("Tasks/Rozbor", "*.xml").Wait());
            }
            Directory.Delete(root, true);
        }
    }
}
