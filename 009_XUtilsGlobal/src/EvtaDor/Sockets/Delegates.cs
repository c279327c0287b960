/*
 * Callback signatures for a SocketUniversal01 socket. They cover connect with a numeric identity,
 * disconnect and exceptions, plus one handler per received data form: a single byte, a byte array,
 * a char, an object or a string. Each callback passes the socket that raised it.
 */
using System;

namespace EvtaDor.Sockets
{
    // Delegates
    public delegate void DelegateClientConnect(SocketUniversal01 ptr, uint ident);
    public delegate void DelegateClientDisConnect(SocketUniversal01 ptr);
    public delegate void DelegateClientException(SocketUniversal01 ptr, Exception e);
    public delegate void DelegateReceiveBinary(SocketUniversal01 ptr, byte value);
    public delegate void DelegateReceiveBinaryField(SocketUniversal01 ptr, byte[] values);
    public delegate void DelegateReceiveChar(SocketUniversal01 ptr, char value);
    public delegate void DelegateReceiveObject(SocketUniversal01 ptr, object value);
    public delegate void DelegateReceiveString(SocketUniversal01 ptr, string value);

}
