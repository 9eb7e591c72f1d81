using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

// Die Tests teilen sich den festen XPort-Port 30718 und Windows-Forms-Fenster: nacheinander ausführen.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DMXGateway2.Tests
{
    /// <summary>
    /// Startet den Stand-in des Gateways (stubs/GatewayStandIn) als eigenen Prozess auf 127.0.0.1
    /// und beendet ihn wieder. Port ist der TCP-Port der Gateway-Frames; UDP läuft auf 30718.
    /// </summary>
    public class GatewayStandInProzess : IDisposable
    {
        private Process m_Prozess;

        public int Port { get; private set; }

        public GatewayStandInProzess()
        {
            Port = FreierPort();
            string sExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GatewayStandIn.exe");
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + sExe + "\" --port " + Port);
            psi.UseShellExecute = false;
            psi.RedirectStandardInput = true;
            psi.RedirectStandardOutput = true;
            m_Prozess = Process.Start(psi);
            string sZeile = m_Prozess.StandardOutput.ReadLine();
            if (sZeile == null || !sZeile.Contains("bereit"))
                throw new Exception("Stand-in meldet sich nicht: " + sZeile);
        }

        /// <summary>
        /// Ein TCP-Port, auf dem gerade niemand lauscht.
        /// </summary>
        public static int FreierPort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int nPort = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return nPort;
        }

        public void Dispose()
        {
            try
            {
                m_Prozess.StandardInput.Close();
                if (!m_Prozess.WaitForExit(3000)) m_Prozess.Kill();
            }
            catch { }
        }
    }
}
