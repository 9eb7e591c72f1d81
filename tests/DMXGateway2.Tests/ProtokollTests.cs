/*
 * Runs the gateway communication classes end to end over loopback sockets. Each test opens a
 * TcpIpPort, either to a GatewayStandInProzess or to a TcpListener that the test accepts itself so
 * it can act as the device. Through that port it drives RS232Protokoll, ProtokollFirmware or
 * XPortRecordReadWrite. The nested Verbindung feeds the protocol's record, acknowledge and timeout
 * events into blocking queues, so that asynchronous callbacks become ordered takes, each bounded
 * by WARTEZEIT_MS. ProtokollFirmware and XPortRecordReadWrite are reached by reflection through
 * type and member name strings, so renaming those members only fails at run time.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using DMXGateway2.IP;
using DMXGateway2.RS232;
using DMXGateway2.XPort;
using Xunit;

namespace DMXGateway2.Tests
{
    /// <summary>
    /// Kommunikationsklassen gegen den Stand-in (und gegen eine Gegenstelle im Test): RS232Protokoll
    /// über TcpIpPort, ProtokollFirmware und XPortRecordReadWrite, verdrahtet wie FormDownload,
    /// FormRekonstruktion, FormFirmwareDownload und FormGatewayInformationIP.
    /// </summary>
    public class ProtokollTests
    {
        /// <summary>
        /// Upper bound in milliseconds for every blocking wait on a record, acknowledge or event,
        /// so that a missing response fails an assertion instead of hanging the test.
        /// </summary>
        const int WARTEZEIT_MS = 3000;
        /// <summary>
        /// Assembly that contains RS232Protokoll; the reflection helpers below look up types in it
        /// by their full name.
        /// </summary>
        static readonly Assembly Programm = typeof(RS232Protokoll).Assembly;

        /// <summary>
        /// Wie OpenTctIpPort der Formulare: Port anlegen, Protokoll mit ref darauf, Port öffnen,
        /// Protokoll-Events anmelden, Protokoll öffnen. Was ankommt, landet in Warteschlangen.
        /// </summary>
        class Verbindung : IDisposable
        {
            /// <summary>
            /// Created in the initializer because the RS232Protokoll constructor takes it by ref;
            /// its address and port are set only afterwards.
            /// </summary>
            public TcpIpPort Port = new TcpIpPort();
            public RS232Protokoll Protokoll;
            /// <summary>
            /// Unbounded queues filled by the protocol's event handlers; TryTake with a timeout
            /// lets the test thread wait for callbacks in the order they arrived.
            /// </summary>
            public BlockingCollection<GatewayDatensatz> Datensaetze = new BlockingCollection<GatewayDatensatz>();
            public BlockingCollection<char> Quittungen = new BlockingCollection<char>();
            public BlockingCollection<bool> Timeouts = new BlockingCollection<bool>();

            public Verbindung(int _Port)
            {
                // The protocol is built on the port before the port is opened and before any
                // handler is attached, in the same order as the form code.
                Protokoll = new RS232Protokoll(ref Port);
                Port.IpAddr = "127.0.0.1";
                Port.IpPort = _Port;
                // If the port does not report open after Open, the assertion fails the test right
                // here, before any protocol traffic.
                Port.Open();
                Assert.True(Port.IsOpen);
                Protokoll.RxEvent += d => Datensaetze.Add(d);
                Protokoll.RxQuittungEvent += q => Quittungen.Add(q);
                Protokoll.RxTimeoutEvent += () => Timeouts.Add(true);
                Protokoll.Open();
            }

            /// <summary>
            /// Records are consumed in arrival order, so an unexpected extra record makes this call
            /// fail on the function code rather than being skipped.
            /// </summary>
            public GatewayDatensatz Antwort(byte _Funktion)
            {
                GatewayDatensatz gwd;
                Assert.True(Datensaetze.TryTake(out gwd, WARTEZEIT_MS), "keine Antwort");
                Assert.Equal(_Funktion, gwd.Funktion);
                return gwd;
            }

            /// <summary>
            /// Fails on silence as well as on any acknowledge character other than Hex.ACK, such as
            /// a NAK.
            /// </summary>
            public void Ack()
            {
                char q;
                Assert.True(Quittungen.TryTake(out q, WARTEZEIT_MS), "keine Quittung");
                Assert.Equal(Hex.ACK, q);
            }

            /// <summary>
            /// Closes the protocol before the port it was built on, the reverse of the opening
            /// order.
            /// </summary>
            public void Dispose()
            {
                Protokoll.Close();
                Port.Close();
            }
        }

        [Fact]
        public void VersionUndKonfigurationWerdenGelesenUndStoppenDenTimeout()
        {
            // Nested using blocks dispose in reverse order, so the connection is closed before the
            // gateway process.
            using (var gw = new GatewayStandInProzess())
            using (var v = new Verbindung(gw.Port))
            {
                // The true result is checked separately from the reply, which arrives through
                // RxEvent and is taken from the queue by Antwort.
                Assert.True(v.Protokoll.VersionGet());
                DataVersion version = new DataVersion(v.Antwort(RS232Protokoll.VERSION_GET_RESPONSE));
                Assert.Equal("Version: 1.00", version.ToString());

                Assert.True(v.Protokoll.ConfigGet());
                DataConfig config = new DataConfig(v.Antwort(RS232Protokoll.CONFIG_GET_RESPONSE));
                // Flash spans 0x0000 to 0x62FF, that is 0x6300 = 25344 bytes; for RAM only the end
                // address is checked.
                Assert.Equal(0x0000, config.Flash.Start);
                Assert.Equal(0x62FF, config.Flash.End);
                Assert.Equal(0x62FF, config.RAM.End);

                // Die Antworten halten den Timer an: nach RX_TIMEOUT_MS meldet sich kein Timeout.
                bool b;
                // The wait is RX_TIMEOUT_MS plus a 500 ms margin; any entry in Timeouts during
                // that time fails the test.
                Assert.False(v.Timeouts.TryTake(out b, (int)RS232Protokoll.RX_TIMEOUT_MS + 500));
            }
        }

        [Fact]
        public void FrameMitFalscherPruefsummeWirdMitNakAbgewiesen()
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint; the
            // test then plays the device on the accepted socket.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                // Verbindung connects before AcceptSocket is called; the pending connection waits
                // in the listener backlog, so the accept returns at once.
                using (var v = new Verbindung(((IPEndPoint)listener.LocalEndpoint).Port))
                using (Socket geraet = listener.AcceptSocket())
                {
                    // Bounds each Receive inside Empfange, so a missing acknowledge throws instead
                    // of blocking forever.
                    geraet.ReceiveTimeout = WARTEZEIT_MS;
                    // Version 1.05: 81 01 05, Prüfsumme 78; mit 79 ist die Summe falsch.
                    geraet.Send(Encoding.ASCII.GetBytes("\x02" + "81010579\r"));
                    // The bad frame must produce exactly one NAK byte and no RxEvent; the 200 ms
                    // check confirms that no record was queued.
                    Assert.Equal(new byte[] { (byte)Hex.NAK }, Empfange(geraet, 1));
                    GatewayDatensatz gwd;
                    Assert.False(v.Datensaetze.TryTake(out gwd, 200));

                    // The same frame sent again with the matching checksum must be acknowledged
                    // and delivered, which shows the protocol still accepts frames after a
                    // rejection.
                    geraet.Send(Encoding.ASCII.GetBytes("\x02" + "81010578\r"));
                    Assert.Equal(new byte[] { (byte)Hex.ACK }, Empfange(geraet, 1));
                    Assert.Equal("Version: 1.05", new DataVersion(v.Antwort(0x81)).ToString());
                }
            }
            finally
            {
                // Stopping in finally releases the listening port even when an assertion throws.
                listener.Stop();
            }
        }

        [Fact]
        public void OhneAntwortMeldetDasProtokollDenTimeout()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                using (var v = new Verbindung(((IPEndPoint)listener.LocalEndpoint).Port))
                using (Socket geraet = listener.AcceptSocket())
                {
                    // The accepted socket never sends anything, so this request stays unanswered.
                    Assert.True(v.Protokoll.VersionGet());
                    bool b;
                    // Passes only if RX_TIMEOUT_MS is below WARTEZEIT_MS; neither a record nor an
                    // acknowledge may have been queued.
                    Assert.True(v.Timeouts.TryTake(out b, WARTEZEIT_MS), "kein Timeout");
                    Assert.Equal(0, v.Datensaetze.Count + v.Quittungen.Count);
                }
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void DownloadDatenWerdenMitMemoryReadGleichZurueckgelesen()
        {
            using (var gw = new GatewayStandInProzess())
            using (var v = new Verbindung(gw.Port))
            {
                // 40 Bytes: wie FormDownload.FillDownloadData in Telegrammen zu 16, 16 und 8 Bytes.
                Speicherflaeche quelle = new Speicherflaeche("Quelle", 0x1230, 0x1257);
                // Values are i*7+3, for example 3, 10, 17; since 7 is odd, all 40 bytes differ,
                // and the byte cast wraps from i = 37 on, where 262 becomes 6.
                for (int i = 0; i < quelle.Size; i++)
                    quelle.Memory[i] = (byte)(i * 7 + 3);

                // Each step waits for its reply before the next is sent: start and every data
                // block expect an ACK, while stop answers with a DOWNLOAD_STOP_RESPONSE record.
                Assert.True(v.Protokoll.DownloadStart());
                v.Ack();
                for (int offset = 0; offset < quelle.Size; offset += 16)
                {
                    // Math.Min trims the last block; at offset 32 this gives 40 - 32 = 8.
                    int rest = Math.Min(16, quelle.Size - offset);
                    byte[] data = new byte[rest];
                    Array.Copy(quelle.Memory, offset, data, 0, rest);
                    // The address is the area start plus the offset, cast to ushort, so the area
                    // must lie below 0x10000.
                    Assert.True(v.Protokoll.DownloadData((ushort)(quelle.AddrStart + offset), rest, ref data, 0));
                    v.Ack();
                }
                Assert.True(v.Protokoll.DownloadStop());
                v.Antwort(RS232Protokoll.DOWNLOAD_STOP_RESPONSE);

                // Zurücklesen wie FormRekonstruktion: UploadData teilt den Bereich in Sätze.
                Speicherflaeche ziel = new Speicherflaeche("Ziel", quelle.AddrStart, quelle.AddrEnde);
                // The loop requests addrLauf and cntByte, passes each reply's Rx and cbRx to
                // DataReceived, and repeats while NextSet returns true.
                UploadData upload = new UploadData(ziel);
                do
                {
                    Assert.True(v.Protokoll.MemoryRead((ushort)upload.addrLauf, (byte)upload.cntByte));
                    GatewayDatensatz gwd = v.Antwort(RS232Protokoll.MEMORY_READ_RESPONSE);
                    upload.DataReceived(gwd.Rx, gwd.cbRx);
                } while (upload.NextSet());

                // Comparing the whole buffers shows that every downloaded byte came back at its
                // own address.
                Assert.Equal(quelle.Memory, ziel.Memory);
            }
        }

        [Fact]
        public void FirmwareProtokollLiefertSeitengroesseUndLoeschwert()
        {
            using (var gw = new GatewayStandInProzess())
            {
                // Wie FormFirmwareDownload: Protokoll auf dem Port anlegen, dann den Port öffnen.
                TcpIpPort port = new TcpIpPort();
                // Resolved by name at run time; a missing type yields null, so the next line
                // throws instead of the build failing.
                Type typ = Programm.GetType("DMXGateway2.ProtokollFirmware");
                // The constructor takes TcpIpPort by ref, so its signature is matched with
                // MakeByRefType; the port goes in through the argument array before it is opened.
                object protokoll = typ.GetConstructor(new[] { typeof(TcpIpPort).MakeByRefType() }).Invoke(new object[] { port });
                port.IpAddr = "127.0.0.1";
                port.IpPort = gw.Port;
                port.Open();
                try
                {
                    Assert.True(port.IsOpen);
                    // Both values come back as return values of synchronous reflected calls, not
                    // through events, and are checked against 256 and 0xFF.
                    GwPageSize pageSize = (GwPageSize)typ.GetMethod("GetGwPageSize").Invoke(protokoll, null);
                    Assert.NotNull(pageSize);
                    Assert.Equal(256UL, pageSize.PageSize);
                    GwErasedValue erased = (GwErasedValue)typ.GetMethod("GetGwErasedValue").Invoke(protokoll, null);
                    Assert.NotNull(erased);
                    Assert.Equal(0xFF, erased.ErasedValue);
                }
                finally
                {
                    // Closes the port even when a reflected call or an assertion throws.
                    port.Close();
                }
            }
        }

        /// <summary>
        /// XPortRecordReadWrite wie in FormDownload: Events anmelden, StartReadRecordNN. Liefert das
        /// erste Ereignis ("RecordReceived" oder "TransferError") und RecordNN.
        /// </summary>
        static string LeseRecord(IPAddress _Adresse, string _Nr, out XPortRecordBase _Record)
        {
            Type typ = Programm.GetType("DMXGateway2.XPort.XPortRecordReadWrite");
            // Each call builds a fresh instance for the given address, so events from one read
            // cannot reach the queue of another.
            object rw = typ.GetConstructor(new[] { typeof(IPAddress) }).Invoke(new object[] { _Adresse });
            BlockingCollection<string> ereignisse = new BlockingCollection<string>();
            foreach (string name in new[] { "RecordReceived", "TransferError" })
            {
                EventInfo ei = typ.GetEvent(name);
                // The lambda captures name, and each foreach iteration has its own variable, so
                // each handler reports its own event name.
                Action<object, EventArgs> melde = (s, e) => ereignisse.Add(name);
                // CreateDelegate rebuilds the lambda as the event's own handler type from its
                // target and method, so the event must accept an object and an
                // EventArgs-compatible argument.
                ei.AddEventHandler(rw, Delegate.CreateDelegate(ei.EventHandlerType, melde.Target, melde.Method));
            }
            // The method name is built from _Nr, so "00", "08" and "09" select different start
            // methods and different Record fields.
            typ.GetMethod("StartReadRecord" + _Nr).Invoke(rw, null);
            string ereignis;
            // Only the first event is taken; any later one stays in the local queue and is dropped
            // with it.
            Assert.True(ereignisse.TryTake(out ereignis, WARTEZEIT_MS), "kein Ereignis");
            _Record = (XPortRecordBase)typ.GetField("Record" + _Nr).GetValue(rw);
            return ereignis;
        }

        [Fact]
        public void XPortRecord00WirdUeberUdpGelesen()
        {
            using (var gw = new GatewayStandInProzess())
            {
                XPortRecordBase record;
                Assert.Equal("RecordReceived", LeseRecord(IPAddress.Loopback, "00", out record));
                XPortRecord00 record00 = (XPortRecord00)record;
                // The record must report the loopback address and the TCP port that the gateway
                // process listens on.
                Assert.Equal(IPAddress.Loopback, record00.IPAddr);
                Assert.Equal(gw.Port, record00.OwnIPPort);
                // Auch die Antworten auf Record 08 und 09 melden sich
                Assert.Equal("RecordReceived", LeseRecord(IPAddress.Loopback, "08", out record));
                Assert.Equal("RecordReceived", LeseRecord(IPAddress.Loopback, "09", out record));
            }
        }

        [Fact]
        public void XPortOhneAntwortMeldetTransferError()
        {
            using (var gw = new GatewayStandInProzess())
            {
                XPortRecordBase record;
                Assert.Equal("TransferError", LeseRecord(IPAddress.Parse("127.0.0.2"), "00", out record));
            }
        }

        static byte[] Empfange(Socket _Socket, int _cb)
        {
            byte[] buffer = new byte[_cb];
            int cb = 0;
            while (cb < _cb)
                cb += _Socket.Receive(buffer, cb, _cb - cb, SocketFlags.None);
            return buffer;
        }
    }
}
