namespace DMXGateway2
{
    /// <summary>
    /// Antwortcodes des Gateways als Zeichen; die Werte stehen in GwFunktion.
    /// "INFO" ist die Antwort auf CONFIG_GET.
    /// </summary>
    public static class ValuesGateway
    {
        public const char CHR_ANTWORT_VERSION_READ = (char)GwFunktion.VersionResponse;
        public const char CHR_ANTWORT_MEMORY_READ = (char)GwFunktion.ReadResponse;
        public const char CHR_ANTWORT_DOWNLOAD_STOP = (char)GwFunktion.DownloadEndResponse;
        public const char CHR_ANTWORT_INFO_READ = (char)GwFunktion.ConfigResponse;
    }
}
