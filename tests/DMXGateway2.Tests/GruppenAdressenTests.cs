/*
 * Checks the KNXBasics group address model. Adding a sub group creates any missing parents, and
 * values are built, split and merged for two- and three-level addresses. Deleting a main group
 * removes everything below it, and the ETS3 import keeps the groups read before a faulty line.
 * Each test builds its own GroupAddrs, fills it through Add or the import, and then inspects the
 * public lists liMainGroup, liMiddleGroup and liSubGroup.
 */
using System.IO;
using KNXBasics;
using Xunit;

namespace DMXGateway2.Tests
{
    /// <summary>
    /// Gruppenadress-Struktur von KNXBasics: anlegen, zerlegen, zusammenfügen, löschen, ETS3-Import.
    /// </summary>
    public class GruppenAdressenTests
    {
        [Fact]
        public void DreistufigeUntergruppeLegtFehlendeElternAn()
        {
            GroupAddrs ga = new GroupAddrs();
            Assert.True(ga.Add(new MainGroup("Licht", GroupAddrs.BuildMaingroupValue(1))));
            Assert.True(ga.Add(new SubGroup("Decke", GroupAddrs.BuildSubgroupValue(1, 2, 3), KNXObjectType.Schalter)));
            // A second sub group with the value 1/2/3 is refused with false, even under another
            // name, because the value is what counts as a duplicate.
            Assert.False(ga.Add(new SubGroup("Doppelt", GroupAddrs.BuildSubgroupValue(1, 2, 3))));

            Assert.Single(ga.liMainGroup);
            Assert.Equal("Licht", ga.liMainGroup[0].Name);
            Assert.Single(ga.liMiddleGroup);
            // Only the main group was added explicitly, so Add created middle group 1/2 itself
            // with DefaultGroupName; a middle group prints its missing sub part as "-".
            Assert.Equal(GroupAddrs.DefaultGroupName, ga.liMiddleGroup[0].Name);
            Assert.Equal("1/2/-", ga.liMiddleGroup[0].AddrToString());
            Assert.Equal("1/2/3", ga.liSubGroup[0].AddrToString(false));
        }

        [Fact]
        public void ZweistufigeAdresseWirdAngelegtZerlegtUndZusammengefuegt()
        {
            // In the two-level KNX layout the main group sits above the lower 11 bits, so 3 << 11
            // = 0x1800, plus 300 = 0x12C, gives 0x192C.
            ushort uWert = GroupAddrs.BuildSubgroupValue(3, 300);
            Assert.Equal(0x192C, uWert);
            ushort uMain, uSub, uNeu;
            GroupAddrs.SplitSubgroupValue(uWert, out uMain, out uSub);
            Assert.Equal(3, uMain);
            Assert.Equal(300, uSub);
            GroupAddrs.MergeSubgroupValue(out uNeu, uMain, uSub);
            Assert.Equal(uWert, uNeu);
            GroupAddrs ga = new GroupAddrs();
            // With Is2Stufig passed to AddrToString the address prints as main/sub; Add also
            // creates the missing main group 3, which prints as 3/-.
            ga.Is2Stufig = true;
            Assert.True(ga.Add(new SubGroup("Spot", uWert)));
            Assert.Equal("3/300", ga.liSubGroup[0].AddrToString(ga.Is2Stufig));
            Assert.Equal("3/-", ga.liMainGroup[0].AddrToString(ga.Is2Stufig));

            ushort uMiddle;
            // This is the three-level round trip: splitting into 4, 5, 6 and merging back must
            // give the same value.
            GroupAddrs.SplitSubgroupValue(GroupAddrs.BuildSubgroupValue(4, 5, 6), out uMain, out uMiddle, out uSub);
            GroupAddrs.MergeSubgroupValue(out uNeu, uMain, uMiddle, uSub);
            Assert.Equal("4/5/6", new SubGroup("x", uNeu).AddrToString(false));
        }

        [Fact]
        public void LoeschenEinerHauptgruppeNimmtDieKinderMit()
        {
            GroupAddrs ga = new GroupAddrs();
            ga.Add(new SubGroup("a", GroupAddrs.BuildSubgroupValue(1, 1, 1)));
            ga.Add(new SubGroup("b", GroupAddrs.BuildSubgroupValue(1, 2, 1)));
            ga.Add(new SubGroup("c", GroupAddrs.BuildSubgroupValue(2, 1, 1)));

            // Deleting main group 1 must take middle groups 1/1 and 1/2 and sub groups a and b
            // with it, so only c under main group 2 is left.
            ga.Del(ga.GetMainGroupByValue(GroupAddrs.BuildMaingroupValue(1)));

            Assert.Single(ga.liMainGroup);
            Assert.Single(ga.liMiddleGroup);
            Assert.Single(ga.liSubGroup);
            Assert.Equal("c", ga.liSubGroup[0].Name);
        }

        [Fact]
        public void Ets3ImportLiestFormat31UndBrichtBeiFehlerhafterZeileAb()
        {
            string sDatei = Path.GetTempFileName();
            // A header line comes first, then one line each for a main, middle and sub group in
            // format 3.1 with semicolons; the fourth data line has "x" as its sub part.
            File.WriteAllLines(sDatei, new string[] {
                "\"Main\";\"Middle\";\"Sub\";\"Address\"",
                "\"Licht\"; ; ;\"1/-/-\"",
                " ;\"EG\"; ;\"1/2/-\"",
                " ; ;\"Decke\";\"1/2/3\"",
                " ; ;\"Kaputt\";\"1/2/x\"",
                " ; ;\"Danach\";\"1/2/4\"" });

            GroupAddrs ga = new GroupAddrs();
            bool? fImportErgebnis = null;
            ga.ImportEvent += (s, e) => fImportErgebnis = e.Result;
            // The import stops at the bad line, so "Danach" after it is never added while the
            // groups before it stay. The false result arrives both as the return value and through
            // ImportEvent.
            bool bResult = ga.EtsImportFromFile(sDatei, ETS3ImportFormat.Format31, ETS3ImportTrennzeichen.Semikolon, true);

            Assert.False(bResult);
            Assert.Equal(false, fImportErgebnis);
            Assert.Equal("Licht", ga.liMainGroup[0].Name);
            Assert.Equal("EG", ga.liMiddleGroup[0].Name);
            Assert.Single(ga.liSubGroup);
            Assert.Equal("Decke", ga.liSubGroup[0].Name);
            Assert.Equal(GroupAddrs.BuildSubgroupValue(1, 2, 3), ga.liSubGroup[0].Value);
        }
    }
}
