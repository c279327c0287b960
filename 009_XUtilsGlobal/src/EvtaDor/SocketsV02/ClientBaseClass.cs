/*
 * Defines the common shape of one client connection. Derived classes implement starting, stopping
 * and sending, and call the protected raisers so subscribers get connect, disconnect and
 * received-string events with the client itself as the sender.
 */
using System;

namespace EvtaDor.SocketsV02
{
	/// <summary>
	/// Base of the client handlers (one connection), the delegates pass it
	/// </summary>
	public abstract class ClientBaseClass
	{
		public event DelegateClientConnect OnClientConnect;

		public event DelegateClientDisConnect OnClientDisConnect;

		public event DelegateClientReceiveString OnClientReceiveString;

		public Int32 Ident {
			get;
			set;
		}

		public EnumDataMode DataMode {
			get;
			set;
		}

		public abstract void ReceiveStart();

		public abstract void ReceiveStop();

		public abstract void Send(String value);

		/// <summary>
		/// Raises the event only when it has subscribers; with none the call does nothing.
		/// </summary>
		protected void ClientConnect()
		{
			if (this.OnClientConnect != null) {
				this.OnClientConnect(this);
			}
		}

		protected void ClientDisConnect()
		{
			if (this.OnClientDisConnect != null) {
				this.OnClientDisConnect(this);
			}
		}

		protected void ClientReceiveString(String value)
		{
			if (this.OnClientReceiveString != null) {
				this.OnClientReceiveString(this, value);
			}
		}
	}
}
