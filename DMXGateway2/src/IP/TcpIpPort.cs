using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

namespace DMXGateway2.IP
{
    /// <summary>
    /// TCP-Verbindung zum seriellen Tunnel des XPorts. Nach außen wie ein serieller Port:
    /// Write, BytesToRead, ReadByte und DataReceived. Empfangen wird in einer asynchronen
    /// Schleife (TcpIpPortStateObject), die die Bytes in die Queue stellt und danach
    /// DataReceived meldet; die Meldungen kommen nacheinander, nie gleichzeitig.
    /// </summary>
    public class TcpIpPort
    {
        private string m_IpAddr;
        private int m_IpPort;
        private Socket m_Socket;
        /// <summary>
        /// Empfangene Bytes; die Empfangsschleife und die Leser teilen sie, Zugriff nur mit lock.
        /// </summary>
        private Queue<byte> m_Queue = new Queue<byte>();

        /// <summary>
        /// Neue Daten liegen in der Queue. Wird im Thread der Empfangsschleife gemeldet.
        /// </summary>
        public event EventHandler<EventArgs> DataReceived;

        /// <summary>
        /// IP-Adresse der Gegenstelle als Text, z.B. "192.168.0.87".
        /// </summary>
        public string IpAddr
        {
            get { return m_IpAddr; }
            set { m_IpAddr = value; }
        }

        /// <summary>
        /// TCP-Port der Gegenstelle.
        /// </summary>
        public int IpPort
        {
            get { return m_IpPort; }
            set { m_IpPort = value; }
        }

        public bool IsOpen
        {
            get { return (m_Socket != null) && m_Socket.Connected; }
        }

        /// <summary>
        /// Verbindet synchron mit IpAddr:IpPort. Scheitert die Verbindung, bleibt IsOpen false;
        /// die Aufrufer prüfen IsOpen danach.
        /// </summary>
        public void Open()
        {
            Close();
            IPAddress ipAddr = IPAddress.Parse(m_IpAddr);
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                socket.NoDelay = true;
                socket.Connect(ipAddr, m_IpPort);
            }
            catch
            {
                socket.Close();
                return;
            }
            lock (m_Queue)
            {
                m_Queue.Clear();
            }
            m_Socket = socket;
            StartReceive(new TcpIpPortStateObject(socket, m_Queue));
        }

        /// <summary>
        /// Schließt die Verbindung; auch ohne vorheriges Open erlaubt.
        /// </summary>
        public void Close()
        {
            Socket socket = m_Socket;
            m_Socket = null;
            if (socket == null)
                return;
            try
            {
                socket.Shutdown(SocketShutdown.Both);
            }
            catch
            {
            }
            socket.Close();
        }

        /// <summary>
        /// Sendet jedes Zeichen als ein Byte (alle gesendeten Zeichen sind kleiner 0x80).
        /// </summary>
        public void Write(string _sData)
        {
            byte[] data = new byte[_sData.Length];
            for (int i = 0; i < data.Length; i++)
                data[i] = (byte)_sData[i];
            Write(data);
        }

        public void Write(byte[] _Data)
        {
            m_Socket.Send(_Data);
        }

        /// <summary>
        /// Anzahl der empfangenen, noch nicht gelesenen Bytes.
        /// </summary>
        public int BytesToRead
        {
            get
            {
                lock (m_Queue)
                {
                    return m_Queue.Count;
                }
            }
        }

        /// <summary>
        /// Liefert das nächste empfangene Byte (0..255). Nur so oft aufrufen, wie BytesToRead meldet.
        /// </summary>
        public int ReadByte()
        {
            lock (m_Queue)
            {
                return m_Queue.Dequeue();
            }
        }

        private void StartReceive(TcpIpPortStateObject _State)
        {
            _State.socket.BeginReceive(_State.buffer, 0, _State.buffer.Length, SocketFlags.None, new AsyncCallback(ReceiveCallback), _State);
        }

        /// <summary>
        /// Stellt die empfangenen Bytes in die Queue, meldet DataReceived und wartet erst danach
        /// auf die nächsten Bytes. Endet, wenn die Verbindung geschlossen ist.
        /// </summary>
        private void ReceiveCallback(IAsyncResult _ar)
        {
            TcpIpPortStateObject state = (TcpIpPortStateObject)_ar.AsyncState;
            int cbRx;
            try
            {
                cbRx = state.socket.EndReceive(_ar);
            }
            catch
            {
                // Socket geschlossen
                return;
            }
            // 0 Bytes: die Gegenstelle hat die Verbindung beendet
            if (cbRx <= 0)
                return;

            lock (state.queue)
            {
                for (int i = 0; i < cbRx; i++)
                    state.queue.Enqueue(state.buffer[i]);
            }
            state.counter += cbRx;

            EventHandler<EventArgs> handler = DataReceived;
            if (handler != null)
                handler(this, EventArgs.Empty);

            try
            {
                StartReceive(state);
            }
            catch
            {
                // Socket inzwischen geschlossen
            }
        }
    }
}
