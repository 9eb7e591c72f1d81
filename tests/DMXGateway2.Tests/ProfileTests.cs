/*
 * Writes one key through ProfileIniDatei in read-write mode, flushes, closes and checks the raw
 * file for the section. It then reads the key back with a second instance, where a missing key or
 * a missing section both yield the given default.
 */
using System;
using System.IO;
using ProfileInfo;
using Xunit;

namespace DMXGateway2.Tests
{
    /// <summary>
    /// Ini-Klassen von ProfileInfo: Wert schreiben, auf die Datei bringen und wieder lesen.
    /// </summary>
    public class ProfileTests
    {
        [Fact]
        public void WertWirdGespeichertUndFehlenderSchluesselGibtDefault()
        {
            // The GUID folder does not exist yet, so the test also expects the writing instance to
            // create it.
            string sDatei = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "Test.ini");

            ProfileIniDatei ini = new ProfileIniDatei(sDatei);
            ini.ReadWrite = true;
            ini.Open();
            ini.putString("Project", "Last", "C:\\Projekt.dmxgw2");
            ini.Flush();
            ini.Close();

            Assert.Contains("[Project]", File.ReadAllText(sDatei));

            ProfileIniDatei neu = new ProfileIniDatei(sDatei);
            neu.Open();
            Assert.Equal("C:\\Projekt.dmxgw2", neu.getString("Project", "Last", ""));
            Assert.Equal("vorgabe", neu.getString("Project", "Fehlt", "vorgabe"));
            Assert.Equal("vorgabe", neu.getString("Fehlt", "Last", "vorgabe"));
        }
    }
}
