/*
 * Builds project databases straight from the template SQL with seeded rows, instead of through
 * CreateBukenDB, and then calls the finish-list, look-up and fittings services. Each test checks
 * the status header and the reply values, then reads the database back with Sql to verify each
 * write. The ＦＮ基本情報 tables that a test relies on (MST_COM_OPTION, SHIAGE_LIST, SHIAGE_LIST_KIKAKU,
 * MST_GAKUSHU, MST_HANYO_NM) are emptied and refilled by that test, so no test depends on what
 * another left. Because MakeProjectDatabase drops and recreates, each run starts with a fresh
 * project.
 */
using System.Linq;
using System.Xml.Linq;
using Xunit;
using static K_FN_SERVER.Tests.Server;

namespace K_FN_SERVER.Tests
{
    /// <summary>Finish list (E010), its look-ups (G100), detail copies and fittings look-ups (F010).</summary>
    public class ShiageListTests
    {
        /// <summary>
        /// The basic database, which holds the common master tables used when a request names no
        /// project.
        /// </summary>
        private const string Kihon = "ＦＮ基本情報";

        /// <summary>The values of the named elements under the named list of the reply.</summary>
        private static string[] In(Reply reply, string list, string name) =>
            reply.Body.DescendantsAndSelf().Where(e => e.Name.LocalName == list).Descendants().Where(e => e.Name.LocalName == name).Select(e => e.Value).ToArray();

        /// <summary>
        /// Takes precedence over Server.Project inside this class; more is appended raw after
        /// BukenName, so it must begin with a comma.
        /// </summary>
        private static string Project(string name, string more = "") => $"{{{Connection()},\"BukenName\":\"{name}\"{more}}}";

        /// <summary>A project with a finish list: part 40 (finish 10 with a spec, 11 unused), part 50 (finish 20).</summary>
        private static void MakeProjectWithList(string name, string more = "")
        {
            // Drops and recreates F100_name, so each test starts with an empty template.
            MakeProjectDatabase(name);
            // List rows 1 and 2 are part 40 and row 3 is part 50, with sort keys '2', '1' and '3'.
            // Takeoffs use only codes 10 and 20, so code 11 is the unused row. Room 1 holds 2.5
            // and 1.5 of 40/10 and 7 of 50/20, and room 2 holds 4 of 50/20. more runs in the same
            // batch, after these inserts.
            Sql($"F100_{name}", "INSERT INTO SHIAGE_LIST (SHIAGE_LIST_NO, BUI_CD_KBN, SHIAGE_CD, SHIAGE_CD_SORT, SHIAGE_NM_JODAN) VALUES (1, 40, '10', '2', '塗装'), (2, 40, '11', '1', 'クロス'), (3, 50, '20', '3', '床板');" +
                "INSERT INTO SHIAGE_LIST_KIKAKU (SHIAGE_LIST_NO, NARABI_JUN, KIKAKU_NM_JODAN) VALUES (1, 1, 'EP'), (3, 1, 't12');" +
                "INSERT INTO SHIAGE_HIROI (TYPE_BETSU_FLG, SHIAGE_HEYA_NO, HIROI_NO, BUI_CD_KBN, SHIAGE_CD, SURYO) VALUES (0, 1, 1, 40, '10', 2.5), (0, 1, 2, 40, '10', 1.5), (0, 1, 3, 50, '20', 7), (0, 2, 1, 50, '20', 4);" + more);
        }

        [Fact]
        public void ScreenDataIsLoadedForAProjectAndForTheCommonMaster()
        {
            // A separate database that acts as the name master, which both the project and the
            // basic database point to.
            MakeProjectDatabase("E010NM");
            Sql("F100_E010NM", "INSERT INTO MST_BUI_NM (BUI_CD_KBN, BUI_NM) VALUES (40, '床'); INSERT INTO MST_SHIAGE_NM (KAMOKU_CD_KBN, SHIAGE_NM_CD_KBN, SHIAGE_NM) VALUES (1, 1, '塗装'), (2, 1, '防水');" +
                "INSERT INTO MST_SHIAGE_KBN_NM (SHIAGE_KBN, SHIAGE_KBN_NM) VALUES (1, '建築');");
            // The project's option names E010NM, and the project also has its own part 50 name.
            // Calculation options give SHORI_KBN 1 two rows and SHORI_KBN 2 one row. The summary
            // axis has a TYPE_BETSU_FLG 0 row for 40/10 and a flag 1 row for 50/20.
            MakeProjectWithList("E010", "INSERT INTO MST_COM_OPTION (COM_MEISHO_MST_DB) VALUES ('F100_E010NM'); INSERT INTO MST_BUI_NM (BUI_CD_KBN, BUI_NM) VALUES (50, '壁');" +
                "INSERT INTO MST_CALC_OPTION (SHORI_KBN, OPT_KBN, OPT_CD, OPT_VALUE_1) VALUES (1, 1, 1, 'a'), (1, 2, 1, 'b'), (2, 1, 1, 'c'); INSERT INTO MST_TANI (TANI_CD, TANI_NM) VALUES (1, 'm2');" +
                "INSERT INTO SHIAGE_KBN_SETEI (SHIAGE_KBN, SHIAGE_KBN_NM) VALUES (1, '本体'); INSERT INTO BUI_SHUKEI_YOKO (TYPE_BETSU_FLG, NAIGAI_KBN, SHIAGE_KBN, YOKOJIKU_NO, BUI_CD_KBN, SHIAGE_CD) VALUES (0, 1, 1, 1, 40, '10'), (1, 1, 1, 1, 50, '20');");
            // The basic database's option also names E010NM, and it gets one learning row, one
            // generic name and a one-row list for part 40.
            Sql(Kihon, "DELETE FROM MST_COM_OPTION; INSERT INTO MST_COM_OPTION (COM_MEISHO_MST_DB) VALUES ('F100_E010NM'); DELETE FROM MST_GAKUSHU; INSERT INTO MST_GAKUSHU (SHIAGE_NM, KIKAKU_NM) VALUES ('塗装', 'EP');" +
                "DELETE FROM MST_HANYO_NM; INSERT INTO MST_HANYO_NM (HANYO_CD, HANYO_NM) VALUES (1, '汎用'); DELETE FROM SHIAGE_LIST; INSERT INTO SHIAGE_LIST (SHIAGE_LIST_NO, BUI_CD_KBN, SHIAGE_CD) VALUES (1, 40, '1');");
            // Connection().Substring(15) cuts off the 15 characters of "DBConnection": and leaves
            // only the object, which becomes GakushuDBConnectionInfo.
            var lists = "\"ComOption\":{},\"BuiNmList\":[],\"ShiageNameList\":[],\"ShiageKbnNmInf\":[],\"CalcOption\":[],\"CalcOptionKeyInf\":{\"SHORI_KBN\":1,\"OPT_KBN\":0,\"OPT_CD\":0}," +
                $"\"GakushuList\":[],\"GakushuDBConnectionInfo\":{Connection().Substring(15)},\"HanyoNmList\":[],\"ShiageListBuiRet\":[]";

            // The project request adds the unit, finish-kind and summary-axis lists, and a
            // per-part parameter with TypeBetsuFlg true.
            var project = Post("E010_ShiageList", "GetShiageListData", Project("E010", $",{lists},\"MeishoMasterInf\":{{\"KamokuCodeKbn\":1}},\"TaniList\":[],\"ShiageKubunList\":[]," +
                $"\"BuiShukeiYokoInf\":[],\"BuibestuShiageListParam\":{Project("E010", ",\"TypeBetsuFlg\":true")}"));
            Assert.Equal("E010_SHIAGE_LIST_GET_SHIAGE_LIST_DATA.NORMAL", project.Status);
            // Part names come from both the name master (40) and the project's own table (50).
            Assert.Equal(new[] { "床", "壁" }, In(project, "BuiNmList", "BUI_NM"));
            // KamokuCodeKbn 1 keeps only the name of that code, not 防水 of code 2.
            Assert.Equal(new[] { "塗装" }, In(project, "ShiageNameList", "SHIAGE_NM"));
            Assert.Equal(new[] { "建築" }, In(project, "ShiageKbnNmInf", "SHIAGE_KBN_NM"));
            // The key's SHORI_KBN 1 yields its two rows, a and b, and not c of SHORI_KBN 2.
            Assert.Equal(new[] { "a", "b" }, In(project, "CalcOption", "OPT_VALUE_1"));
            Assert.Equal(new[] { "m2" }, In(project, "TaniList", "TANI_NM"));
            Assert.Equal(new[] { "本体" }, In(project, "ShiageKubunList", "SHIAGE_KBN_NM"));
            Assert.Equal(new[] { "塗装" }, In(project, "GakushuList", "SHIAGE_NM"));
            Assert.Equal(new[] { "汎用" }, In(project, "HanyoNmList", "HANYO_NM"));
            // TypeBetsuFlg true returns the flag 1 axis row, code 20.
            Assert.Equal(new[] { "20" }, In(project, "BuiShukeiYokoInf", "SHIAGE_CD"));
            Assert.Equal(new[] { "床", "壁" }, In(project, "ShiageListBuiRet", "BUI_NM"));

            // Without a project and with KamokuCodeKbn null, all names of the master come back,
            // and parts only from E010NM.
            var common = Post("E010_ShiageList", "GetShiageListData", $"{{{Connection()},{lists},\"MeishoMasterInf\":{{\"KamokuCodeKbn\":null}}}}");
            Assert.Equal("E010_SHIAGE_LIST_GET_SHIAGE_LIST_DATA.NORMAL", common.Status);
            Assert.Equal(new[] { "床" }, In(common, "BuiNmList", "BUI_NM"));
            Assert.Equal(new[] { "塗装", "防水" }, In(common, "ShiageNameList", "SHIAGE_NM"));
            Assert.Equal(new[] { "床" }, In(common, "ShiageListBuiRet", "BUI_NM"));

            // the common names need the name-master database of ComOption: without it nothing is returned
            var noOption = Post("E010_ShiageList", "GetShiageListData", $"{{{Connection()},\"BuiNmList\":[],\"HanyoNmList\":[]}}");
            Assert.Equal("E010_SHIAGE_LIST_GET_SHIAGE_LIST_DATA.ERROR_READ_DB", noOption.Status);
            Assert.Empty(noOption.Values("HANYO_NM"));
        }

        [Fact]
        public void DetailsPartsUnusedRowsAndTheSummaryAxisAreBrowsed()
        {
            // Details: list 1 (part 40) and list 3 (part 50) each have a SHORI_KBN 1 row, and list
            // 3 also has a SHORI_KBN 2 row.
            MakeProjectWithList("E010B", "INSERT INTO SHIAGE_LIST_SAIMOKU (SHIAGE_LIST_NO, SHORI_KBN, SAIMOKU_NO, SAIMOKU_NM) VALUES (1, 1, 1, '下地'), (3, 1, 1, '仕上'), (3, 2, 1, '別');" +
                "INSERT INTO BUI_SHUKEI_YOKO (TYPE_BETSU_FLG, NAIGAI_KBN, SHIAGE_KBN, YOKOJIKU_NO, BUI_CD_KBN, SHIAGE_CD) VALUES (0, 1, 1, 1, 40, '10'), (1, 1, 1, 1, 50, '20');");
            var count = Post("E010_ShiageList", "GetShiageListCount", Project("E010B", ",\"SHORI_KBN\":1"));
            // Two seeded rows carry SHORI_KBN 1, which matches the count of 2 in the body.
            Assert.Equal(("E010_GET_SHIAGE_LIST_COUNT.NORMAL", "2"), (count.Status, count.Body.Value));

            // SHORI_KBN 1 with part 50 leaves only list 3's first row: not 下地 of part 40 and not 別
            // of SHORI_KBN 2.
            var saimoku = Post("E010_ShiageList", "ReadSaimokuList", Project("E010B", ",\"SHORI_KBN\":1,\"BUI_CD_KBN\":50"));
            Assert.Equal("E010_READ_SAIMOKU_LIST.NORMAL", saimoku.Status);
            Assert.Equal(new[] { "仕上" }, saimoku.Values("SAIMOKU_NM"));

            var parts = Post("E010_ShiageList", "ReadShiageBuiList", Project("E010B"));
            Assert.Equal("E010_READ_SHIAGE_LIST_BUI_LIST.NORMAL", parts.Status);
            // Part 40 has two list rows but is reported once.
            Assert.Equal(new[] { "40", "50" }, parts.Values("BUI_CD_KBN"));

            var unused = Post("E010_ShiageList", "GetShiageHiroiNotData", Project("E010B"));
            Assert.Equal("E010_GET_SHIAGE_HIROI_NOT_DATA.NORMAL", unused.Status);
            Assert.Equal(new[] { "11" }, unused.Values("SHIAGE_CD"));

            // TypeBetsuFlg false picks the flag 0 axis row, code 10.
            var yoko = Post("E010_ShiageList", "ReadBuiBetsuShukeiYokoList", Project("E010B", ",\"TypeBetsuFlg\":false"));
            Assert.Equal("E010_READ_BUIBETSU_SHUKEI_YOKO_LIST.NORMAL", yoko.Status);
            Assert.Equal(new[] { "10" }, yoko.Values("SHIAGE_CD"));
        }

        [Fact]
        public void FinishListsAreSavedToTheCommonMasterAndToAProjectWithTheLearningMaster()
        {
            // The project's common option names the basic database, which is where the learning
            // pairs are expected below.
            MakeProjectWithList("E010W", $"INSERT INTO MST_COM_OPTION (COM_KIHON_INF_DB) VALUES ('{Kihon}');");
            // The basic list starts with part 40 (row 1) and part 50 (row 2), so the write below
            // can show which rows are replaced.
            Sql(Kihon, "DELETE FROM SHIAGE_LIST; DELETE FROM SHIAGE_LIST_KIKAKU; DELETE FROM MST_GAKUSHU; INSERT INTO SHIAGE_LIST (SHIAGE_LIST_NO, BUI_CD_KBN, SHIAGE_CD) VALUES (1, 40, '1'), (2, 50, '2');");
            var rows = "\"ShiageListInf\":[{\"SHIAGE_LIST_NO\":7,\"BUI_CD_KBN\":40,\"KAMOKU_CD_KBN\":3,\"SHIAGE_CD\":\"12\",\"SHIAGE_NM_JODAN\":\"タイル\"}]," +
                "\"ShiageListKikakuInf\":[{\"SHIAGE_LIST_NO\":7,\"NARABI_JUN\":1,\"KIKAKU_NM_JODAN\":\"300角\"}],\"ShiageListSaimokuInf\":[{\"SHIAGE_LIST_NO\":7,\"SHORI_KBN\":1,\"SAIMOKU_NO\":1}]";

            Assert.Equal("E010_WRITE_SHIAGE_LIST.NORMAL", Post("E010_ShiageList", "WriteShiageList", $"{{{Connection()},{rows}}}").Status);
            // Without BukenName the write goes to the basic database: the part 40 row is replaced
            // by row 7 with code 12, and the part 50 row is kept.
            Assert.Equal("7\t12\n2\t2", Sql(Kihon, "SELECT SHIAGE_LIST_NO, SHIAGE_CD FROM SHIAGE_LIST ORDER BY BUI_CD_KBN"));
            Assert.Equal("300角", Sql(Kihon, "SELECT KIKAKU_NM_JODAN FROM SHIAGE_LIST_KIKAKU WHERE SHIAGE_LIST_NO = 7"));

            Assert.Equal("E010_WRITE_SHIAGE_LIST.NORMAL", Post("E010_ShiageList", "WriteShiageList", Project("E010W", $",{rows},\"IsLearning\":true,\"RoomInf\":{{\"SHIAGE_HEYA_NO\":1}}")).Status);
            // In the project, the part 40 rows 1 and 2 give way to row 7 with KAMOKU_CD_KBN 3,
            // while row 3 of part 50 stays with NULL.
            Assert.Equal("7\t12\t3\n3\t20\tNULL", Sql("F100_E010W", "SELECT SHIAGE_LIST_NO, SHIAGE_CD, KAMOKU_CD_KBN FROM SHIAGE_LIST ORDER BY BUI_CD_KBN"));
            Assert.Equal("1\t1", Sql("F100_E010W", "SELECT (SELECT COUNT(*) FROM SHIAGE_LIST_KIKAKU WHERE SHIAGE_LIST_NO = 7), COUNT(*) FROM SHIAGE_LIST_SAIMOKU"));
            // IsLearning stores the name and spec pair in MST_GAKUSHU of the basic database.
            Assert.Equal("タイル\t300角", Sql(Kihon, "SELECT SHIAGE_NM, KIKAKU_NM FROM MST_GAKUSHU"));

            // In reference mode the status is still NORMAL, but the project keeps its two rows.
            Assert.Equal("E010_WRITE_SHIAGE_LIST.NORMAL", Post("E010_ShiageList", "WriteShiageList", $"{{{Connection(true)},\"BukenName\":\"E010W\",\"ShiageListInf\":[]}}").Status);
            Assert.Equal("2", Sql("F100_E010W", "SELECT COUNT(*) FROM SHIAGE_LIST"));
        }

        [Fact]
        public void FinishCodesAreReassignedWhereverTheyAreUsed()
        {
            // A fittings surround also uses 40/10, so the reassignment must reach that table too.
            MakeProjectWithList("E010F", "INSERT INTO TATEGU_MAWARI (TYPE_BETSU_FLG, TATEGU_NO, MAWARI_NO, BUI_CD_KBN, SHIAGE_CD) VALUES (0, 1, 1, 40, '10');");
            var furikae = Post("E010_ShiageList", "ShiageCodeFurikae", Project("E010F", ",\"ShiageListFurikaeInf\":[{\"BUI_CD_KBN\":40,\"MOTO_SHIAGE_CD\":\"10\",\"SAKI_SHIAGE_CD\":\"15\"}]"));
            Assert.Equal("E010_SHIAGE_CODE_FURIKAE.NORMAL", furikae.Status);
            // Only list row 1 (part 40, code 10) becomes 15; codes 11 and 20 are untouched.
            Assert.Equal("15 11 20", Sql("F100_E010F", "SELECT GROUP_CONCAT(SHIAGE_CD ORDER BY SHIAGE_LIST_NO SEPARATOR ' ') FROM SHIAGE_LIST"));
            // Both part 40 takeoffs of room 1 change, while the two 50/20 rows keep their code.
            Assert.Equal("15 15 20 20", Sql("F100_E010F", "SELECT GROUP_CONCAT(SHIAGE_CD ORDER BY SHIAGE_HEYA_NO, HIROI_NO SEPARATOR ' ') FROM SHIAGE_HIROI"));
            Assert.Equal("15", Sql("F100_E010F", "SELECT SHIAGE_CD FROM TATEGU_MAWARI"));
        }

        [Fact]
        public void APartRecordIsLockedAndASecondUserSeesTheHolder()
        {
            MakeProjectDatabase("E010H");
            // Returns the holder named in the reply, or null when the reply has no UserName
            // element; MotoBuiCdKbn 0 means no part is held before.
            string Lock(string user, int moto, int saki, int kbn) => Post("E010_ShiageList", "ShiageListBuiRecHaita",
                Project("E010H", $",\"ShoriKbn\":1,\"MotoBuiCdKbn\":{moto},\"SakiBuiCdKbn\":{saki},\"UserNm\":\"{user}\",\"HaitaKbn\":{kbn}")).Values("UserName").SingleOrDefault();

            // A takes part 40, and B then asking for 40 is told that A holds it.
            Assert.Equal("A", Lock("A", 0, 40, 1));
            Assert.Equal("A", Lock("B", 0, 40, 1));
            // A moves from 40 to 50, which frees 40, so B now gets it.
            Assert.Equal("A", Lock("A", 40, 50, 1));
            Assert.Equal("B", Lock("B", 0, 40, 1));
            // HaitaKbn 0 releases A's part 50, and no holder comes back.
            Assert.Null(Lock("A", 50, 50, 0));
            var reference = Post("E010_ShiageList", "ShiageListBuiRecHaita", $"{{{Connection(true)},\"BukenName\":\"E010H\",\"SakiBuiCdKbn\":40,\"UserNm\":\"C\",\"HaitaKbn\":1}}");
            // In reference mode the answer is NORMAL with an empty holder.
            Assert.Equal(("E010_SHIAGE_LIST_BUI_REC_HAITA.NORMAL", ""), (reference.Status, reference.Values("UserName").Single()));
        }

        [Fact]
        public void AFinishItemOfThePerPartSummaryReplacesOrAddsAColumn()
        {
            // Both the axis column 1 and the room 1 row use 40/10, so replacing the item must
            // change both.
            MakeProjectWithList("E010S", "INSERT INTO BUI_SHUKEI_YOKO (TYPE_BETSU_FLG, NAIGAI_KBN, SHIAGE_KBN, YOKOJIKU_NO, BUI_CD_KBN, SHIAGE_CD) VALUES (0, 1, 1, 1, 40, '10');" +
                "INSERT INTO BUI_SHUKEI_TATE (TYPE_BETSU_FLG, NAIGAI_KBN, SHIAGE_KBN, YOKOJIKU_NO, SHIAGE_HEYA_NO, BUI_CD_KBN, SHIAGE_CD) VALUES (0, 1, 1, 1, 1, 40, '10');");
            string Write(string code, int column, bool update) => Post("E010_ShiageList", "WriteBuiBetsuShukeiShiageList", Project("E010S",
                $",\"BuiCdKbn\":40,\"ShiageCd\":\"{code}\",\"NaigaiKbn\":1,\"ShiageKbn\":1,\"YokojikuNo\":{column},\"MotoBuiCdKbn\":40,\"MotoShiageCd\":\"10\",\"KoshinFlg\":{(update ? "true" : "false")}," +
                $"\"ShiageListInf\":[{{\"SHIAGE_LIST_NO\":1,\"BUI_CD_KBN\":40,\"KAMOKU_CD_KBN\":7,\"SHIAGE_CD\":\"{code}\"}}],\"ShiageListKikakuInf\":[],\"ShiageListSaimokuInf\":[]")).Status;

            // KoshinFlg true on column 1 rewrites list row 1 to 16, and the axis and room rows
            // follow. Because the spec list sent is empty, row 1 loses its EP spec and takes
            // KAMOKU_CD_KBN 7.
            Assert.Equal("E010_WRITE_BUIBETSU_SHUKEI_SHIAGE_LIST.NORMAL", Write("16", 1, true));
            Assert.Equal("16 11 20", Sql("F100_E010S", "SELECT GROUP_CONCAT(SHIAGE_CD ORDER BY SHIAGE_LIST_NO SEPARATOR ' ') FROM SHIAGE_LIST"));
            Assert.Equal("16\t16", Sql("F100_E010S", "SELECT (SELECT SHIAGE_CD FROM BUI_SHUKEI_YOKO), SHIAGE_CD FROM BUI_SHUKEI_TATE"));
            Assert.Equal("0\t7", Sql("F100_E010S", "SELECT COUNT(*), (SELECT KAMOKU_CD_KBN FROM SHIAGE_LIST WHERE SHIAGE_LIST_NO = 1) FROM SHIAGE_LIST_KIKAKU WHERE SHIAGE_LIST_NO = 1"));

            // KoshinFlg false with column 2 adds a column with 17 and leaves column 1 at 16.
            Assert.Equal("E010_WRITE_BUIBETSU_SHUKEI_SHIAGE_LIST.NORMAL", Write("17", 2, false));
            Assert.Equal("1 16\n2 17", Sql("F100_E010S", "SELECT YOKOJIKU_NO, SHIAGE_CD FROM BUI_SHUKEI_YOKO ORDER BY YOKOJIKU_NO").Replace('\t', ' '));
        }

        [Fact]
        public void DetailSettingsAreCopiedForFittingsFinishesAndTimber()
        {
            MakeProjectDatabase("E010C");
            // SAIMOKU_KBN 1 rows differ by KIDO_KBN, SAIMOKU_KBN 2 rows by part, and a SAIMOKU_KBN
            // 3 row 'old' already sits in the target SHIAGE_KBN 2.
            Sql("F100_E010C", "INSERT INTO SAIMOKU (SAIMOKU_KBN, SHIAGE_KBN, NAIGAI_KBN, BUI_CD_KBN, KIDO_KBN, SAIMOKU_NO, SAIMOKU_NM) VALUES " +
                "(1, 1, 1, 0, 1, 1, 'T1'), (1, 1, 1, 0, 2, 1, 'T2'), (2, 1, 1, 40, 0, 1, 'S40'), (2, 1, 1, 50, 0, 1, 'S50'), (3, 1, 1, 0, 0, 1, 'M'), (3, 2, 2, 0, 0, 1, 'old')");
            // Copies from SHIAGE_KBN 1 / NAIGAI_KBN 1 into SHIAGE_KBN 2 for both NAIGAI_KBN, with
            // KIDO_KBN 1 and part 40; it returns the body text.
            string Copy(int func, string more = "") => Post("E010_CopySaimoku", "WriteSaimokuCopyInf", Project("E010C",
                $",\"FuncType\":{func},\"CopyMotoShiageKbn\":1,\"CopyMotoNaigaiKbn\":1,\"CopySakiShiageKbn\":2,\"CopySakiNaigaiKbn_Naibu\":true,\"CopySakiNaigaiKbn_Gaibu\":true,\"KidoKubun\":1,\"BuiCodeKbn\":40{more}")).Body.Value;
            string Copied(int kbn) => Sql("F100_E010C", $"SELECT GROUP_CONCAT(CONCAT(NAIGAI_KBN, SAIMOKU_NM) ORDER BY NAIGAI_KBN, SAIMOKU_NM) FROM SAIMOKU WHERE SAIMOKU_KBN = {kbn} AND SHIAGE_KBN = 2");

            Assert.Equal("true", Copy(1));
            // FuncType 1 copies only the KIDO_KBN 1 row, T1, into NAIGAI_KBN 1 and 2.
            Assert.Equal("1T1,2T1", Copied(1));
            Assert.Equal("true", Copy(2));
            // FuncType 2 copies only part 40, not S50.
            Assert.Equal("1S40,2S40", Copied(2));
            Assert.Equal("true", Copy(3));
            // FuncType 3 leaves no 'old' row; M is written for NAIGAI_KBN 1 and 2.
            Assert.Equal("1M,2M", Copied(3));

            var other = Post("E010_CopySaimoku", "WriteSaimokuCopyInf", Project("E010C", ",\"FuncType\":4"));
            // FuncType 4 answers false with no status header.
            Assert.Equal(("false", null), (other.Body.Value, other.Status));
        }

        [Fact]
        public void TheFinishListAndOneRoomAreShownForChecking()
        {
            MakeProjectWithList("G100");
            var list = Post("G100_KakuninShiageList", "GetShiageList", Project("G100", ",\"BUI_CD_KBN\":40,\"SHIAGE_CD_SORT\":\"1\""));
            Assert.Equal("G100_GET_SHIAGE_LIST.NORMAL_END", list.Status);
            // The expected order 11, 10 follows the sort keys '1' and '2', not the codes.
            Assert.Equal(new[] { "11", "10" }, list.Values("SHIAGE_CD"));
            var kikaku = Post("G100_KakuninShiageList", "GetShiageListKikaku", Project("G100", ",\"BUI_CD_KBN\":50"));
            Assert.Equal(("G100_GET_SHIAGE_LIST_KIKAKU.NORMAL_END", "t12"), (kikaku.Status, kikaku.Values("KIKAKU_NM_JODAN").Single()));

            var room = Post("G100_IshitsuShukei", "GetShiageHiroiData", Project("G100", ",\"RoomKey\":[{\"TYPE_BETSU_FLG\":false,\"SHIAGE_HEYA_NO\":1}]"));
            Assert.Equal("G100_GET_ISHITSU_SHIAGE_DATA.NORMAL_END", room.Status);
            // Room 1's takeoffs are summed per code: 2.5 + 1.5 = 4 for code 10 and 7 for code 20,
            // shown with four decimals.
            Assert.Equal(new[] { "4.0000", "7.0000" }, In(room, "HiroiList", "SURYO"));
            Assert.Equal(new[] { "10", "20" }, In(room, "HiroiList", "SHIAGE_CD_MOJIJUN"));
            Assert.Equal(new[] { "塗装", "床板" }, In(room, "ShiageList", "SHIAGE_NM_JODAN"));
            Assert.Equal(new[] { "EP", "t12" }, In(room, "KikakuList", "KIKAKU_NM_JODAN"));
        }

        [Fact]
        public void RememberedFormulasAreListedAndCopied()
        {
            MakeProjectDatabase("G100M");
            // Rooms 1 to 3 have TYPE_BETSU_FLG 0 and one room has flag 1. Room 1 has one formula,
            // room 2 has two, room 3 has none, and the type room has one.
            Sql("F100_G100M", "INSERT INTO SHIAGE_HEYA (TYPE_BETSU_FLG, SHIAGE_HEYA_NO, HEYA_NO, HEYA_NM) VALUES (0, 1, 101, '事務室'), (0, 2, 102, '会議室'), (0, 3, 103, '倉庫'), (1, 1, 1, 'A型');" +
                "INSERT INTO MEMORY_BUKEN (TYPE_BETSU_FLG, SHIAGE_HEYA_NO, BUI_CD_KBN, SHIKI) VALUES (0, 1, 40, '3*4'), (0, 2, 40, '5*6'), (0, 2, 50, '2.7*22'), (1, 1, 40, '1*1')");
            var copyList = Post("G100_MemoryFormulaCopy", "GetMemoryFormulaCopyList", Project("G100M", ",\"RequestType\":1,\"TypeBetsuFlag\":false,\"ExcludeKey\":[{\"TYPE_BETSU_FLG\":false,\"SHIAGE_HEYA_NO\":1}]"));
            Assert.Equal("G100_GET_MEMORY_FORMULA_COPY_LIST.NORMAL_END", copyList.Status);
            // With room 1 excluded and TypeBetsuFlag false, only room 2 is listed; room 3, which
            // has no formula, is absent too.
            Assert.Equal(new[] { "会議室" }, copyList.Values("HEYA_NM"));

            var data = Post("G100_MemoryFormulaCopy", "GetMemoryFormulaCopyData", Project("G100M", ",\"Key\":[{\"TYPE_BETSU_FLG\":false,\"SHIAGE_HEYA_NO\":2}]"));
            Assert.Equal("G100_GET_MEMORY_FORMULA_COPY_DATA.NORMAL_END", data.Status);
            // Both of room 2's formulas come back, in the order seeded.
            Assert.Equal(new[] { "5*6", "2.7*22" }, data.Values("SHIKI"));
        }

        [Fact]
        public void FittingsAreLookedUpWithTheirSurroundingsAndRenumbered()
        {
            MakeProjectDatabase("F010");
            // Fittings 1 to 3 have symbol codes 30, 10 and 20 and display order 1, 2, 3; a flag 1
            // fitting has order 1. Surrounds exist for fittings 1 and 2, and only fitting 2 has a
            // spec.
            Sql("F100_F010", "INSERT INTO TATEGU_HONTAI (TYPE_BETSU_FLG, TATEGU_NO, TATEGU_KIGO_CD, HYOJI_JUN) VALUES (0, 1, 30, 1), (0, 2, 10, 2), (0, 3, 20, 3), (1, 1, 5, 1);" +
                "INSERT INTO TATEGU_MAWARI (TYPE_BETSU_FLG, TATEGU_NO, MAWARI_NO, BUI_CD_KBN, SHIAGE_CD) VALUES (0, 1, 1, 40, '10'), (0, 2, 1, 50, '20');" +
                "INSERT INTO TATEGU_MAWARI_KIKAKU (TYPE_BETSU_FLG, TATEGU_NO, MAWARI_NO, NARABI_JUN, KIKAKU_NM) VALUES (0, 2, 1, 1, 'SUS')");
            var reference = Post("F010_TateguMawariReference", "GetTateguReferenceData", Project("F010", ",\"ShoriKubun\":1,\"ExceptHontaiKey\":{\"TYPE_BETSU_FLG\":false,\"TATEGU_NO\":1}"));
            Assert.Equal("GET_TATEGU_REFERENCE_DATA.NORMAL_END", reference.Status);
            // Excluding fitting 1 drops it from the list together with its surround (code 10).
            Assert.Equal(new[] { "2", "3" }, In(reference, "HontaiList", "TATEGU_NO"));
            Assert.Equal(new[] { "20" }, In(reference, "MawariList", "SHIAGE_CD"));
            Assert.Equal(new[] { "SUS" }, In(reference, "KikakuMawariList", "KIKAKU_NM"));

            Assert.Equal("EXECUTE_SORTING_TATEGU_LIST.NORMAL_END", Post("F010_TateguSort", "ExecuteSortingTateguList", Project("F010", ",\"SortJokenKbn\":1,\"TypeBetsuKbn\":0")).Status);
            // SortJokenKbn 1 orders by symbol code: fitting 2 (10) becomes 1, fitting 3 (20)
            // becomes 2, and fitting 1 (30) becomes 3, while the flag 1 fitting keeps 1.
            Assert.Equal("3 1 2 1", Sql("F100_F010", "SELECT GROUP_CONCAT(HYOJI_JUN ORDER BY TYPE_BETSU_FLG, TATEGU_NO SEPARATOR ' ') FROM TATEGU_HONTAI"));
            Assert.Equal("EXECUTE_SORTING_TATEGU_LIST.NORMAL_END", Post("F010_TateguSort", "ExecuteSortingTateguList", Project("F010", ",\"SortJokenKbn\":0,\"TypeBetsuKbn\":0")).Status);
            // SortJokenKbn 0 gives the order by fitting number back, 1 2 3.
            Assert.Equal("1 2 3 1", Sql("F100_F010", "SELECT GROUP_CONCAT(HYOJI_JUN ORDER BY TYPE_BETSU_FLG, TATEGU_NO SEPARATOR ' ') FROM TATEGU_HONTAI"));
        }
    }
}
