using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace DMXGateway2.XPort
{
    /// <summary>
    /// Sucht XPorts: sendet die Suchanfrage per UDP (gerichteter Broadcast an die Suchadresse
    /// oder 255.255.255.255), sammelt die Antworten bis zum Timeout und meldet danach genau
    /// einmal BroadcastResult. Läuft im Hintergrund.
    /// </summary>
    public class XPortBroadcastDiscover
    {
        /// <summary>Ergebnis der Suche</summary>
        public event EventHandler<XPortDiscoverResult> BroadcastResult;

        private void ggfBroadcastResult(XPortDiscoverResult _Result)
        {
            EventHandler<XPortDiscoverResult> handler = BroadcastResult;
            if (handler != null)
            {
                handler(this, _Result);
            }
        }

        /// <summary>
        /// Startet die Suche.
        /// </summary>
        /// <param name="_Port">UDP-Port der XPorts</param>
        /// <param name="_Timeout">Wartezeit auf Antworten in msec</param>
        /// <param name="_Query">Suchanfrage</param>
        /// <param name="_DirectedBroadcast">true: an _SuchAddr senden, sonst an 255.255.255.255</param>
        /// <param name="_SuchAddr">Broadcast-Adresse des gewählten Interfaces</param>
        public void Query(int _Port, int _Timeout, byte[] _Query, bool _DirectedBroadcast, IPAddress _SuchAddr)
        {
            IPAddress ziel = _DirectedBroadcast ? _SuchAddr : IPAddress.Broadcast;
            ThreadPool.QueueUserWorkItem(delegate { Suchen(new IPEndPoint(ziel, _Port), _Timeout, _Query); });
        }

        private void Suchen(IPEndPoint _Ziel, int _Timeout, byte[] _Query)
        {
            List<XPortData> liste = new List<XPortData>();
            bool fOk = true;
            string sMessage = "";
            try
            {
                using (UdpClient udp = new UdpClient())
                {
                    udp.EnableBroadcast = true;
                    udp.Send(_Query, _Query.Length, _Ziel);
                    int msEnde = Environment.TickCount + _Timeout;
                    while (true)
                    {
                        int msRest = msEnde - Environment.TickCount;
                        if (msRest <= 0)
                            break;
                        udp.Client.ReceiveTimeout = msRest;
                        IPEndPoint remote = new IPEndPoint(IPAddress.Any, 0);
                        byte[] answer;
                        try
                        {
                            answer = udp.Receive(ref remote);
                        }
                        catch (SocketException ex)
                        {
                            if (ex.SocketErrorCode == SocketError.TimedOut)
                                break;
                            throw;
                        }
                        XPortData xport = new XPortData();
                        if (xport.Init(answer))
                        {
                            // Die Antwort enthält die IP-Adresse nicht: es ist der Absender.
                            xport.IPAddr = remote.Address;
                            liste.Add(xport);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                fOk = false;
                sMessage = ex.Message;
            }
            ggfBroadcastResult(new XPortDiscoverResult(liste, fOk, sMessage));
        }
    }
}
