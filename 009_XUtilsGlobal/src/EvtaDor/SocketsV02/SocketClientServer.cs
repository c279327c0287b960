/*
 * Handles one TCP connection as UTF-8 text lines. ReceiveStart opens a writer and raises connect,
 * then starts a background thread that raises a receive event for each line until the stream ends
 * or fails. The thread then stops the client itself, and ReceiveStop runs only once from either
 * side.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace EvtaDor.SocketsV02
{
	/// <summary>
	/// One client of the server (SocketServerMultiClient), strings as lines
	/// </summary>
	public class SocketClientServer : ClientBaseClass
	{
		public TcpClient Client {
			get;
			set;
		}

		Thread receiveThread;

		StreamWriter writer;

		int stopped;

		public override void ReceiveStart()
		{
			NetworkStream stream = this.Client.GetStream();
			// Uses no BOM, LF line endings and auto-flush, so each Send goes out at once as one
			// line.
			this.writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };

			this.receiveThread = new Thread(() => this.ReceiveThread(stream));
			this.receiveThread.IsBackground = true;

			// Raised before the reader starts, so the connect event always comes before the first
			// received line.
			this.ClientConnect();
			this.receiveThread.Start();
		}

		/// <summary>
		/// Closes the connection and raises OnClientDisConnect (only once)
		/// </summary>
		public override void ReceiveStop()
		{
			if (Interlocked.Exchange(ref this.stopped, 1) == 1) {
				return;
			}

			try {
				this.Client.Close();
			}
			catch {
			}

			// The join is skipped when the reader thread itself is stopping, since it cannot wait
			// for itself; otherwise it waits up to one second.
			if (this.receiveThread != null && this.receiveThread != Thread.CurrentThread) {
				this.receiveThread.Join(1000);
			}

			this.ClientDisConnect();
		}

		public override void Send(String value)
		{
			try {
				lock (this.writer) {
					this.writer.WriteLine(value);
				}
			}
			catch {
				// the receiving thread ends the connection
			}
		}

		private void ReceiveThread(NetworkStream stream)
		{
			try {
				using (StreamReader reader = new StreamReader(stream, new UTF8Encoding(false))) {
					String line;
					while ((line = reader.ReadLine()) != null) {
						this.ClientReceiveString(line);
					}
				}
			}
			catch {
			}

			this.ReceiveStop();
		}
	}
}
