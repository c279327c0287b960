using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Globalization;

namespace EvtaDor.SocketsV02
{
	/// <summary>
	/// Accepts TCP clients on Address and Port in a background thread and re-raises each client's
	/// connect, disconnect and string events with this server as sender.
	/// </summary>
	public class SocketServerMultiClient
	{
		public event DelegateServerClientConnect OnClientConnect {
			add { this.delServerClientConnect += value; }
			remove { this.delServerClientConnect -= value; }
		}

		public event DelegateServerClientDisConnect OnClientDisConnect {
			add { this.delServerClientDisConnect += value; }
			remove { this.delServerClientDisConnect -= value; }
		}

		public event DelegateServerClientException OnClientExceptionSocket {
			add { this.delServerClientExceptionSocket += value; }
			remove { this.delServerClientExceptionSocket -= value; }
		}

		public event DelegateServerClientException OnClientExceptionIO {
			add { this.delServerClientExceptionIO += value; }
			remove { this.delServerClientExceptionIO -= value; }
		}

		public event DelegateServerClientException OnClientException {
			add { this.delServerClientException += value; }
			remove { this.delServerClientException -= value; }
		}

		public event DelegateServerReceiveBinary OnReceiveBinary {
			add { this.delServerReceiveBinary += value; }
			remove { this.delServerReceiveBinary -= value; }
		}

		public event DelegateServerReceiveBinaryField OnReceiveBinaryField {
			add { this.delServerReceiveBinaryField += value; }
			remove { this.delServerReceiveBinaryField -= value; }
		}

		public event DelegateServerReceiveChar OnReceiveChar {
			add { this.delServerReceiveChar += value; }
			remove { this.delServerReceiveChar -= value; }
		}

		public event DelegateServerReceiveString OnReceiveString {
			add { this.delServerReceiveString += value; }
			remove { this.delServerReceiveString -= value; }
		}

		public event DelegateServerReceiveObject OnReceiveObject {
			add { this.delServerReceiveObject += value; }
			remove { this.delServerReceiveObject -= value; }
		}

		private DelegateServerClientConnect delServerClientConnect;
		private DelegateServerClientDisConnect delServerClientDisConnect;

		private DelegateServerClientException delServerClientExceptionSocket;
		private DelegateServerClientException delServerClientExceptionIO;
		private DelegateServerClientException delServerClientException;

		private DelegateServerReceiveBinary delServerReceiveBinary;
		private DelegateServerReceiveBinaryField delServerReceiveBinaryField;
		private DelegateServerReceiveChar delServerReceiveChar;
		private DelegateServerReceiveString delServerReceiveString;
		private DelegateServerReceiveObject delServerReceiveObject;

		public SocketServerMultiClient()
		{
			// String is the default mode; AddClient copies the current mode to each new client, so
			// a later change only affects connections accepted afterwards.
			this.DataMode = EnumDataMode.String;
		}

		#region Properties

		public String Address {
			get;
			set; 
		}

		public Int32 Port {
			get;
			set; 
		}

		public String Name {
			get;
			set; 
		}

		public Object Tag {
			get;
			set; 
		}

		public EnumDataMode DataMode {
			get; set; 
		}

		public Boolean IsConnected {
			get;
			protected set; 
		}

		public Int32 ClientsCount {
            get {  
                lock (clients) { return clients.Count; }
            } 
		}

		#endregion


		#region Receiving (Abstract)

		public void Start()
		{
			this.serverReceiveStop = false;

			this.serverReceiveThread = new Thread(this.ServerReceiveThread);
			this.serverReceiveThread.IsBackground = true;
			this.serverReceiveThread.Start();

			this.IsConnected = true;
		}

		public void Stop()
		{
			// A server that was never started, or whose accept thread has already ended, has
			// nothing to stop.
			if ((this.serverReceiveThread == null) || (this.serverReceiveThread.ThreadState == ThreadState.Stopped)) {
				return;
			}

			// Setting the flag alone cannot end the thread while it is blocked in AcceptTcpClient.
			// Stopping the listener makes that call throw, the catch breaks the loop, and only
			// then can Join return.
			this.serverReceiveStop = true;

			this.tcpListener.Stop();
			this.serverReceiveThread.Join();

			while (this.clients.Count > 0) {
				this.clients[this.clients.Count - 1].ReceiveStop();
			}

			this.clients.Clear();

			this.IsConnected = false;
		}

		Thread serverReceiveThread;

        bool serverReceiveStop;
		TcpListener tcpListener;

		List<SocketClientServer> clients = new List<SocketClientServer>();

		private void ServerReceiveThread()
		{
			// Culture is number sepator '.' not ','
			System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-us");

			// Address must be a literal IP address, because it goes through IPAddress.Parse and no
			// host name is resolved.
			this.tcpListener = new TcpListener(IPAddress.Parse(this.Address), this.Port);
			this.tcpListener.Start();

			TcpClient tcp = null;

			while (!this.serverReceiveStop) {
				try {
					// Pokud nektery z klientu je nedostupny, muze zastavit cely server (hlavne, kdyz je fyzicky rozpojen)
					tcp = this.tcpListener.AcceptTcpClient();
					this.AddClient(tcp);
				}
				catch {
					break;
				}
			}

			this.tcpListener.Stop();
		}

        /// <summary>
        /// Idents start at 1 and only ever grow, so no two clients of one instance share an ident.
        /// </summary>
        int count = 1;
		private void AddClient(TcpClient tcpClient)
		{
			SocketClientServer client;

			client = new SocketClientServer();
            client.DataMode = this.DataMode;
			client.Client = tcpClient;
			client.Ident = this.count;
            this.count++;

			// Handlers are attached before ReceiveStart so that events raised once receiving
			// begins reach the server.
			client.OnClientConnect += this.OnServerClientConnect;
			client.OnClientReceiveString += this.OnServerClientReceiveString;
			client.OnClientDisConnect += this.OnServerClientDisConnect;

			// The list is shared by the accept thread, the client threads and Send, so every
			// change to it happens under its lock.
			lock (this.clients) {
				this.clients.Add(client);
			}

			client.ReceiveStart();
		}

		private void RemoveClient(SocketClientServer client)
		{
			lock (this.clients) {
				this.clients.Remove(client);
			}

			client.ReceiveStop();
			client.OnClientConnect -= this.OnServerClientConnect;
			client.OnClientReceiveString -= this.OnServerClientReceiveString;
			client.OnClientDisConnect -= this.OnServerClientDisConnect;
		}

		private void OnServerClientConnect(ClientBaseClass clientTemp)
		{
			if (this.delServerClientConnect != null) {
				this.delServerClientConnect(this, (SocketClientServer)clientTemp);
			}
		}

		/// <summary>
		/// The client is removed before subscribers are told, so ClientsCount read inside a handler
		/// already leaves it out.
		/// </summary>
		private void OnServerClientDisConnect(ClientBaseClass clientTemp)
		{
			this.RemoveClient((SocketClientServer)clientTemp);

			if (this.delServerClientDisConnect != null) {
				this.delServerClientDisConnect(this, (SocketClientServer)clientTemp);
			}
		}

		private void OnServerClientReceiveString(ClientBaseClass client, String value)
		{
			if (this.delServerReceiveString != null) {
				this.delServerReceiveString(this, client, value);
			}
		}
		#endregion


		#region Sending

		/// <summary>
		/// The same string goes to every listed client. The lock is held for the whole loop, so
		/// adding or removing a client waits until it ends.
		/// </summary>
		public void Send(String value)
		{
			lock (this.clients) {
				foreach (SocketClientServer client in this.clients) {
					client.Send(value);
				}
			}
		}

		#endregion
	}
}
