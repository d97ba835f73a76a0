/*
 * Drives the finish–spec link, figure, fittings-related and learning master services through Post
 * and checks each reply's status, its body value and the rows read back. Every test first empties
 * the tables it touches in ＦＮ基本情報, or rebuilds the name master through
 * NameMasterTests.MakeDatabase, so the asserts see only the rows the test writes. Local Save and
 * Links helpers wrap one request shape each. Calls with Connection(true) exercise reference mode,
 * and the follow-up reads and row counts show that nothing was stored.
 */
using Xunit;
using static K_FN_SERVER.Tests.Server;

namespace K_FN_SERVER.Tests
{
    /// <summary>Finish–spec link (S110), figure (S170), fittings-related (S180) and learning (S190) masters.</summary>
    public class MasterMaintenanceTests
    {
        /// <summary>
        /// Differs from the name master of NameMasterTests, so each class drops and recreates only
        /// its own copy.
        /// </summary>
        private const string Master = "F100_T8M名称";

        [Fact]
        public void FinishSpecLinksAreSavedPerFinishAndReadBack()
        {
            // Rebuilds the name master from the scripts in db/meisho, so the finish and spec name
            // tables hold only the rows inserted next.
            NameMasterTests.MakeDatabase(Master, "meisho");
            // One finish name and two spec names, all under subject 1; the spec codes 1 and 2 give
            // the order the spec list is expected in.
            Sql(Master, "INSERT INTO MST_SHIAGE_NM VALUES (1, 1, '床'); INSERT INTO MST_KIKAKU_NM VALUES (1, 1, '長尺'), (1, 2, 'タイル');");
            // Empties the link table so that Links returns only what Save writes.
            Sql("ＦＮ基本情報", "DELETE FROM MST_SHIAGE_KIKAKU_KANRENZUKE;");
            // ShoriKubun 1 with MeishoMasterName points both list reads at the name master built
            // above.
            var names = $"{{{Connection()},\"ShoriKubun\":1,\"MeishoMasterName\":\"{Master}\"}}";
            var shiage = Post("S110_ShiageKikakuKanrenzukeMaster", "GetShiageList", names);
            Assert.Equal("S110_GET_SHIAGE_LIST.SchRK1", shiage.Status);
            Assert.Equal(new[] { "床" }, shiage.Values("SHIAGE_NM"));
            Assert.Equal(new[] { "長尺", "タイル" }, Post("S110_ShiageKikakuKanrenzukeMaster", "GetKikakuList", names).Values("KIKAKU_NM"));

            // Returns only the body value; as the comment further down states, "false" means saved
            // and "true" means not saved.
            string Save(string links, bool referenceMode = false) => Post("S110_ShiageKikakuKanrenzukeMaster", "WriteShiageKikakuKanrenzukeList",
                $"{{{Connection(referenceMode)},\"ShiageKikakuKanrenzukeInf\":[{links}]}}").Body.Value;
            // Reads the spec codes linked to subject 1, finish 1; the service is a parameter, so
            // the same query runs against S110 and Z130.
            string[] Links(string service) => Post(service, "GetShiageKikakuKanrenzukeList",
                $"{{{Connection()},\"KamokuCodeKbn\":1,\"ShiageMeishoCodeKbn\":1}}").Values("KIKAKU_NM_CD_KBN");
            // An unclosed object prefix: in $"{link}1}}" the doubled brace yields one "}", giving
            // {"SHIAGE_NM_KAMOKU_CD_KBN":1,"SHIAGE_NM_CD_KBN":1,"KIKAKU_NM_CD_KBN":1}.
            const string link = "{\"SHIAGE_NM_KAMOKU_CD_KBN\":1,\"SHIAGE_NM_CD_KBN\":1,\"KIKAKU_NM_CD_KBN\":";
            Assert.Equal("false", Save($"{link}1}},{link}2}}"));
            Assert.Equal(new[] { "1", "2" }, Links("S110_ShiageKikakuKanrenzukeMaster"));
            // Saving only spec 2 replaces the whole earlier set for this finish, so code 1 is
            // gone; Z130 reads the same stored links.
            Assert.Equal("false", Save($"{link}2}}"));
            Assert.Equal(new[] { "2" }, Links("Z130_ShiageKikaku"));

            // nothing to save, reference mode and a failed connection answer true (= not saved)
            Assert.Equal("true", Save(""));
            // Reference mode with one row, link 1, also answers "true"; the final read still
            // showing only "2" confirms nothing was written.
            Assert.Equal("true", Save($"{link}1}}", true));
            // Swaps the password member for "x" so the connection is refused; the reply status
            // ends in None, and the body is "true" like any unsaved write.
            var refused = Post("S110_ShiageKikakuKanrenzukeMaster", "WriteShiageKikakuKanrenzukeList",
                $"{{{Connection().Replace($"\"Password\":\"{Password}\"", "\"Password\":\"x\"")},\"ShiageKikakuKanrenzukeInf\":[{link}1}}]}}");
            Assert.Equal(("S110_WRITE_SHIAGE_KIKAKU_KANRENZUKE_LIST.None", "true"), (refused.Status, refused.Body.Value));
            Assert.Equal(new[] { "2" }, Links("S110_ShiageKikakuKanrenzukeMaster"));
        }

        [Fact]
        public void FigureMasterIsSavedAsFourTablesAndReadBack()
        {
            // Clears all four figure tables, so the first read answers READ_NOTFOUND_DATA.
            Sql("ＦＮ基本情報", "DELETE FROM MST_SUGATAZU_HONTAI; DELETE FROM MST_SUGATAZU_HONTAI_KIKAKU; DELETE FROM MST_SUGATAZU_MAWARI; DELETE FROM MST_SUGATAZU_MAWARI_KIKAKU;");
            var query = $"{{{Connection()}}}";
            Assert.Equal("S170_SUGATAZU_MASTER_MAINTENANCE.READ_NOTFOUND_DATA", Post("S170_SugatazuMasterMaintenance", "GetSugatazuHontaiInf", query).Status);

            // One row per table, all under fittings shape type 1; body specs are ordered by
            // NARABI_JUN, and surroundings are keyed by MAWARI_NO.
            var figure = "\"SugatazuHontaiInf\":[{\"TATEGU_KEIJO_TYPE_CD\":1,\"SUGATAZU_NM\":\"片開き\"}]," +
                         "\"SugatazuHontaiKikakuInf\":[{\"TATEGU_KEIJO_TYPE_CD\":1,\"NARABI_JUN\":1,\"KIKAKU_NM\":\"W900\"}]," +
                         "\"SugatazuMawariInf\":[{\"TATEGU_KEIJO_TYPE_CD\":1,\"MAWARI_NO\":1,\"SHIAGE_NM\":\"枠\"}]," +
                         "\"SugatazuMawariKikakuInf\":[{\"TATEGU_KEIJO_TYPE_CD\":1,\"MAWARI_NO\":1,\"NARABI_JUN\":1,\"KIKAKU_NM\":\"SUS\"}]";
            // Here "true" is the answer of a successful save, the opposite of the S110 writer
            // above.
            Assert.Equal("true", Post("S170_SugatazuMasterMaintenance", "WriteSugatazuMasterInf", $"{{{Connection()},{figure}}}").Body.Value);
            // Each tuple names a getter, the column it returns and the single value written to its
            // table.
            foreach (var (method, name, value) in new[] { ("GetSugatazuHontaiInf", "SUGATAZU_NM", "片開き"), ("GetSugatazuHontaiKikakuInf", "KIKAKU_NM", "W900"),
                                                          ("GetSugatazuMawariInf", "SHIAGE_NM", "枠"), ("GetSugatazuMawariKikakuInf", "KIKAKU_NM", "SUS") })
            {
                var read = Post("S170_SugatazuMasterMaintenance", method, query);
                Assert.Equal("S170_SUGATAZU_MASTER_MAINTENANCE.COMPLETE_READ_DATA", read.Status);
                Assert.Equal(new[] { value }, read.Values(name));
            }

            // A reference-mode write with an empty body list also answers "true"; the count of 1
            // shows the saved figure was not cleared.
            Assert.Equal("true", Post("S170_SugatazuMasterMaintenance", "WriteSugatazuMasterInf", $"{{{Connection(true)},\"SugatazuHontaiInf\":[]}}").Body.Value);
            Assert.Equal("1", Sql("ＦＮ基本情報", "SELECT COUNT(*) FROM MST_SUGATAZU_HONTAI"));
        }

        [Fact]
        public void FittingsRelatedMasterIsKeptInTheBasicDatabaseOrInAProject()
        {
            NameMasterTests.MakeDatabase(Master, "meisho");
            // Finish code 7 and spec code 8 under subject 3 feed the two name lists read at the
            // end.
            Sql(Master, "INSERT INTO MST_SHIAGE_NM VALUES (3, 7, '額縁'); INSERT INTO MST_KIKAKU_NM VALUES (3, 8, '木製');");
            // The project database receives the second save, the one that sends BukenName.
            MakeProjectDatabase("T8T");
            Sql("ＦＮ基本情報", "DELETE FROM MST_TATEGU_KANREN;");
            // Search keys that carry the same values as the columns Row writes, so a read finds
            // the saved row.
            const string keys = "\"GlassFlag\":true,\"NaigaiKbn\":1,\"KamokuCodeKbn\":3,\"ShukeiCode\":4,\"TateguKeijoType\":5,\"HabakiKetujoFlag\":false";
            string Row(int shiage) => "{\"GARASU_FLG\":true,\"NAIGAI_KBN\":1,\"HONTAI_KAMOKU_CD_KBN\":3,\"HONTAI_SHUKEI_CD_KBN\":4,\"TATEGU_KEIJO_TYPE_CD\":5," +
                                      $"\"HABAKI_KETSUJO_FLG\":false,\"SHIAGE_NM_CD_KBN\":{shiage},\"KIKAKU_NM_CD_KBN\":8}}";
            // The first pass omits BukenName and saves finish 7 in the basic database. The second
            // pass saves finish 9 in project T8T. Each read returning only its own code shows the
            // two stores are kept apart.
            foreach (var (project, shiage) in new[] { ("", 7), (",\"BukenName\":\"T8T\"", 9) })
            {
                var save = Post("S180_TateguKanrenMasterMaintenance", "WriteTateguKanrenInf", $"{{{Connection()}{project},\"TateguKanrenMasterInf\":[{Row(shiage)}]}}");
                Assert.Equal("S180_WRITE_TATEGU_KANREN_INF.SUCCESS", save.Status);
                var read = Post("S180_TateguKanrenMasterMaintenance", "GetTateguKanrenInf", $"{{{Connection()}{project},{keys}}}");
                Assert.Equal("S180_GET_TATEGU_KANREN_INF.SUCCESS", read.Status);
                Assert.Equal(new[] { shiage.ToString() }, read.Values("SHIAGE_NM_CD_KBN"));
            }
            // Only GlassFlag holds "true", so the Replace sets it to false; no stored row matches,
            // and the list comes back empty.
            Assert.Empty(Post("S180_TateguKanrenMasterMaintenance", "GetTateguKanrenInf", $"{{{Connection()},{keys.Replace("true", "false")}}}").Values("SHIAGE_NM_CD_KBN"));

            var names = $"{{{Connection()},\"ShoriKubun\":1,\"MeishoMasterName\":\"{Master}\"}}";
            var shiageNames = Post("S180_TateguKanrenMasterMaintenance", "GetShiageNmList", names);
            Assert.Equal("S180_GET_SHIAGE_NM_LIST.SUCCESS", shiageNames.Status);
            Assert.Equal(new[] { "額縁" }, shiageNames.Values("SHIAGE_NM"));
            Assert.Equal(new[] { "木製" }, Post("S180_TateguKanrenMasterMaintenance", "GetKikakuNmList", names).Values("KIKAKU_NM"));
        }

        [Fact]
        public void LearningMasterAddsNewPairsRefusesKnownOnesAndDeletes()
        {
            // Empties the learning table so the first read reports the empty status.
            Sql("ＦＮ基本情報", "DELETE FROM MST_GAKUSHU;");
            var query = $"{{{Connection()}}}";
            Assert.Equal("S190_GET_GAKUSHU_MST_INF.EMP_GAKUSHU_MST_INF", Post("S190_GakushuMaster", "GetGakushuMasterInf", query).Status);

            // ShoriKbn 1 adds and 2 deletes the one finish/spec pair 床/長尺.
            Reply Save(int shoriKbn, bool referenceMode = false) => Post("S190_GakushuMaster", "WriteGakushuMasterInf",
                $"{{{Connection(referenceMode)},\"ShoriKbn\":{shoriKbn},\"GakushuMasterInf\":[{{\"SHIAGE_NM\":\"床\",\"KIKAKU_NM\":\"長尺\"}}]}}");
            var added = Save(1);
            Assert.Equal("S190_SET_GAKUSHU_MST_INF.OK", added.Status);
            Assert.Equal("true", added.Body.Value);
            var read = Post("S190_GakushuMaster", "GetGakushuMasterInf", query);
            Assert.Equal("S190_GET_GAKUSHU_MST_INF.HAS_GAKUSHU_MST_INF", read.Status);
            Assert.Equal(new[] { "長尺" }, read.Values("KIKAKU_NM"));

            // Adding a pair that is already stored answers NG with body "false".
            var again = Save(1);
            Assert.Equal("S190_SET_GAKUSHU_MST_INF.NG", again.Status);
            Assert.Equal("false", again.Body.Value);
            // A reference-mode delete answers "false", and the count stays at 1.
            Assert.Equal("false", Save(2, true).Body.Value);
            Assert.Equal("1", Sql("ＦＮ基本情報", "SELECT COUNT(*) FROM MST_GAKUSHU"));
            Assert.Equal("true", Save(2).Body.Value);
            Assert.Equal("S190_GET_GAKUSHU_MST_INF.EMP_GAKUSHU_MST_INF", Post("S190_GakushuMaster", "GetGakushuMasterInf", query).Status);
        }
    }
}
