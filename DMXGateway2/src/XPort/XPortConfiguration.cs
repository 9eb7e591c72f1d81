using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace DMXGateway2.XPort
{
    /// <summary>
    /// Sendet eine Anfrage des XPort-Konfigurationsprotokolls per UDP an IP-Adresse:30718 und meldet
    /// genau ein Result je Transmit: die erste Antwort oder den Timeout. Läuft im Hintergrund,
    /// Result kommt also nicht im Thread des Aufrufers.
    /// </summary>
    public class XPortConfiguration
    {
        /// <summary>
        /// UDP-Port des XPort-Konfigurationsprotokolls.
        /// </summary>
        private const int constConfigPort = 30718;
        /// <summary>
        /// Wartezeit auf die Antwort in msec.
        /// </summary>
        private const int constTimeout = 1000;

        /// <summary>Antwort oder Timeout einer Übertragung</summary>
        public event EventHandler<XPortResult> Result;

        private void ggfResult(XPortResult _Result)
        {
            EventHandler<XPortResult> handler = Result;
            if (handler != null)
            {
                handler(this, _Result);
            }
        }

        /// <summary>
        /// Startet die Übertragung von _Data an den XPort _IPAddress.
        /// </summary>
        public void Transmit(IPAddress _IPAddress, byte[] _Data)
        {
            ThreadPool.QueueUserWorkItem(delegate { Uebertragen(_IPAddress, _Data); });
        }

        private void Uebertragen(IPAddress _IPAddress, byte[] _Data)
        {
            XPortResult result;
            try
            {
                using (UdpClient udp = new UdpClient())
                {
                    udp.Client.ReceiveTimeout = constTimeout;
                    // Verbunden nimmt der Socket nur Antworten dieser Gegenstelle an.
                    udp.Connect(new IPEndPoint(_IPAddress, constConfigPort));
                    udp.Send(_Data, _Data.Length);
                    IPEndPoint remote = new IPEndPoint(IPAddress.Any, 0);
                    byte[] answer = udp.Receive(ref remote);
                    result = new XPortResult(answer, true);
                }
            }
            catch
            {
                result = new XPortResult(null, false);
            }
            ggfResult(result);
        }
    }
}
