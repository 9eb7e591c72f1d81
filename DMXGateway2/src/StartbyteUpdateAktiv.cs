/*
 * Maps the firmware-update function names onto the GwFunktion values, so the update code and the
 * rest of the protocol share one set of byte codes.
 */
namespace DMXGateway2
{
    /// <summary>
    /// Funktionscodes des Firmware-Updates (ProtokollFirmware); die Werte stehen in GwFunktion.
    /// </summary>
    public static class StartbyteUpdateAktiv
    {
        /// <summary>
        /// This one name covers start, update-active and restart, all sent as GatewayRestart.
        /// </summary>
        public const byte StartInProgramm__StartUpdateAktiv_ReStart = GwFunktion.GatewayRestart;

        public const byte GetPageSize = GwFunktion.FlashPageSizeQuery;
        public const byte GetPageSizeResponse = GwFunktion.FlashPageSizeResponse;
        public const byte GetErasedValue = GwFunktion.FlashErasedValueQuery;
        public const byte GetErasedValueResponse = GwFunktion.FlashErasedValueResponse;
        public const byte EraseFlashMemory = GwFunktion.FlashPageErase;
        public const byte WriteFlashMemory = GwFunktion.FlashPageWrite;

        /// <summary>
        /// The download codes come as start, data, end and end response.
        /// </summary>
        public const byte DownloadFirmwareStart = GwFunktion.DownloadFwStart;
        public const byte DownloadFirmwareData = GwFunktion.DownloadFwData;
        public const byte DownloadFirmwareEnd = GwFunktion.DownloadFwEnd;
        public const byte DownloadFirmwareEndResponse = GwFunktion.DownloadFwEndResponse;
    }
}
