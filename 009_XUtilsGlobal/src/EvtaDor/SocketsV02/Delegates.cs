/*
 * Callback signatures for the V02 sockets, in two sets. Client callbacks pass the ClientBaseClass
 * that raised them and cover connect, disconnect, exceptions and each received data form. Server
 * callbacks pass the SocketServerMultiClient, and connect and disconnect also pass the
 * SocketClientServer involved.
 */
using System;

namespace EvtaDor.SocketsV02
{
    public delegate void DelegateClientConnect(ClientBaseClass client);
    public delegate void DelegateClientDisConnect(ClientBaseClass client);
    public delegate void DelegateClientException(ClientBaseClass client, Exception e);
    public delegate void DelegateClientReceiveBinary(ClientBaseClass client, byte value);
    public delegate void DelegateClientReceiveBinaryField(ClientBaseClass client, byte[] values);
    public delegate void DelegateClientReceiveChar(ClientBaseClass client, char value);
    public delegate void DelegateClientReceiveObject(ClientBaseClass client, object value);
    public delegate void DelegateClientReceiveString(ClientBaseClass client, string value);


    /// <summary>
    /// The server connect and disconnect handlers receive the specific SocketClientServer, not the
    /// base client type.
    /// </summary>
    public delegate void DelegateServerClientConnect(SocketServerMultiClient server, SocketClientServer client);
    public delegate void DelegateServerClientDisConnect(SocketServerMultiClient server, SocketClientServer client);
    public delegate void DelegateServerClientException(SocketServerMultiClient server, Exception e);
    public delegate void DelegateServerReceiveBinary(SocketServerMultiClient server, byte value);
    public delegate void DelegateServerReceiveBinaryField(SocketServerMultiClient server, byte[] values);
    public delegate void DelegateServerReceiveChar(SocketServerMultiClient server, char value);
    public delegate void DelegateServerReceiveObject(SocketServerMultiClient server, object value);
    /// <summary>
    /// Only the string handler also names the sending client; the server's other receive handlers
    /// pass just the server.
    /// </summary>
    public delegate void DelegateServerReceiveString(SocketServerMultiClient server, ClientBaseClass client, string value);

}
