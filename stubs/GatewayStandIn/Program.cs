// Stand-in für das KNX-DMX-Gateway und sein XPort-Modul, für Tests und Versuche auf diesem
// Rechner. Es ist nicht die Firmware des Geräts: es antwortet aus seinem eigenen Zustand so,
// wie der Protokollcode des Programms (RS232Protokoll, RxBuffer, ProtokollFirmware,
// XPortRecordReadWrite, FormXPortDiscover) das Gerät erwartet.
//
//   TCP 127.0.0.1:<--port, Vorgabe 10001>: Gateway-Frames (der serielle Tunnel des XPorts)
//   UDP 127.0.0.1:<--udp,  Vorgabe 30718>: XPort-Konfiguration (Records) und Suche; die Suche
//       auch als gerichteter Broadcast an 127.255.255.255
//
// Aufruf: mono GatewayStandIn.exe [--port N] [--udp N]
// Meldet "bereit", sobald beide Ports lauschen, und endet, wenn stdin geschlossen wird.
// Der Zustand (Speicher 0x0000..0x62FF, Flash-Seiten, XPort-Records) lebt so lange wie der Prozess.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GatewayStandIn
{
    class Program
    {
        const byte STX = 0x02;
        const byte ACK = 0x06;
        const byte LF = 0x0A;
        const byte CR = 0x0D;
        const byte NAK = 0x15;

        /// <summary>Speicherabbild des Gateways (DefineMemory: 0x0000..0x62FF), gelöscht 0xFF.</summary>
        const int MEMORY_SIZE = 0x6300;
        const byte ERASED_VALUE = 0xFF;
        /// <summary>Seitengröße des Firmware-Flashs (Zweierpotenz).</summary>
        const uint PAGE_SIZE = 256;
        const byte VERSION_MAJOR = 1;
        const byte VERSION_MINOR = 0;
        /// <summary>Die Quittung auf Download-Daten kommt frühestens nach dieser Zeit (FormDownload setzt seine Wartephase erst nach dem Senden).</summary>
        const int DOWNLOAD_DATA_DELAY_MS = 25;

        static readonly object m_Lock = new object();
        static byte[] m_Memory = new byte[MEMORY_SIZE];
        /// <summary>Geschriebene Flash-Seiten (Seitenadresse -> Inhalt) und der Seitenpuffer der Firmware-Daten.</summary>
        static Dictionary<uint, byte[]> m_Flash = new Dictionary<uint, byte[]>();
        static Dictionary<uint, byte[]> m_PageBuffer = new Dictionary<uint, byte[]>();
        /// <summary>XPort-Records 0..9: Record00 120 Bytes, die anderen 126.</summary>
        static byte[][] m_Records = new byte[10][];
        static readonly byte[] XPORT_MAC = { 0x02, 0x00, 0x00, 0x00, 0x00, 0x01 };
        const byte XPORT_VERSION_MAJOR = 1;
        const byte XPORT_VERSION_MINOR = 0;
        const string XPORT_ID = "SI";

        static int Main(string[] args)
        {
            int tcpPort = 10001;
            int udpPort = 30718;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") tcpPort = int.Parse(args[i + 1]);
                else if (args[i] == "--udp") udpPort = int.Parse(args[i + 1]);
                else { Console.Error.WriteLine("Aufruf: GatewayStandIn [--port N] [--udp N]"); return 2; }
            }

            Fill(m_Memory, ERASED_VALUE);
            for (int n = 0; n < m_Records.Length; n++)
                m_Records[n] = new byte[n == 0 ? 120 : 126];
            // Record00: IP 127.0.0.1, Maske als Anzahl Hostbits (8), Datenport LE16 bei 0x14
            m_Records[0][0] = 127; m_Records[0][3] = 1;
            m_Records[0][0x06] = 8;
            m_Records[0][0x14] = (byte)(tcpPort & 0xFF);
            m_Records[0][0x15] = (byte)(tcpPort >> 8);

            TcpListener listener = new TcpListener(IPAddress.Loopback, tcpPort);
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, udpPort));

            StartThread(delegate { AcceptLoop(listener); });
            StartThread(delegate { UdpLoop(udp, udp); });
            // Gerichteter Broadcast auf lo (127.255.255.255, die Suchadresse von lo in
            // FormXPortDiscover): empfangen dort, antworten von 127.0.0.1 wie ein Gerät.
            try
            {
                UdpClient udpBroadcast = new UdpClient(new IPEndPoint(IPAddress.Parse("127.255.255.255"), udpPort));
                StartThread(delegate { UdpLoop(udpBroadcast, udp); });
            }
            catch (SocketException) { }

            Console.WriteLine("bereit");
            Console.Out.Flush();
            while (Console.In.Read() >= 0) { }
            return 0;
        }

        static void StartThread(ThreadStart _Start)
        {
            Thread t = new Thread(_Start);
            t.IsBackground = true;
            t.Start();
        }

        static void Fill(byte[] _Data, byte _Value)
        {
            for (int i = 0; i < _Data.Length; i++) _Data[i] = _Value;
        }

        // ---------------------------------------------------------------- TCP: Gateway-Frames

        static void AcceptLoop(TcpListener _Listener)
        {
            while (true)
            {
                Socket client = _Listener.AcceptSocket();
                client.NoDelay = true;
                StartThread(delegate { ClientLoop(client); });
            }
        }

        /// <summary>
        /// Liest Frames: STX setzt neu auf, CR beendet, LF wird übergangen. Einzelne ACK/NAK des
        /// PCs (außerhalb eines Frames) werden ignoriert.
        /// </summary>
        static void ClientLoop(Socket _Client)
        {
            byte[] buffer = new byte[256];
            StringBuilder frame = null;
            try
            {
                while (true)
                {
                    int cb = _Client.Receive(buffer);
                    if (cb <= 0) break;
                    for (int i = 0; i < cb; i++)
                    {
                        byte b = buffer[i];
                        if (b == STX) frame = new StringBuilder();
                        else if (b == CR)
                        {
                            if (frame != null) Auswertung(_Client, frame.ToString());
                            frame = null;
                        }
                        else if (b == LF || b == ACK || b == NAK) { }
                        else if (frame != null) frame.Append((char)b);
                    }
                }
            }
            catch (SocketException) { }
            _Client.Close();
        }

        static void Auswertung(Socket _Client, string _sHex)
        {
            byte[] data = Decode(_sHex);
            if (data == null || data.Length < 2) { Send(_Client, new byte[] { NAK }); return; }
            // Funktion, Daten (ohne Prüfsumme)
            byte fn = data[0];
            int cbData = data.Length - 2;
            lock (m_Lock)
            {
                switch (fn)
                {
                    case 0x01: // Version
                        SendFrame(_Client, 0x81, VERSION_MAJOR, VERSION_MINOR);
                        break;
                    case 0x09: // Konfiguration: Flash Start/Ende, RAM Start/Ende, Prüfsumme
                        {
                            int cs = MemoryChecksumme();
                            int end = MEMORY_SIZE - 1;
                            SendFrame(_Client, 0x89, 0, 0, (byte)(end >> 8), (byte)end, 0, 0, (byte)(end >> 8), (byte)end, (byte)(cs >> 8), (byte)cs);
                        }
                        break;
                    case 0x03: // Speicher lesen: addrHi addrLo count
                        {
                            int addr = (data[1] << 8) | data[2];
                            int count = data[3];
                            if (cbData != 3 || count > 16 || addr + count > MEMORY_SIZE) { Send(_Client, new byte[] { NAK }); break; }
                            byte[] reply = new byte[1 + count];
                            reply[0] = 0x83;
                            Array.Copy(m_Memory, addr, reply, 1, count);
                            SendFrame(_Client, reply);
                        }
                        break;
                    case 0x05: // Download Start: Applikationsspeicher löschen
                        Fill(m_Memory, ERASED_VALUE);
                        Send(_Client, new byte[] { ACK });
                        break;
                    case 0x06: // Download Daten: addrHi addrLo d0..dn
                        {
                            int addr = (data[1] << 8) | data[2];
                            int count = cbData - 2;
                            if (cbData < 2 || count > 16 || addr + count > MEMORY_SIZE) { Send(_Client, new byte[] { NAK }); break; }
                            Array.Copy(data, 3, m_Memory, addr, count);
                            Thread.Sleep(DOWNLOAD_DATA_DELAY_MS);
                            Send(_Client, new byte[] { ACK });
                        }
                        break;
                    case 0x07: // Download Stop: Prüfsumme
                        {
                            int cs = MemoryChecksumme();
                            SendFrame(_Client, 0x87, (byte)(cs >> 8), (byte)cs);
                        }
                        break;
                    case 0x08: // Restart
                        m_PageBuffer.Clear();
                        Send(_Client, new byte[] { ACK });
                        break;
                    case 0x30: // Seitengröße (4 Byte)
                        SendFrame(_Client, 0xB0, (byte)(PAGE_SIZE >> 24), (byte)(PAGE_SIZE >> 16), (byte)(PAGE_SIZE >> 8), unchecked((byte)PAGE_SIZE));
                        break;
                    case 0x31: // Wert gelöschter Zellen
                        SendFrame(_Client, 0xB1, ERASED_VALUE);
                        break;
                    case 0x35: // Firmware Start
                        m_PageBuffer.Clear();
                        Send(_Client, new byte[] { ACK });
                        break;
                    case 0x32: // Seite löschen: addr4
                        if (cbData != 4) { Send(_Client, new byte[] { NAK }); break; }
                        m_Flash[Seite(data)] = ErasedPage();
                        Send(_Client, new byte[] { ACK });
                        break;
                    case 0x36: // Firmware Daten: addr4 d0..dn (in den Seitenpuffer)
                        {
                            if (cbData < 4 || cbData - 4 > 16) { Send(_Client, new byte[] { NAK }); break; }
                            uint addr = Addr32(data);
                            uint seite = addr & ~(PAGE_SIZE - 1);
                            if (addr - seite + (uint)(cbData - 4) > PAGE_SIZE) { Send(_Client, new byte[] { NAK }); break; }
                            byte[] page;
                            if (!m_PageBuffer.TryGetValue(seite, out page)) { page = ErasedPage(); m_PageBuffer[seite] = page; }
                            Array.Copy(data, 5, page, addr - seite, cbData - 4);
                            Send(_Client, new byte[] { ACK });
                        }
                        break;
                    case 0x34: // Seite schreiben: addr4 (Seitenpuffer -> Flash)
                        {
                            if (cbData != 4) { Send(_Client, new byte[] { NAK }); break; }
                            uint seite = Seite(data);
                            byte[] page;
                            if (!m_PageBuffer.TryGetValue(seite, out page)) page = ErasedPage();
                            m_PageBuffer.Remove(seite);
                            m_Flash[seite] = page;
                            Send(_Client, new byte[] { ACK });
                        }
                        break;
                    case 0x37: // Firmware Ende: Prüfsumme über alle geschriebenen Seiten
                        {
                            int cs = 0;
                            foreach (byte[] page in m_Flash.Values)
                                foreach (byte b in page) cs += b;
                            SendFrame(_Client, 0xB7, (byte)(cs >> 8), (byte)cs);
                        }
                        break;
                    default:
                        Send(_Client, new byte[] { NAK });
                        break;
                }
            }
        }

        static uint Addr32(byte[] _Data)
        {
            return ((uint)_Data[1] << 24) | ((uint)_Data[2] << 16) | ((uint)_Data[3] << 8) | _Data[4];
        }

        static uint Seite(byte[] _Data)
        {
            return Addr32(_Data) & ~(PAGE_SIZE - 1);
        }

        static byte[] ErasedPage()
        {
            byte[] page = new byte[PAGE_SIZE];
            Fill(page, ERASED_VALUE);
            return page;
        }

        static int MemoryChecksumme()
        {
            int cs = 0;
            foreach (byte b in m_Memory) cs += b;
            return cs & 0xFFFF;
        }

        /// <summary>Hex-Zeichen zu Bytes; null bei ungerader Länge, falschem Zeichen oder falscher Prüfsumme.</summary>
        static byte[] Decode(string _sHex)
        {
            if ((_sHex.Length & 1) != 0) return null;
            byte[] data = new byte[_sHex.Length / 2];
            byte sum = 0;
            try
            {
                for (int i = 0; i < data.Length; i++)
                {
                    data[i] = Convert.ToByte(_sHex.Substring(2 * i, 2), 16);
                    sum += data[i];
                }
            }
            catch { return null; }
            return sum == 0xFF ? data : null;
        }

        /// <summary>STX, zwei Hex-Ziffern (groß) je Byte, Prüfsumme (Summe aller Bytes = 0xFF), CR.</summary>
        static void SendFrame(Socket _Client, params byte[] _Data)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append((char)STX);
            byte sum = 0;
            foreach (byte b in _Data) { sb.AppendFormat("{0:X2}", b); sum += b; }
            sb.AppendFormat("{0:X2}", (byte)(0xFF - sum));
            sb.Append((char)CR);
            Send(_Client, Encoding.ASCII.GetBytes(sb.ToString()));
        }

        static void Send(Socket _Client, byte[] _Data)
        {
            try { _Client.Send(_Data); } catch (SocketException) { }
        }

        // ---------------------------------------------------------------- UDP: XPort

        /// <summary>
        /// Empfängt auf _Udp und antwortet über _UdpAntwort (127.0.0.1) an den Absender.
        /// Anfrage: 4 Byte Kopf, Befehl in Byte 3, dann Daten. Antwort:
        /// E0+n -> D0+n + Record n; C0+n + Record -> B0+n; FD + Record00 -> FB mit Byte 1 der
        /// Anfrage (00 01 00 FD: Record00 geschrieben, 00 00 00 FD: Restart); F6 -> F7 (Suche).
        /// </summary>
        static void UdpLoop(UdpClient _Udp, UdpClient _UdpAntwort)
        {
            while (true)
            {
                IPEndPoint remote = new IPEndPoint(IPAddress.Any, 0);
                byte[] req;
                try { req = _Udp.Receive(ref remote); }
                catch (SocketException) { continue; }
                if (req.Length < 4) continue;
                byte cmd = req[3];
                byte[] reply = null;
                lock (m_Lock)
                {
                    if (cmd >= 0xE0 && cmd <= 0xE9)
                    {
                        byte[] rec = m_Records[cmd - 0xE0];
                        reply = new byte[4 + rec.Length];
                        reply[3] = (byte)(0xD0 + cmd - 0xE0);
                        Array.Copy(rec, 0, reply, 4, rec.Length);
                    }
                    else if (cmd >= 0xC1 && cmd <= 0xC9)
                    {
                        byte[] rec = m_Records[cmd - 0xC0];
                        if (req.Length == 4 + rec.Length)
                        {
                            Array.Copy(req, 4, rec, 0, rec.Length);
                            reply = new byte[] { 0x00, 0x00, 0x00, (byte)(0xB0 + cmd - 0xC0) };
                        }
                    }
                    else if (cmd == 0xFD)
                    {
                        if (req.Length == 4 + m_Records[0].Length)
                            Array.Copy(req, 4, m_Records[0], 0, m_Records[0].Length);
                        reply = new byte[] { 0x00, req[1], 0x00, 0xFB };
                    }
                    else if (cmd == 0xF6)
                    {
                        // Suche: Version minor/major bei 6/7, Kennung bei 8/9, MAC bei 24..29
                        reply = new byte[30];
                        reply[3] = 0xF7;
                        reply[6] = XPORT_VERSION_MINOR;
                        reply[7] = XPORT_VERSION_MAJOR;
                        reply[8] = (byte)XPORT_ID[0];
                        reply[9] = (byte)XPORT_ID[1];
                        Array.Copy(XPORT_MAC, 0, reply, 24, 6);
                    }
                }
                if (reply != null)
                {
                    try { _UdpAntwort.Send(reply, reply.Length, remote); } catch (SocketException) { }
                }
            }
        }
    }
}
