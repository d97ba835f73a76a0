/*
 * Exercises the docking service, which copies sections of a source project into a target's WK_
 * work tables, applies them to the target's real tables and clears them. MakeSource seeds one row
 * per section, and Stage calls WriteDockingWork plus the section name for each. SectionRows reads
 * one value per section joined by '|', so one assert compares a whole staged or applied state with
 * SourceRows. Each test uses its own lettered pair of databases, so no test depends on another's
 * rows. The tests also cover staging through client objects, mismatch listing, add versus
 * overwrite, and option merging.
 */
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using K_FN_COMMON_LIB.DataObject.DObject;
using K_FN_COMMON_LIB.DataObject.WebService;
using Xunit;
using static K_FN_SERVER.Tests.Server;

namespace K_FN_SERVER.Tests
{
    /// <summary>Docking (O010_DockingMenu): stage sections of a source project in the target's work tables, apply them, clear them.</summary>
    public class DockingTests
    {
        /// <summary>
        /// Service name; Status strips its prefix from replies.
        /// </summary>
        private const string Service = "O010_DockingMenu";

        /// <summary>One value of each section, as SectionRows reads them.</summary>
        private const string SourceRows = "MOTO|v|7|ショット|c|元工事|内部|建築|A|細目|2|額縁|モルタル|t=20|事務室|F1|2.5000|倉庫|OP|F1|建築,設備|m2";

        /// <summary>
        /// Builds one SELECT CONCAT_WS('|', (SELECT ...), ...) of 22 scalar subqueries, where
        /// prefix "WK_" reads the work tables and "" the real ones. Each subquery must return at
        /// most one row, so the MST_SHUMOKU_NM names are joined by GROUP_CONCAT in code order.
        /// CONCAT_WS skips NULLs, which makes the result "" when every table is empty.
        /// </summary>
        private static string SectionRows(string name, string prefix) => Sql($"F100_{name}", "SELECT CONCAT_WS('|'," + string.Join(",", new[] {
            "COM_MEISHO_MST_DB FROM {0}MST_COM_OPTION", "OPT_VALUE_1 FROM {0}MST_CALC_OPTION", "MINUS_BUI_CD_KBN FROM {0}MST_MINUS_BUI",
            "SHOT_BUI_NM FROM {0}MST_SHOT_BUI", "FILE_NM FROM {0}MST_COMPASS_OPTION", "KOJI_NM FROM {0}GAIYO1", "SHIAGE_KBN_NM FROM {0}SHIAGE_KBN_SETEI",
            "KAMOKU_NM FROM {0}GAIYO3_KAMOKU", "TYPE_NM FROM {0}GAIYO3_TYPE", "SAIMOKU_NM FROM {0}SAIMOKU", "KASHO FROM {0}TATEGU_HONTAI",
            "SHIAGE_NM_JODAN FROM {0}TATEGU_MAWARI", "SHIAGE_NM_JODAN FROM {0}SHIAGE_LIST", "KIKAKU_NM_JODAN FROM {0}SHIAGE_LIST_KIKAKU",
            "HEYA_NM FROM {0}SHIAGE_HEYA", "SHIAGE_CD FROM {0}SHIAGE_HIROI", "Y FROM {0}SHOT_ZAHYO", "HEYA_NM FROM {0}MOKUZAI_HEYA",
            "KIKAKU_NM_JODAN FROM {0}MOKUZAI_TOSO_KIKAKU", "SHIAGE_CD FROM {0}SHIAGE_HEYA_TEIKEI",
            "GROUP_CONCAT(SHUMOKU_NM ORDER BY SHUMOKU_CD_KBN) FROM {0}MST_SHUMOKU_NM", "TANI_NM FROM {0}MST_TANI" }
            .Select(s => "(SELECT " + string.Format(s, prefix) + ")")) + ")");

        /// <summary>
        /// Creates the source database and inserts one row into each table SectionRows reads, two
        /// into MST_SHUMOKU_NM, with the values spelled out in SourceRows.
        /// </summary>
        private static void MakeSource(string name)
        {
            MakeProjectDatabase(name);
            Sql($"F100_{name}", @"
INSERT INTO MST_COM_OPTION (COM_NAIBU_SHIAGE_SHUKEI_KBN, COM_GAIBU_SHIAGE_SHUKEI_KBN, COM_ZATSU_SHIAGE_SHUKEI_KBN, COM_SHIAGE_DEF_NAIBU, COM_MEISHO_MST_DB)
  VALUES (1, 2, 3, 4, 'MOTO');
INSERT INTO MST_CALC_OPTION (SHORI_KBN, OPT_KBN, OPT_CD, OPT_VALUE_1) VALUES (1, 22, 1, 'v');
INSERT INTO MST_MINUS_BUI (BUI_CD_KBN, MINUS_BUI_CD_KBN) VALUES (1, 7);
INSERT INTO MST_SHOT_BUI (SHOT_BUI_CD, SHOT_BUI_NM) VALUES (1, 'ショット');
INSERT INTO MST_COMPASS_OPTION (FILE_NM, SHUKEI_KBN) VALUES ('c', 1);
INSERT INTO GAIYO1 (KOJI_NM) VALUES ('元工事');
INSERT INTO SHIAGE_KBN_SETEI (SHIAGE_KBN, SHIAGE_KBN_NM) VALUES (1, '内部');
INSERT INTO GAIYO3_KAMOKU (NAIGAI_KBN, SHIAGE_KBN, KAMOKU_NM) VALUES (1, 1, '建築');
INSERT INTO GAIYO3_TYPE (TYPE_NO, TYPE_NM) VALUES (1, 'A');
INSERT INTO SAIMOKU (SAIMOKU_CD, SAIMOKU_NM, SHIAGE_LIST_TAISHO_FLG) VALUES (1, '細目', 1);
INSERT INTO TATEGU_HONTAI (TATEGU_KIGO_CD, KASHO) VALUES (1, '2');
INSERT INTO TATEGU_MAWARI (MAWARI_NO, SHIAGE_NM_JODAN, TATEGU_KIGO_CD) VALUES (1, '額縁', 1);
INSERT INTO SHIAGE_LIST (SHIAGE_LIST_NO, BUI_CD_KBN, SHIAGE_CD, SHIAGE_NM_JODAN, KAMOKU_CD_KBN) VALUES (1, 1, 'F1', 'モルタル', 3);
INSERT INTO SHIAGE_LIST_KIKAKU (SHIAGE_LIST_NO, NARABI_JUN, KIKAKU_NM_JODAN) VALUES (1, 1, 't=20');
INSERT INTO SHIAGE_HEYA (HEYA_NM, SHIAGE_HEYA_NO) VALUES ('事務室', 1);
INSERT INTO SHIAGE_HIROI (SHIAGE_HEYA_NO, HIROI_NO, SHIAGE_CD) VALUES (1, 1, 'F1');
INSERT INTO SHOT_ZAHYO (SHIAGE_HEYA_NO, SHOT_NO, X, Y, ZAHYO_NO) VALUES (1, 1, 1.5, 2.5, 1);
INSERT INTO MOKUZAI_HEYA (HEYA_NM, MOKUZAI_HEYA_NO) VALUES ('倉庫', 1);
INSERT INTO MOKUZAI_TOSO_KIKAKU (KIKAKU_NM_JODAN, MOKUZAI_HEYA_NO, NARABI_JUN, TOSO_NO) VALUES ('OP', 1, 1, 1);
INSERT INTO SHIAGE_HEYA_TEIKEI (BUI_CD_KBN, SHIAGE_CD) VALUES (1, 'F1');
INSERT INTO MST_SHUMOKU_NM (SHUMOKU_CD_KBN, SHUMOKU_NM) VALUES (1, '建築'), (2, '設備');
INSERT INTO MST_TANI (TANI_CD, TANI_NM) VALUES (1, 'm2');");
        }

        /// <summary>
        /// Connection and project name only, for calls that touch just the target.
        /// </summary>
        private static string Query(string name) => $"{{{Connection()},\"BukenName\":\"{name}\"}}";

        /// <summary>
        /// Source and target plus the section flags; every flag except ShiageListFlg is fixed true.
        /// </summary>
        private static string Pair(string moto, string saki, bool shiageList = true) =>
            $"{{\"BaseMoto\":{Query(moto)},\"BaseSaki\":{Query(saki)},\"ShiageListFlg\":{(shiageList ? "true" : "false")},\"TateguHiroiFlg\":true,\"MokuzaiHiroiFlg\":true}}";

        /// <summary>
        /// Drops the service prefix so asserts compare only the result word; a reply without a
        /// status gives null.
        /// </summary>
        private static string Status(string method, string json) => Post(Service, method, json).Status?.Replace("O010_DOCKING_MENU.", "");

        /// <summary>Stages the given sections (all when none are named) from moto in saki's work tables, server to server.</summary>
        private static void Stage(string moto, string saki, params string[] sections)
        {
            // The default list has 14 sections and leaves out ShiageKbnSeteiComOptionSet.
            // MeishoTsuika answers NOMAL, spelled as the server returns it, and the others answer
            // SUCCESS.
            foreach (var section in sections.Length > 0 ? sections : new[] { "ComOption", "CalcOption", "CompassOption", "Gaiyo1", "ShiageKbnSetei",
                         "Gaiyo3Kamoku", "Gaiyo3Type", "Saimoku", "TateguHiroi", "ShiageList", "ShiageHiroi", "MokuzaiHiroi", "ShiageHyo", "MeishoTsuika" })
                Assert.Equal(section == "MeishoTsuika" ? "NOMAL" : "SUCCESS", Status("WriteDockingWork" + section, Pair(moto, saki)));
        }

        [Fact]
        public void SectionsAreStagedServerToServer()
        {
            MakeSource("O010A_MOTO");
            MakeProjectDatabase("O010A_SAKI");
            Stage("O010A_MOTO", "O010A_SAKI");
            Assert.Equal(SourceRows, SectionRows("O010A_SAKI", "WK_"));
            // Staging touches only work tables, so the target's real tables stay empty.
            Assert.Equal("", SectionRows("O010A_SAKI", ""));
        }

        [Fact]
        public void SectionsAreStagedThroughTheClient()
        {
            MakeSource("O010B_MOTO");
            MakeProjectDatabase("O010B_SAKI");
            // Reads each section as a client would and merges the parts into one object. Only
            // non-null properties are copied, so a later part does not wipe an earlier one. Bool
            // properties are skipped because a boxed false is never null and would otherwise be
            // copied over each time.
            var serializer = new DataContractSerializer(typeof(WsShiageDockingData));
            var data = new WsShiageDockingData();
            foreach (var read in new[] { "ComOption", "CalcOption", "CompassOption", "Gaiyo1", "ShiageKbnSetei", "ShiageKbnSeteiComOptionSet", "Gaiyo3Kamoku",
                         "Gaiyo3Type", "Saimoku", "TateguHiroi", "ShiageList", "ShiageHiroi", "MokuzaiHiroi", "ShiageHyo", "MeishoTsuika" })
            {
                var reply = Post(Service, "ReadDocking" + read, Pair("O010B_MOTO", "O010B_SAKI"));
                // Sections differ in which of these two statuses they answer.
                Assert.Contains(reply.Status, new[] { "O010_DOCKING_MENU.SUCCESS", "O010_DOCKING_MENU.NORMAL_END" });
                var part = serializer.ReadObject(reply.Body.CreateReader());
                foreach (var property in typeof(WsShiageDockingData).GetProperties().Where(p => p.GetValue(part) != null && p.PropertyType != typeof(bool)))
                    property.SetValue(data, property.GetValue(part));
            }
            // Every bool property of the merged object is then set true.
            foreach (var check in typeof(WsShiageDockingData).GetProperties().Where(p => p.PropertyType == typeof(bool)))
                check.SetValue(data, true);
            var connection = new DObjDBConnectionInfo { InstanceName = Instance, UserName = User, Password = Password };
            data.baseMotoSaki = new WsDockingFromToDBInf
            {
                BaseMoto = new WsQueryBukenBase { DBConnection = connection, BukenName = "O010B_MOTO" },
                BaseSaki = new WsQueryBukenBase { DBConnection = connection, BukenName = "O010B_SAKI" },
                ShiageListFlg = true,
            };
            // The merged object goes back as the JSON body of a single WriteDockingWork call,
            // which answers DOCKING_OK.
            var json = new MemoryStream();
            new DataContractJsonSerializer(typeof(WsShiageDockingData)).WriteObject(json, data);

            Assert.Equal("DOCKING_OK", Status("WriteDockingWork", Encoding.UTF8.GetString(json.ToArray())));
            Assert.Equal(SourceRows, SectionRows("O010B_SAKI", "WK_"));
            Assert.Equal("MOTO", data.comInfMoto.Single().COM_MEISHO_MST_DB); // ShiageKbnSeteiComOptionSet reads both sets
        }

        [Fact]
        public void FinishMismatchesAreListedBeforeApplying()
        {
            MakeSource("O010C_MOTO");
            MakeProjectDatabase("O010C_SAKI");
            // The target's first row shares code F1 with the source but has another name; its
            // second row has the source's name under another part.
            Sql("F100_O010C_SAKI", "INSERT INTO SHIAGE_LIST (SHIAGE_LIST_NO, BUI_CD_KBN, SHIAGE_CD, SHIAGE_NM_JODAN) VALUES (1, 1, 'F1', 'タイル'), (2, 2, 'F1', 'モルタル');");
            Stage("O010C_MOTO", "O010C_SAKI", "ShiageList");

            var reply = Post(Service, "ReadDockingShiageFuichiCheckList", Query("O010C_SAKI"));
            Assert.Equal("O010_DOCKING_MENU.NORMAL_END", reply.Status);
            // Only one mismatch comes back: code F1 with the source name モルタル and the target name
            // タイル.
            Assert.Equal(new[] { "F1", "モルタル", "タイル" }, new[] { "SHIAGE_CD", "MOTO_SHIAGE_NM_JODAN", "SAKI_SHIAGE_NM_JODAN" }.SelectMany(reply.Values));
        }

        [Fact]
        public void StagedSectionsAreAppliedToTheTarget()
        {
            MakeSource("O010D_MOTO");
            MakeProjectDatabase("O010D_SAKI");
            // The target's own option with SHORI_KBN 2 shows that applying does not delete it.
            Sql("F100_O010D_SAKI", "INSERT INTO MST_CALC_OPTION (SHORI_KBN, OPT_KBN, OPT_CD, OPT_VALUE_1) VALUES (2, 22, 1, 'CAD');");
            Stage("O010D_MOTO", "O010D_SAKI");
            // These four apply methods answer NOMAL, and the rest answer NORMAL_END.
            foreach (var apply in new[] { "WriteComOption", "WriteCalcOptionInf", "WriteCompassOptionInf", "WriteGaiyo1" })
                Assert.Equal("NOMAL", Status(apply, Query("O010D_SAKI")));
            foreach (var apply in new[] { "WriteShiageKubunSetting", "WriteGaiyo3Kamoku", "WriteGaiyo3Type", "WriteSaimoku", "WriteTateguHiroi",
                         "WriteShiageHiroi", "WriteMokuzaiHiroi", "WriteShiageHyo" })
                Assert.Equal("NORMAL_END", Status(apply, Query("O010D_SAKI")));
            // WriteShiageList needs ShoriKbn; 0 is the add mode exercised in a later test.
            Assert.Equal("NORMAL_END", Status("WriteShiageList", $"{{{Connection()},\"BukenName\":\"O010D_SAKI\",\"ShoriKbn\":0}}"));
            // WriteAppendMeisho takes the target wrapped in DockingSakiQueryBukenBase plus an
            // overwrite flag, here 0.
            Assert.Equal("NORMAL_END", Status("WriteAppendMeisho", $"{{\"DockingSakiQueryBukenBase\":{Query("O010D_SAKI")},\"MeishoTsuikaUwagakiFlg\":0}}"));

            // The SELECT shows the source's option 1 v beside the target's 2 CAD. The DELETE then
            // removes the target's row, so the single-row subquery on MST_CALC_OPTION in
            // SectionRows sees only the source's.
            Assert.Equal("1 v,2 CAD", Sql("F100_O010D_SAKI", "SELECT GROUP_CONCAT(CONCAT_WS(' ', SHORI_KBN, OPT_VALUE_1) ORDER BY SHORI_KBN) FROM MST_CALC_OPTION;" +
                                                           "DELETE FROM MST_CALC_OPTION WHERE SHORI_KBN = 2"));   // the target's own SHORI_KBN 2 options stay
            // After applying, the real tables hold the source values.
            Assert.Equal(SourceRows, SectionRows("O010D_SAKI", ""));
        }

        [Fact]
        public void ClearingEmptiesTheWorkTables()
        {
            MakeSource("O010E_MOTO");
            MakeProjectDatabase("O010E_SAKI");
            Stage("O010E_MOTO", "O010E_SAKI");
            Assert.Equal("NORMAL_END", Status("DeleteDockingWorkTable", Query("O010E_SAKI")));
            Assert.Equal("", SectionRows("O010E_SAKI", "WK_"));
        }

        [Fact]
        public void FinishesAndNamesAreAddedOrOverwrittenAsAsked()
        {
            MakeSource("O010F_MOTO");
            // The source gains a second finish, F2, with detail EP and KAMOKU_CD_KBN 4. The target
            // already has F1 under number 5 and the name 旧 for code 1.
            Sql("F100_O010F_MOTO", "INSERT INTO SHIAGE_LIST (SHIAGE_LIST_NO, BUI_CD_KBN, SHIAGE_CD, SHIAGE_NM_JODAN, KAMOKU_CD_KBN) VALUES (2, 1, 'F2', '塗装', 4);" +
                                   "INSERT INTO SHIAGE_LIST_KIKAKU (SHIAGE_LIST_NO, NARABI_JUN, KIKAKU_NM_JODAN) VALUES (2, 1, 'EP');");
            MakeProjectDatabase("O010F_SAKI");
            Sql("F100_O010F_SAKI", "INSERT INTO SHIAGE_LIST (SHIAGE_LIST_NO, BUI_CD_KBN, SHIAGE_CD, SHIAGE_NM_JODAN) VALUES (5, 1, 'F1', 'タイル');" +
                                   "INSERT INTO MST_SHUMOKU_NM (SHUMOKU_CD_KBN, SHUMOKU_NM) VALUES (1, '旧');");
            Stage("O010F_MOTO", "O010F_SAKI", "ShiageKbnSetei", "Saimoku", "ShiageList", "MeishoTsuika");
            // Gives one entry per finish in number order: number, code, name, detail, then ':' and
            // KAMOKU_CD_KBN. The LEFT JOIN keeps finishes that have no detail.
            string list() => Sql("F100_O010F_SAKI", "SELECT GROUP_CONCAT(CONCAT(s.SHIAGE_LIST_NO, s.SHIAGE_CD, s.SHIAGE_NM_JODAN, IFNULL(k.KIKAKU_NM_JODAN, ''), ':', IFNULL(s.KAMOKU_CD_KBN, '')) ORDER BY s.SHIAGE_LIST_NO)" +
                                                    " FROM SHIAGE_LIST s LEFT JOIN SHIAGE_LIST_KIKAKU k ON k.SHIAGE_LIST_NO = s.SHIAGE_LIST_NO");
            // MST_SHUMOKU_NM names in code order, then the SAIMOKU row count and the
            // SHIAGE_KBN_SETEI row count.
            string others() => Sql("F100_O010F_SAKI", "SELECT CONCAT_WS('|', (SELECT GROUP_CONCAT(SHUMOKU_NM ORDER BY SHUMOKU_CD_KBN) FROM MST_SHUMOKU_NM)," +
                                                      " (SELECT COUNT(*) FROM SAIMOKU), (SELECT COUNT(*) FROM SHIAGE_KBN_SETEI))");

            // 追加: only the finishes and names the target lacks, after its numbers; details along, finish classes not
            Assert.Equal("NORMAL_END", Status("WriteShiageList", $"{{{Connection()},\"BukenName\":\"O010F_SAKI\",\"ShoriKbn\":0,\"SaimokuFlg\":true,\"ShiageKbnSettingFlg\":false}}"));
            Assert.Equal("NORMAL_END", Status("WriteAppendMeisho", $"{{\"DockingSakiQueryBukenBase\":{Query("O010F_SAKI")},\"MeishoTsuikaUwagakiFlg\":0}}"));
            // The target's F1 stays at number 5 untouched; the missing F2 arrives as number 7 with
            // its detail EP and KAMOKU_CD_KBN 4.
            Assert.Equal("5F1タイル:,7F2塗装EP:4", list());
            // Code 1 keeps 旧 and only code 2 設備 is added. SaimokuFlg true brought one SAIMOKU row,
            // while ShiageKbnSettingFlg false left SHIAGE_KBN_SETEI empty.
            Assert.Equal("旧,設備|1|0", others());

            // 上書き: the staged finishes and names replace the target's of the same code
            Assert.Equal("NORMAL_END", Status("WriteShiageList", $"{{{Connection()},\"BukenName\":\"O010F_SAKI\",\"ShoriKbn\":1,\"SaimokuFlg\":false,\"ShiageKbnSettingFlg\":true}}"));
            Assert.Equal("NORMAL_END", Status("WriteAppendMeisho", $"{{\"DockingSakiQueryBukenBase\":{Query("O010F_SAKI")},\"MeishoTsuikaUwagakiFlg\":1}}"));
            // F1 now carries the source's number 1, name, detail and KAMOKU_CD_KBN 3, and F2 is
            // renumbered 2.
            Assert.Equal("1F1モルタルt=20:3,2F2塗装EP:4", list());
            // Code 1 now reads 建築. SAIMOKU keeps its one row from the add step, and the finish
            // class arrives because its flag is set.
            Assert.Equal("建築,設備|1|1", others());
        }

        [Fact]
        public void FinishClassesWithTheSourceOptionsKeepTheTargetsOtherOptions()
        {
            MakeSource("O010G_MOTO");
            MakeProjectDatabase("O010G_SAKI");
            // The target's option row has COM_NAIBU_SHIAGE_SHUKEI_KBN 9 and COM_MEISHO_MST_DB
            // 'SAKI'.
            Sql("F100_O010G_SAKI", "INSERT INTO MST_COM_OPTION (COM_NAIBU_SHIAGE_SHUKEI_KBN, COM_MEISHO_MST_DB) VALUES (9, 'SAKI');");
            Assert.Equal("SUCCESS", Status("WriteDockingWorkShiageKbnSeteiComOptionSet", Pair("O010G_MOTO", "O010G_SAKI")));
            Assert.Equal("NORMAL_END", Status("WriteShiageKubunSettingComOptionSet", Query("O010G_SAKI")));
            // The four values 1 2 3 4 come from the source, COM_MEISHO_MST_DB stays SAKI, and the
            // source's finish class 内部 is copied.
            Assert.Equal("SAKI 1 2 3 4 内部", Sql("F100_O010G_SAKI", "SELECT CONCAT_WS(' ', COM_MEISHO_MST_DB, COM_NAIBU_SHIAGE_SHUKEI_KBN, COM_GAIBU_SHIAGE_SHUKEI_KBN," +
                                                                   " COM_ZATSU_SHIAGE_SHUKEI_KBN, COM_SHIAGE_DEF_NAIBU, (SELECT SHIAGE_KBN_NM FROM SHIAGE_KBN_SETEI)) FROM MST_COM_OPTION"));
        }

        [Fact]
        public void TakeOffWithoutItsFinishListStagesOnlyFinishesTheTargetHas()
        {
            MakeSource("O010H_MOTO");
            // Adds a second take-off row for code F9, which the target's finish list does not
            // hold.
            Sql("F100_O010H_MOTO", "INSERT INTO SHIAGE_HIROI (SHIAGE_HEYA_NO, HIROI_NO, SHIAGE_CD) VALUES (1, 2, 'F9');");
            MakeProjectDatabase("O010H_SAKI");
            Sql("F100_O010H_SAKI", "INSERT INTO SHIAGE_LIST (SHIAGE_LIST_NO, BUI_CD_KBN, SHIAGE_CD) VALUES (1, 1, 'F1');");
            // With ShiageListFlg false, the finish list itself is not staged.
            Assert.Equal("SUCCESS", Status("WriteDockingWorkShiageHiroi", Pair("O010H_MOTO", "O010H_SAKI", shiageList: false)));
            // Only F1, the code the target's finish list has, reaches the work table; the F9 row
            // is dropped.
            Assert.Equal("F1", Sql("F100_O010H_SAKI", "SELECT GROUP_CONCAT(SHIAGE_CD) FROM WK_SHIAGE_HIROI"));
        }
    }
}
