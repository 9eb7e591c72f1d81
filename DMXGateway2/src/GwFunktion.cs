using System;

namespace DMXGateway2
{
    /// <summary>
    /// Funktionscodes im Protokoll
    /// </summary>
    public class GwFunktion
    {
        /// <summary>
        /// Each response code is its query code with the top bit set, e.g. 0x01 gives 0x81 and 0x30
        /// gives 0xB0.
        /// </summary>
        public const byte VersionQuery = 0x01;

        public const byte ReadQuery = 0x03;
        /// <summary>
        /// Start and data have no response code listed; only the end of a download is answered.
        /// </summary>
        public const byte DownloadStart = 0x05;
        public const byte DownloadData = 0x06;
        public const byte DownloadEnd = 0x07;
        
        /// <summary>
        /// No response code is defined for restart, so none is awaited here.
        /// </summary>
        public const byte GatewayRestart = 0x08;
        public const byte ConfigQuery = 0x09;

        public const byte FlashPageSizeQuery = 0x30;    // frage nach der Größe einer Flash-Page
        public const byte FlashErasedValueQuery = 0x31; // frage nach dem Wert im Flash-Speicher, wenn gelöscht
        public const byte FlashPageErase = 0x32;        // Flash-Seite löschen
        public const byte FlashPageWrite = 0x34;        // Flashseite schreiben
        /// <summary>
        /// The firmware download uses the flash range 0x30 and up, separate from the 0x05 to 0x07
        /// data download.
        /// </summary>
        public const byte DownloadFwStart = 0x35;       // Starte Download eines Firmware-Binaries
        public const byte DownloadFwData = 0x36;        // Download eines Firmware-Binaries - ein Block Daten
        public const byte DownloadFwEnd = 0x37;         // Ende des Firmware-Downloads

        public const byte VersionResponse = 0x81;

        public const byte ReadResponse = 0x83;
        public const byte DownloadEndResponse = 0x87;
       
        public const byte ConfigResponse = 0x89;
        public const byte FlashPageSizeResponse = 0xB0;
        public const byte FlashErasedValueResponse = 0xB1;
        /// <summary>
        /// Answer carries the checksum of the received firmware, held in GwChecksumme.
        /// </summary>
        public const byte DownloadFwEndResponse = 0xB7;
    }

    #region Responses

    /// <summary>
    /// Antwort auf die Frage nach der Größe der Page
    /// </summary>
    public class GwPageSize
    {
        public UInt64 PageSize = 0;

        public GwPageSize()
        {
        }
    }

    /// <summary>
    /// Antwort auf die Frage nach einem gelöschten Page-Word
    /// </summary>
    public class GwErasedValue
    {
        /// <summary>
        /// Value a flash cell reads when erased, as answered to FlashErasedValueQuery.
        /// </summary>
        public byte ErasedValue;

        public GwErasedValue()
        {
        }

    }
    #endregion

    /// <summary>
    /// Prüfsumme einer empfangenen Firmware
    /// </summary>
    public class GwChecksumme
    {
        public UInt16 Checksumme = 0;

        public GwChecksumme()
        {
        }
    }
}
