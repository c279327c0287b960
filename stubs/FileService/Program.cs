// Start of the stand-in for the directory and file web service (see FileServiceStandIn.cs) for a run of the program:
//   FileService.exe <folder> [port] [password]   then point the program at it: FILESERVICE_URL=http://127.0.0.1:<port>/
using System;

namespace Stubs.FileService
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string folder = args.Length > 0 ? args[0] : "FileServiceData";
            int port = args.Length > 1 ? int.Parse(args[1]) : 8090;
            string password = args.Length > 2 ? args[2] : string.Empty;

            using (FileServiceStandIn service = new FileServiceStandIn(folder, password, port))
            {
                Console.WriteLine("File service stand-in on " + service.Url + " serving " + System.IO.Path.GetFullPath(folder) + " (Enter ends it)");
                Console.ReadLine();
            }
        }
    }
}
