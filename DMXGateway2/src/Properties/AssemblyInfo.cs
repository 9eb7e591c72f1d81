using System.Reflection;
using System.Runtime.InteropServices;

// Allgemeine Informationen über die Assembly; Firma und Produkt bilden die Pfade von Profil und Log.
[assembly: AssemblyTitle("DMXGateway2")]
[assembly: AssemblyDescription("Konfiguration des KNX-DMX-Gateways")]
[assembly: AssemblyCompany("Musterfirma")]
[assembly: AssemblyProduct("DMXGateway2")]
[assembly: AssemblyCopyright("© 2012 Musterfirma")]
[assembly: ComVisible(false)]

// FormAbout zeigt Haupt- und Nebenversion sowie die Build-Nummer (vierter Teil).
[assembly: AssemblyVersion("2.0.0.1")]
[assembly: AssemblyFileVersion("2.0.0.1")]
