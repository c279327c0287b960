// Stand-in for the directory and file web service ServerDirAndFileUtilsV2.php (the server that
// EvtaDor.Server.HttpServeDirAndFileUtils talks to), which can't be had. A small HTTP server on 127.0.0.1
// that performs on a local folder the actions of EvtaDor.FileStorage.EnumServerAction that the program sends
// (ListOfFiles, FileDataStore, FileDataLoad). Request: POST form fields Password, Action, Directory, FileName, Data (Base64).
// Answer: 200 + text or file data, 403 wrong password, 404 missing file or directory, 400 unknown action.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Stubs.FileService
{
    public class FileServiceStandIn : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string root;
        private readonly string password;
        private readonly Thread thread;

        public string Url { get; }

        public FileServiceStandIn(string rootDir, string password, int port = 0)
        {
            root = Path.GetFullPath(rootDir);
            this.password = password;
            Directory.CreateDirectory(root);

            if (port == 0)
            {
                TcpListener free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                port = ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
            }

            Url = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch { return; }

                int status = 200;
                byte[] answer;
                try
                {
                    answer = Perform(ReadFields(context.Request), ref status);
                }
                catch (Exception e) when (e is FileNotFoundException || e is DirectoryNotFoundException)
                {
                    status = 404;
                    answer = Encoding.UTF8.GetBytes(e.Message);
                }
                catch (Exception e)
                {
                    status = 500;
                    answer = Encoding.UTF8.GetBytes(e.Message);
                }
                context.Response.StatusCode = status;
                context.Response.ContentLength64 = answer.Length;
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
        }

        private static Dictionary<string, string> ReadFields(HttpListenerRequest request)
        {
            string body;
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();

            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (string pair in body.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = pair.Split(new[] { '=' }, 2);
                fields[Decode(kv[0])] = kv.Length > 1 ? Decode(kv[1]) : string.Empty;
            }
            return fields;
        }

        private static string Decode(string text)
        {
            return Uri.UnescapeDataString(text.Replace('+', ' '));
        }

        private byte[] Perform(Dictionary<string, string> fields, ref int status)
        {
            string Field(string name) => fields.TryGetValue(name, out string value) ? value : string.Empty;

            if (Field("Password") != password)
            {
                status = 403;
                return Encoding.UTF8.GetBytes("password");
            }

            string dir = Path.Combine(root, Field("Directory").Replace('/', Path.DirectorySeparatorChar));
            string name = Field("FileName");
            byte[] data = Convert.FromBase64String(Field("Data"));
            string file = Path.Combine(dir, name);

            switch (Field("Action"))
            {
                case "ListOfFiles":
                    return Encoding.UTF8.GetBytes(string.Join("\n", Directory.GetFiles(dir, name.Length > 0 ? name : "*").Select(Path.GetFileName)));
                case "FileDataStore":
                    Directory.CreateDirectory(dir);
                    File.WriteAllBytes(file, data);
                    return new byte[0];
                case "FileDataLoad":
                    return File.ReadAllBytes(file);
                default:
                    status = 400;
                    return Encoding.UTF8.GetBytes("action");
            }
        }
    }
}
