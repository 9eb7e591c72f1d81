/*
 * Bundles a socket, a fresh 256-byte receive buffer, a caller-owned byte queue and a counter
 * starting at zero as per-connection state.
 */
using System.Collections.Generic;
using System.Net.Sockets;

namespace DMXGateway2.IP
{
    public class TcpIpPortStateObject
    {
        public Socket socket;
        public byte[] buffer;
        public Queue<byte> queue;
        public int counter;

        public TcpIpPortStateObject(Socket _Socket, Queue<byte> _Queue)
        {
            socket = _Socket;
            buffer = new byte[256];
            queue = _Queue;
        }
    }
}
