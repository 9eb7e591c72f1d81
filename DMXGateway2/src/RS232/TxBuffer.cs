using System;
using System.IO.Ports;
using DMXGateway2.IP;

namespace DMXGateway2.RS232
{
    /// <summary>
    /// Sammelt die Bytes eines Datensatzes (Funktion, Daten) und sendet sie als Frame, das
    /// Gegenstück zu RxBuffer: STX, je Byte zwei Hex-Ziffern (groß), Prüfsumme, CR LF.
    /// Die Prüfsumme ist 0xFF minus der Bytesumme, so dass alle Bytes samt Prüfsumme 0xFF ergeben
    /// (wie ProtokollFirmware.SendTxBuffer).
    /// </summary>
    public class TxBuffer
    {
        private byte[] m_TxBuffer;
        private int m_cbTxBuffer;

        public TxBuffer()
        {
            m_TxBuffer = new byte[RS232Protokoll.TX_BUFFER_SIZE];
            Clear();
        }

        /// <summary>
        /// Löschen des Datenpuffers
        /// </summary>
        public void Clear()
        {
            m_cbTxBuffer = 0;
        }

        /// <summary>
        /// Anzufügendes Byte
        /// </summary>
        public void AddData(byte _bData)
        {
            m_TxBuffer[m_cbTxBuffer++] = _bData;
        }

        /// <summary>
        /// Der Frame als Zeichenkette, z.B. Daten 0x01 -> STX "01FE" CR LF.
        /// </summary>
        private string GetFrame()
        {
            byte bChecksumme = 0;
            string sFrame = "";
            sFrame += Hex.STX;
            for (int i = 0; i < m_cbTxBuffer; i++)
            {
                sFrame += string.Format("{0:X2}", m_TxBuffer[i]);
                bChecksumme += m_TxBuffer[i];
            }
            sFrame += string.Format("{0:X2}", (byte)(0xFF - bChecksumme));
            sFrame += Hex.CR;
            sFrame += '\n';
            return sFrame;
        }

        /// <summary>
        /// Sendet den Datensatz über die serielle Schnittstelle.
        /// </summary>
        public void Tx(SerialPort _SerialPort)
        {
            _SerialPort.Write(GetFrame());
        }

        /// <summary>
        /// Sendet den Datensatz über die TCP-Verbindung.
        /// </summary>
        public void Tx(TcpIpPort _TcpIpPort)
        {
            _TcpIpPort.Write(GetFrame());
        }
    }
}
