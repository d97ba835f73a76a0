/*
 * Tests the unit, use and structure master services: each test posts a list, reads it back and
 * compares the names in the order written. Units live in a project database made by CreateProject
 * and are chosen by BukenName, while use and structure are written to ＦＮ基本情報 with no BukenName.
 * The last test calls each writer with Connection(true) and then counts the rows with Sql to show
 * that reference mode stores nothing.
 */
using Xunit;
using static K_FN_SERVER.Tests.Server;

namespace K_FN_SERVER.Tests
{
    /// <summary>Unit (S120), use (S130) and structure (S140) masters.</summary>
    public class MasterTests
    {
        [Fact]
        public void UnitMasterIsSavedAndReadBackInTheProject()
        {
            // The project's database is named F100_ plus this name, as the direct query in the
            // reference-mode test shows.
            CreateProject("S120");
            var query = $"{{{Connection()},\"BukenName\":\"S120\"}}";
            // A new project holds no units, so the first read answers READ_NOTFOUND_DATA.
            Assert.Equal("S120_TANI.READ_NOTFOUND_DATA", Post("S120_TaniMaserMaintenance", "GetTaniList", query).Status);

            var save = Post("S120_TaniMaserMaintenance", "WriteTaniList",
                $"{{{Connection()},\"BukenName\":\"S120\",\"TaniMasterInf\":[{{\"TANI_CD\":1,\"TANI_NM\":\"m2\"}},{{\"TANI_CD\":2,\"TANI_NM\":\"箇所\"}}]}}");
            Assert.Equal("S120_TANI.COMPLETE_WRITE_DATA", save.Status);
            Assert.Equal("true", save.Body.Value);

            var read = Post("S120_TaniMaserMaintenance", "GetTaniList", query);
            Assert.Equal("S120_TANI.COMPLETE_READ_DATA", read.Status);
            Assert.Equal(new[] { "m2", "箇所" }, read.Values("TANI_NM"));

            // An empty list is refused with NOTTREE_WRITE_DATA and "false", unlike a
            // reference-mode write, which answers true.
            var empty = Post("S120_TaniMaserMaintenance", "WriteTaniList", $"{{{Connection()},\"BukenName\":\"S120\",\"TaniMasterInf\":[]}}");
            Assert.Equal("S120_TANI.NOTTREE_WRITE_DATA", empty.Status);
            Assert.Equal("false", empty.Body.Value);
        }

        [Fact]
        public void UseAndStructureMastersAreSavedAndReadBackInTheBasicDatabase()
        {
            // Clears both basic tables so the reads return only the two rows written below.
            Sql("ＦＮ基本情報", "DELETE FROM MST_YOTO; DELETE FROM MST_KOZO;");
            Assert.Equal("S130_YOTO.READ_NOTFOUND_DATA", Post("S130_YotoMaserMaintenance", "GetYotoList", $"{{{Connection()}}}").Status);
            Assert.Equal("S140_KOZO.READ_NOTFOUND_DATA", Post("S140_KozoMaserMaintenance", "GetKozoList", $"{{{Connection()}}}").Status);

            // Both writers take code/name pairs, and the reads return them in code order: 1, then
            // 2.
            Assert.Equal("S130_YOTO.COMPLETE_WRITE_DATA", Post("S130_YotoMaserMaintenance", "WriteYotoList",
                $"{{{Connection()},\"YotoMasterInf\":[{{\"YOTO_CD\":1,\"YOTO_NM\":\"事務所\"}},{{\"YOTO_CD\":2,\"YOTO_NM\":\"住宅\"}}]}}").Status);
            Assert.Equal("S140_KOZO.COMPLETE_WRITE_DATA", Post("S140_KozoMaserMaintenance", "WriteKozoList",
                $"{{{Connection()},\"KozoMasterInf\":[{{\"KOZO_CD\":1,\"KOZO_NM\":\"RC\"}},{{\"KOZO_CD\":2,\"KOZO_NM\":\"S\"}}]}}").Status);

            var yoto = Post("S130_YotoMaserMaintenance", "GetYotoList", $"{{{Connection()}}}");
            Assert.Equal("S130_YOTO.COMPLETE_READ_DATA", yoto.Status);
            Assert.Equal(new[] { "事務所", "住宅" }, yoto.Values("YOTO_NM"));
            var kozo = Post("S140_KozoMaserMaintenance", "GetKozoList", $"{{{Connection()}}}");
            Assert.Equal("S140_KOZO.COMPLETE_READ_DATA", kozo.Status);
            Assert.Equal(new[] { "RC", "S" }, kozo.Values("KOZO_NM"));
        }

        [Fact]
        public void ReferenceModeReportsASaveButWritesNothing()
        {
            CreateProject("S120REF");
            var tani = Post("S120_TaniMaserMaintenance", "WriteTaniList",
                $"{{{Connection(true)},\"BukenName\":\"S120REF\",\"TaniMasterInf\":[{{\"TANI_CD\":1,\"TANI_NM\":\"m\"}}]}}");
            // Reference mode still answers COMPLETE_WRITE_DATA and "true", yet the project's
            // MST_TANI stays at 0 rows.
            Assert.Equal("S120_TANI.COMPLETE_WRITE_DATA", tani.Status);
            Assert.Equal("true", tani.Body.Value);
            Assert.Equal("0", Sql("F100_S120REF", "SELECT COUNT(*) FROM MST_TANI"));

            // MST_YOTO is not cleared in this test, so the count taken before the writes is the
            // baseline.
            var before = Sql("ＦＮ基本情報", "SELECT COUNT(*) FROM MST_YOTO");
            Assert.Equal("S130_YOTO.COMPLETE_WRITE_DATA", Post("S130_YotoMaserMaintenance", "WriteYotoList",
                $"{{{Connection(true)},\"YotoMasterInf\":[{{\"YOTO_CD\":9,\"YOTO_NM\":\"x\"}}]}}").Status);
            Assert.Equal("S140_KOZO.COMPLETE_WRITE_DATA", Post("S140_KozoMaserMaintenance", "WriteKozoList",
                $"{{{Connection(true)},\"KozoMasterInf\":[{{\"KOZO_CD\":9,\"KOZO_NM\":\"x\"}}]}}").Status);
            Assert.Equal(before, Sql("ＦＮ基本情報", "SELECT COUNT(*) FROM MST_YOTO"));
        }
    }
}
