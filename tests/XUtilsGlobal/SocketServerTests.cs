/*
 * Starts SocketServerMultiClient on a free loopback port and connects one TcpClient. The test
 * checks the connect, receive and disconnect events, the client count, and a broadcast sent with
 * Send. Text travels as UTF-8 lines ending in a newline.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using EvtaDor.SocketsV02;
using Xunit;

namespace Tests.XUtilsGlobal
{
    public class SocketServerTests
    {
        [Fact]
        public void ServerTakesClientReceivesAndBroadcasts()
        {
            // Binding port 0 lets the OS pick a free port. The listener is stopped at once so the
            // server can bind the same port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();

            SocketServerMultiClient server = new SocketServerMultiClient() { Address = "127.0.0.1", Port = port };
            ManualResetEventSlim connected = new ManualResetEventSlim();
            ManualResetEventSlim received = new ManualResetEventSlim();
            ManualResetEventSlim disconnected = new ManualResetEventSlim();
            string text = null;
            server.OnClientConnect += (s, c) => connected.Set();
            server.OnReceiveString += (s, c, value) => { text = value; received.Set(); };
            server.OnClientDisConnect += (s, c) => disconnected.Set();
            server.Start();

            TcpClient client = new TcpClient();
            // Connecting is retried up to 50 times, 100 ms apart (about five seconds), in case the
            // server is not yet listening.
            for (int i = 0; i < 50 && !client.Connected; i++)
            {
                try { client.Connect(IPAddress.Loopback, port); }
                catch (SocketException) { Thread.Sleep(100); }
            }
            Assert.True(connected.Wait(5000));

            // UTF8Encoding(false) writes no byte-order mark, so the first string the server
            // receives starts with the text itself. AutoFlush sends each line at once.
            StreamWriter writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { AutoFlush = true };
            StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8);
            writer.WriteLine("Ahoj serveru");
            Assert.True(received.Wait(5000));
            Assert.Equal("Ahoj serveru", text);
            Assert.Equal(1, server.ClientsCount);

            server.Send("Ahoj klienti");
            Assert.Equal("Ahoj klienti", reader.ReadLine());

            server.Stop();
            // IsSet is read without waiting, so Stop must raise the disconnect event before it
            // returns.
            Assert.True(disconnected.IsSet);
            Assert.Equal(0, server.ClientsCount);
            // A null ReadLine means the server closed the connection.
            Assert.Null(reader.ReadLine());
            client.Close();
        }
    }
}
