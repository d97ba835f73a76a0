/*
 * Tests the overview and totals pattern services (D010), the Compass export and options (R100) and
 * the settings screens. Query builds a request from the connection, a project name and extra
 * members, and Numbers reads decimal columns out of the reply's XML body. MakeProjectWithRooms
 * seeds one project shape, rooms with take-off rows plus an orphan and an unlisted finish, which
 * both the totals pattern and Compass tests total up. Most tests also check the stored rows
 * directly through Sql, whose columns come back separated by tabs and its rows by newlines.
 */
using System.IO;
using System.Linq;
using K_FN_COMMON_LIB.Constant;
using Xunit;
using static K_FN_SERVER.Tests.Server;

namespace K_FN_SERVER.Tests
{
    /// <summary>Overview (D010), settings screens (W020, W030, W070, W120, W360, W380, W400) and Compass (R100).</summary>
    public class OverviewSettingTests
    {
        /// <summary>
        /// Example: Query("D010") gives {&lt;connection members&gt;,"BukenName":"D010"}; more must
        /// start with a comma.
        /// </summary>
        private static string Query(string buken, string more = "", bool referenceMode = false) =>
            $"{{{Connection(referenceMode)},\"BukenName\":\"{buken}\"{more}}}";

        /// <summary>
        /// Finds every element named row in the reply body, in document order, and parses its
        /// single child named name as a decimal. Single throws if that child is missing or
        /// repeated.
        /// </summary>
        private static decimal[] Numbers(Reply reply, string row, string name) =>
            reply.Body.Descendants().Where(e => e.Name.LocalName == row)
                .Select(e => decimal.Parse(e.Elements().Single(c => c.Name.LocalName == name).Value)).ToArray();

        /// <summary>A project with rooms (1-4), take-off rows of listed finishes, one orphan row (room 9) and one unlisted finish (Z99).</summary>
        private static void MakeProjectWithRooms(string name)
        {
            MakeProjectDatabase(name);
            // The totals follow from these rows. Room 1 has A01 10.5 + 2 = 12.5 and B01 4, room 2
            // has A01 3, room 3 has B01 7 and room 4 has B01 1.5. Room 9 (100) and Z99 (50) are
            // the orphan and the unlisted finish. Only list 10 (A01) has spec rows.
            Sql($"F100_{name}", @"
INSERT INTO SHIAGE_HEYA (SHIAGE_HEYA_NO, TYPE_BETSU_FLG, HEYA_NM, KAI_CD, NAIGAI_KBN, SHIAGE_KBN) VALUES
 (1, 0, '事務室', '1F', 1, 1), (2, 0, '会議室', '2F', 1, 1), (3, 0, '外壁', '1F', 2, 1), (4, 0, '階段', '2F', 1, 2);
INSERT INTO SHIAGE_LIST (SHIAGE_LIST_NO, BUI_CD_KBN, SHIAGE_CD) VALUES (10, 1, 'A01'), (11, 2, 'B01');
INSERT INTO SHIAGE_LIST_KIKAKU (SHIAGE_LIST_NO, NARABI_JUN, KIKAKU_NM_JODAN) VALUES (10, 1, '下地'), (10, 2, '塗装');
INSERT INTO SHIAGE_HIROI (SHIAGE_HEYA_NO, TYPE_BETSU_FLG, BUI_CD_KBN, SHIAGE_CD, SURYO) VALUES
 (1, 0, 1, 'A01', 10.5), (1, 0, 1, 'A01', 2), (1, 0, 2, 'B01', 4), (2, 0, 1, 'A01', 3), (3, 0, 2, 'B01', 7), (4, 0, 2, 'B01', 1.5),
 (9, 0, 1, 'A01', 100), (1, 0, 3, 'Z99', 50);
INSERT INTO SHIAGE_KBN_SETEI (SHIAGE_KBN, SHIAGE_KBN_NM) VALUES (1, '床'), (2, '壁');");
        }

        [Fact]
        public void OverviewLoadsMastersAndSavesOverviewClassesAndTypesWithTheirOptions()
        {
            // REPLACE keeps reruns from adding duplicates; the reads use Contains because the
            // tables may hold other rows.
            Sql("ＦＮ基本情報", "REPLACE INTO MST_YOTO VALUES (1, '事務所'); REPLACE INTO MST_KOZO VALUES (1, 'RC');");
            var yoto = Post("D010_Gaiyo", "GetYotoMaster", Query("D010"));
            Assert.Equal("D010_GET_YOTO_MASTER.SUCCESS", yoto.Status);
            Assert.Contains("事務所", yoto.Values("YOTO_NM"));
            Assert.Contains("RC", Post("D010_Gaiyo", "GetKozoMaster", Query("D010")).Values("KOZO_NM"));

            MakeProjectDatabase("D010");
            // One call writes the overview row and the common options, so both are checked next.
            Assert.Equal("D010_UPDATE_GAIYO1_INF.SUCCESS", Post("D010_Gaiyo", "UpdateGaiyo1Inf", Query("D010",
                ",\"Gaiyo1Inf\":{\"KOJI_NM\":\"新築工事\",\"KAI_KOSEI_IPAN\":\"5\"},\"UdtMstComOptionInf\":{\"COM_MEISHO_MST_DB\":\"名称\",\"COM_NAIBU_SHIAGE_SHUKEI_KBN\":1}")).Status);
            Assert.Equal("新築工事\t5", Sql("F100_D010", "SELECT KOJI_NM, KAI_KOSEI_IPAN FROM GAIYO1"));

            // SHORI_KBN 6 writes only the totals divisions and their default finishes: the names stay.
            Assert.Equal("D010_UPDATE_SHIAGE_KBN_SETEI.SUCCESS", Post("D010_Gaiyo", "UpdateShiageKbnSetei", Query("D010",
                ",\"ShiageKbnSetei\":[{\"SHIAGE_KBN\":1,\"SHIAGE_KBN_NM\":\"床\"},{\"SHIAGE_KBN\":2,\"SHIAGE_KBN_NM\":\"壁\"}],\"COM_NAIBU_SHIAGE_SHUKEI_KBN\":2,\"COM_SHIAGE_DEF_NAIBU\":1,\"COM_GAIBU_SHIAGE_SHUKEI_KBN\":3,\"COM_ZATSU_SHIAGE_SHUKEI_KBN\":4")).Status);
            Assert.Equal("1\t床\n2\t壁", Sql("F100_D010", "SELECT * FROM SHIAGE_KBN_SETEI ORDER BY 1"));
            // COM_MEISHO_MST_DB is still 名称 from the overview write, and the next four values 2,
            // 1, 3 and 4 come from this request.
            Assert.Equal("名称\t2\t1\t3\t4", Sql("F100_D010", "SELECT COM_MEISHO_MST_DB, COM_NAIBU_SHIAGE_SHUKEI_KBN, COM_SHIAGE_DEF_NAIBU, COM_GAIBU_SHIAGE_SHUKEI_KBN, COM_ZATSU_SHIAGE_SHUKEI_KBN FROM MST_COM_OPTION"));

            Assert.Equal("D010_UPDATE_GAIYO3_TYPE_INF.SUCCESS", Post("D010_Gaiyo", "UpdateGaiyo3TypeInf", Query("D010",
                ",\"Gaiyo3TypeInf\":[{\"TYPE_NO\":1,\"TYPE_NM\":\"Aタイプ\",\"TYPE_SU\":20}]")).Status);
            // SELECT * returns TYPE_NO, TYPE_NM and TYPE_SU.
            Assert.Equal("1\tAタイプ\t20", Sql("F100_D010", "SELECT * FROM GAIYO3_TYPE"));
        }

        [Fact]
        public void OverviewAndTotalsPatternUpdatesReportAnErrorWhenTheOptionWriteFails()
        {
            MakeProjectDatabase("D010F");
            // Dropping the WriteComOption procedure makes the option write fail. Each of the three
            // updates then answers ERROR_SERVER, including the totals pattern update, whose option
            // object is empty.
            Sql("F100_D010F", "DROP PROCEDURE WriteComOption;");
            Assert.Equal("D010_UPDATE_GAIYO1_INF.ERROR_SERVER", Post("D010_Gaiyo", "UpdateGaiyo1Inf", Query("D010F",
                ",\"Gaiyo1Inf\":{\"KOJI_NM\":\"新築工事\"},\"UdtMstComOptionInf\":{\"COM_NAIBU_SHIAGE_SHUKEI_KBN\":1}")).Status);
            Assert.Equal("D010_UPDATE_SHIAGE_KBN_SETEI.ERROR_SERVER", Post("D010_Gaiyo", "UpdateShiageKbnSetei", Query("D010F",
                ",\"ShiageKbnSetei\":[{\"SHIAGE_KBN\":1,\"SHIAGE_KBN_NM\":\"床\"}],\"COM_NAIBU_SHIAGE_SHUKEI_KBN\":2")).Status);
            Assert.Equal("D010_UPDATE_GAIYO3_KAMOKU.ERROR_SERVER", Post("D010_ShukeiPattern", "UpdateGaiyo3Kamoku", Query("D010F",
                ",\"Gaiyo3KamokuInf\":[{\"NAIGAI_KBN\":1,\"SHIAGE_KBN\":1,\"KAMOKU_NM\":\"内部\"}],\"UdtMstComOptionInf\":{}")).Status);
        }

        [Fact]
        public void TotalsPatternIsMadeFromTheRoomsFinishesAfterTheOrphanCleanUpAndSaved()
        {
            MakeProjectWithRooms("D010P");
            // A reference-mode server generates without the clean-up.
            Assert.Equal("D010_GET_GAIYO3_KAMOKU_SAKUSEI.SUCCESS", Post("D010_ShukeiPattern", "GetGaiyo3KamokuSakusei", Query("D010P", ",\"ShukeiPatternKbn\":2", true)).Status);
            // The orphan row for room 9 is still present after the reference-mode call.
            Assert.Equal("1", Sql("F100_D010P", "SELECT COUNT(*) FROM SHIAGE_HIROI WHERE SHIAGE_HEYA_NO = 9"));

            var byClass = Post("D010_ShukeiPattern", "GetGaiyo3KamokuSakusei", Query("D010P", ",\"ShukeiPatternKbn\":2"));
            Assert.Equal("D010_GET_GAIYO3_KAMOKU_SAKUSEI.SUCCESS", byClass.Status);
            // The normal call has removed the orphan row before generating.
            Assert.Equal("0", Sql("F100_D010P", "SELECT COUNT(*) FROM SHIAGE_HIROI WHERE SHIAGE_HEYA_NO = 9"));
            // Pattern 2 gives one row per inner/outer and class pair found in the rooms: (1,1)
            // from rooms 1 and 2, (1,2) from room 4, and (2,1) from room 3. The names come from
            // SHIAGE_KBN_SETEI.
            Assert.Equal(new[] { "1", "1", "2" }, byClass.Values("NAIGAI_KBN"));
            Assert.Equal(new[] { "1", "2", "1" }, byClass.Values("SHIAGE_KBN"));
            Assert.Equal(new[] { "床", "壁", "床" }, byClass.Values("KAMOKU_NM"));
            // Pattern 1 keeps only the inner/outer split: 1 and 2.
            Assert.Equal(new[] { "1", "2" }, Post("D010_ShukeiPattern", "GetGaiyo3KamokuSakusei", Query("D010P", ",\"ShukeiPatternKbn\":1")).Values("NAIGAI_KBN"));

            Assert.Equal("D010_UPDATE_GAIYO3_KAMOKU.SUCCESS", Post("D010_ShukeiPattern", "UpdateGaiyo3Kamoku", Query("D010P",
                ",\"Gaiyo3KamokuInf\":[{\"NAIGAI_KBN\":2,\"SHIAGE_KBN\":1,\"KAMOKU_NM\":\"外部\"},{\"NAIGAI_KBN\":1,\"SHIAGE_KBN\":1,\"KAMOKU_NM\":\"内部\"}],\"UdtMstComOptionInf\":{\"COM_ZATSU_SHIAGE_SHUKEI_KBN\":5}")).Status);
            var stored = Post("D010_ShukeiPattern", "GetGaiyo3Kamoku", Query("D010P"));
            Assert.Equal("D010_GET_GAIYO3_KAMOKU.SUCCESS", stored.Status);
            // The rows were sent outer first, yet they are read back inner first.
            Assert.Equal(new[] { "内部", "外部" }, stored.Values("KAMOKU_NM"));
            Assert.Equal("5", Sql("F100_D010P", "SELECT COM_ZATSU_SHIAGE_SHUKEI_KBN FROM MST_COM_OPTION"));
        }

        [Fact]
        public void CompassGetsTheTotalsOfTheListedFinishesByPartRoomSpecSubjectAndFloor()
        {
            MakeProjectWithRooms("R100");
            var byRoom = Post("R100_CompassExport", "GetBuiBetsuHeyaKikaku", Query("R100"));
            Assert.Equal("R100_GET_BUI_HEYA_SHUKEI_KIKAKU.SUCCESS", byRoom.Status);
            // Part 1 rooms 1 and 2 come first (12.5, 3), then part 2 rooms 1, 3 and 4 (4, 7, 1.5).
            // Room 9 and Z99 are excluded.
            Assert.Equal(new[] { 12.5m, 3, 4, 7, 1.5m }, Numbers(byRoom, "UdtBuiBetsuHeyaShukeiInf", "SURYO"));
            // Only A01 has specs: each of its two spec rows repeats the room total, giving 12.5
            // twice and 3 twice.
            Assert.Equal(new[] { 12.5m, 12.5m, 3, 3 }, Numbers(byRoom, "UdtBuiBetsuHeyaShukeiKikakuInf", "SURYO"));
            Assert.Equal(new[] { "下地", "塗装", "下地", "塗装" }, byRoom.Values("KIKAKU_NM_JODAN"));

            var byFloor = Post("R100_CompassExport", "GetKamokuBetsuKaiShukei", Query("R100"));
            Assert.Equal("R100_GET_KAMOKU_KAI_SHUKEI.SUCCESS", byFloor.Status);
            // B01 in rooms 1 (4) and 3 (7) is on 1F both times yet stays separate; room 3 differs
            // by NAIGAI_KBN 2 and comes last, after room 4's 1.5 on 2F.
            Assert.Equal(new[] { 12.5m, 3, 4, 1.5m, 7 }, Numbers(byFloor, "UdtKamokuBetsuShukeiInf", "SURYO"));
            Assert.Equal(new[] { "1F", "2F", "1F", "2F", "1F" }, byFloor.Values("KAI_CD"));

            var bySubject = Post("R100_CompassExport", "GetKamokubetsuData", Query("R100"));
            Assert.Equal("R100_GET_KAMOKU_SHUKEI_DATA.SUCCESS", bySubject.Status);
            // 15.5 = 12.5 + 3, since rooms 1 and 2 share inner class 1. B01 gives 4 (inner, class
            // 1), 1.5 (inner, class 2, room 4) and 7 (outer, room 3).
            Assert.Equal(new[] { 15.5m, 4, 1.5m, 7 }, Numbers(bySubject, "UdtKamokuBetsuShukeiInf", "SURYO"));
            Assert.Equal(new[] { "1", "2", "2", "2" }, bySubject.Values("SHIAGE_LIST_BUI_CD"));
        }

        [Fact]
        public void CompassOptionsAreMissingUntilSaved()
        {
            MakeProjectDatabase("R100O");
            var none = Post("R100_CompassStandardTextFile", "GetCompassOptionInf", Query("R100O"));
            // A new project has no Compass option row, so the read answers FAIL until the first
            // write.
            Assert.Equal("R100_GET_COMPASS_OPTION_INF.FAIL", none.Status);
            Assert.Equal("R100_WRITE_COMPASS_OPTION_INF.SUCCESS", Post("R100_CompassStandardTextFile", "WriteCompassOptionInf", Query("R100O",
                ",\"MstCompassOptionInf\":{\"FILE_NM\":\"compass.txt\",\"SHUKEI_KBN\":2}")).Status);
            var read = Post("R100_CompassStandardTextFile", "GetCompassOptionInf", Query("R100O"));
            Assert.Equal("R100_GET_COMPASS_OPTION_INF.SUCCESS", read.Status);
            Assert.Equal(new[] { "compass.txt" }, read.Values("FILE_NM"));
        }

        [Fact]
        public void CommonAndCommentOptionsAreSavedAndDatabaseFilesOfASystemFolderAreListed()
        {
            MakeProjectDatabase("W020");
            // Only the two option members sent are checked in MST_COM_OPTION afterwards.
            Assert.Equal("W020_SETTING_OPTION.SUCCESS", Post("W020_SettingOption", "WriteMstComOptionInf", Query("W020",
                ",\"SHORI_KBN\":7,\"MstComOptionInf\":{\"COM_SHIAGE_LIST_DB\":\"仕上\",\"COM_GAIBU_SHIAGE_SHUKEI_KBN\":2}")).Status);
            Assert.Equal("仕上\t2", Sql("F100_W020", "SELECT COM_SHIAGE_LIST_DB, COM_GAIBU_SHIAGE_SHUKEI_KBN FROM MST_COM_OPTION"));
            Assert.Equal("W070_SETTING_GAIYO_COMMENT.SUCCESS", Post("W070_SettingGaiyoComment", "WriteComOption", Query("W020",
                ",\"SHORI_KBN\":7,\"UdtMstComOptionInf\":{\"COM_KIHON_INF_DB\":\"基本\"}")).Status);
            Assert.Equal("基本", Sql("F100_W020", "SELECT COM_KIHON_INF_DB FROM MST_COM_OPTION"));

            var folder = Folder(nameof(FnCommonConstant.FOLDER_TYPE.DIFF_MAKE));
            // The request carries the instance and the folder type as its integer value, and no
            // connection members.
            var request = $"{{\"InstanceName\":\"{Instance}\",\"Type\":{(int)FnCommonConstant.FOLDER_TYPE.DIFF_MAKE}}}";
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "F100_ABC.mdf"), "");
            File.WriteAllText(Path.Combine(folder, "F100_ABC.ldf"), "");
            File.WriteAllText(Path.Combine(folder, "a.mdf"), "");        // database files without the prefix are not listed
            File.WriteAllText(Path.Combine(folder, "master.mdf"), "");
            try
            {
                var list = Post("W020_SettingOption", "ReadDBName", request);
                Assert.Equal("W020_SETTING_OPTION.SUCCESS", list.Status);
                // Only the .mdf with the F100_ prefix is listed, once: Code is the file name
                // without extension and Name drops the prefix.
                Assert.Equal(new[] { "F100_ABC" }, list.Values("Code"));
                Assert.Equal(new[] { "ABC" }, list.Values("Name"));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
            // Once the folder has been deleted, the same request answers SQL_ERROR.
            Assert.Equal("W020_SETTING_OPTION.SQL_ERROR", Post("W020_SettingOption", "ReadDBName", request).Status);
        }

        /// <summary>Writes every section of the calculation conditions with query(members), then reads the four lists back.</summary>
        private static void WriteAndReadConditions(System.Func<string, string> query)
        {
            // One request carries all six sections: options, auto parts, shortcut parts, minus
            // parts, large/small parts and units.
            Assert.Equal("W030_SETTING_CONDITION.SUCCESS", Post("W030_SettingCondition", "WriteCalcOption", query(
                ",\"MstCalcOptionInf\":[{\"OPT_KBN\":1,\"OPT_CD\":1,\"OPT_VALUE_1\":\"a\"}],\"MstAutoBuiInf\":[{\"BUI_CD_KBN\":1,\"AUTO_BUI_CD_KBN\":5}]," +
                "\"MstShotBuiInf\":[{\"SHOT_BUI_CD\":\"F\",\"BUI_CD_KBN\":1,\"SHOT_BUI_NM\":\"床\"}],\"MstMinusBuiInf\":[{\"BUI_CD_KBN\":2,\"MINUS_BUI_CD_KBN\":6}]," +
                "\"MstDaiShoBuiInf\":[{\"DAI_BUI_CD_KBN\":1,\"SHO_BUI_CD_KBN\":7}],\"MstTaniInf\":[{\"TANI_CD\":1,\"TANI_NM\":\"m2\"}]")).Status);
            var auto = Post("W030_SettingCondition", "ReadAutoBuiSeteiList", query(""));
            Assert.Equal("W030_SETTING_CONDITION.SUCCESS", auto.Status);
            Assert.Equal(new[] { "5" }, auto.Values("AUTO_BUI_CD_KBN"));
            var shot = Post("W030_SettingCondition", "ReadShotBuiCodeSeteiList", query(""));
            // Joins the code list and the name list into one sequence, code first.
            Assert.Equal(new[] { "F", "床" }, shot.Values("SHOT_BUI_CD").Concat(shot.Values("SHOT_BUI_NM")));
            Assert.Equal(new[] { "6" }, Post("W030_SettingCondition", "ReadMainusBuiSeteiList", query("")).Values("MINUS_BUI_CD_KBN"));
            Assert.Equal(new[] { "7" }, Post("W030_SettingCondition", "ReadDaiShoBuiTeigiList", query("")).Values("SHO_BUI_CD_KBN"));
        }

        [Fact]
        public void CalculationConditionsAreSavedSectionBySectionUntilTheFirstError()
        {
            MakeProjectDatabase("W030");
            // The query builder adds BukenName, so every condition goes to the W030 project.
            WriteAndReadConditions(more => Query("W030", more));
            Assert.Equal("1\t1\ta", Sql("F100_W030", "SELECT OPT_KBN, OPT_CD, OPT_VALUE_1 FROM MST_CALC_OPTION"));

            // The auto parts fail (a part twice): the options before them are saved, the units after them are not.
            Assert.Equal("W030_SETTING_CONDITION.SQL_ERROR", Post("W030_SettingCondition", "WriteCalcOption", Query("W030",
                ",\"MstCalcOptionInf\":[{\"OPT_KBN\":1,\"OPT_CD\":1,\"OPT_VALUE_1\":\"b\"}],\"MstAutoBuiInf\":[{\"BUI_CD_KBN\":1,\"AUTO_BUI_CD_KBN\":5},{\"BUI_CD_KBN\":1,\"AUTO_BUI_CD_KBN\":5}]," +
                "\"MstTaniInf\":[{\"TANI_CD\":2,\"TANI_NM\":\"m\"}]")).Status);
            // The first section saved "b" over "a", while the units still read "m2" from the
            // earlier call, because the failure stopped the write before that section.
            Assert.Equal("b", Sql("F100_W030", "SELECT OPT_VALUE_1 FROM MST_CALC_OPTION"));
            Assert.Equal("m2", Sql("F100_W030", "SELECT GROUP_CONCAT(TANI_NM) FROM MST_TANI"));
        }

        [Fact]
        public void CommonUnitsAndConditionsAreSavedAndReadBackInTheBasicDatabaseApartFromTheProjects()
        {
            MakeProjectDatabase("W030K");
            // Seeds project rows that the basic-database writes below must leave alone.
            Sql("F100_W030K", "INSERT INTO MST_TANI VALUES (1, '本'); INSERT INTO MST_AUTO_BUI VALUES (3, 3);");
            // No BukenName, so every call in this test targets ＦＮ基本情報.
            string kihon(string more) => $"{{{Connection()}{more}}}";
            Assert.Equal("S120_TANI.COMPLETE_WRITE_DATA", Post("S120_TaniMaserMaintenance", "WriteTaniList", kihon(",\"TaniMasterInf\":[{\"TANI_CD\":2,\"TANI_NM\":\"箇所\"}]")).Status);
            var tani = Post("S120_TaniMaserMaintenance", "GetTaniList", kihon(""));
            // The unit write replaces the basic units, leaving only 箇所.
            Assert.Equal(("S120_TANI.COMPLETE_READ_DATA", "箇所"), (tani.Status, string.Join(",", tani.Values("TANI_NM"))));

            WriteAndReadConditions(kihon);
            var list = Post("E010_ShiageList", "GetShiageListData", kihon(",\"CalcOption\":[],\"CalcOptionKeyInf\":{\"SHORI_KBN\":0},\"TaniList\":[]"));
            Assert.Equal("E010_SHIAGE_LIST_GET_SHIAGE_LIST_DATA.NORMAL", list.Status);
            // After the condition write the basic units are just "m2": 箇所 was replaced. The list
            // returns option "a" from the same write.
            Assert.Equal(new[] { "a", "m2" }, list.Values("OPT_VALUE_1").Concat(list.Values("TANI_NM")));
            // The project still holds its own unit 本 and auto part 3.
            Assert.Equal("本\t3", Sql("F100_W030K", "SELECT GROUP_CONCAT(TANI_NM), (SELECT GROUP_CONCAT(AUTO_BUI_CD_KBN) FROM MST_AUTO_BUI) FROM MST_TANI"));
        }

        [Fact]
        public void LoginUsersAreAddedOnceUpdatedAndDeletedAndLoggedInUsersAreShown()
        {
            // Clears the users and seeds one logged-in record that ReadLoginUserList reports
            // later.
            Sql("ＦＮ基本情報", "DELETE FROM MST_USER; DELETE FROM SYSTEM_LOGIN; INSERT INTO SYSTEM_LOGIN (BUKEN_NM, LOGIN_DT, USER_NM) VALUES ('P1', '2024-01-02 03:04:05', '佐藤');");
            var kihon = $"{{{Connection()}";
            Assert.Equal("W120_WRITE_USER_LIST.SUCCESS", Post("W120_SettingLoginUser", "WriteUserList", kihon + ",\"ShoriKubun\":1,\"UserInf\":{\"USER_NO\":1,\"USER_NM\":\"田中\"}}").Status);
            // A second add with user number 1 is refused with FAILURE.
            Assert.Equal("W120_WRITE_USER_LIST.FAILURE", Post("W120_SettingLoginUser", "WriteUserList", kihon + ",\"ShoriKubun\":1,\"UserInf\":{\"USER_NO\":1,\"USER_NM\":\"鈴木\"}}").Status);
            Assert.Equal("W120_WRITE_USER_LIST.SUCCESS", Post("W120_SettingLoginUser", "WriteUserList", kihon + ",\"ShoriKubun\":1,\"UserInf\":{\"USER_NO\":2,\"USER_NM\":\"高橋\"}}").Status);
            // ShoriKubun 2 renames user 1, and ShoriKubun 3 then deletes user 2, leaving only the
            // renamed user.
            Post("W120_SettingLoginUser", "WriteUserList", kihon + ",\"ShoriKubun\":2,\"UserInf\":{\"USER_NO\":1,\"USER_NM\":\"山田\"}}");
            Post("W120_SettingLoginUser", "WriteUserList", kihon + ",\"ShoriKubun\":3,\"UserInf\":{\"USER_NO\":2}}");
            var users = Post("W120_SettingLoginUser", "ReadUserList", kihon + "}");
            Assert.Equal("W120_READ_USER_LIST.SUCCESS", users.Status);
            Assert.Equal(new[] { "山田" }, users.Values("USER_NM"));

            var login = Post("W120_SettingLoginUser", "ReadLoginUserList", kihon + "}");
            // The login list reuses the READ_USER_LIST status and returns the user and project of
            // the seeded record.
            Assert.Equal("W120_READ_USER_LIST.SUCCESS", login.Status);
            Assert.Equal(new[] { "佐藤" }, login.Values("USER_NM"));
            Assert.Equal(new[] { "P1" }, login.Values("BUKEN_NM"));
        }

        [Fact]
        public void FittingsSurroundingsAreDeletedByKind()
        {
            MakeProjectDatabase("W360");
            // Rooms 1 and 2 carry TYPE_BETSU_FLG 0 and room 3 carries 1; each flag in the request
            // deletes one of these kinds.
            Sql("F100_W360", "INSERT INTO TATEGU_MAWARI (SHIAGE_HEYA_NO, TYPE_BETSU_FLG) VALUES (1, 0), (2, 0), (3, 1);");
            Assert.Equal("W360_WRITE_TATEGU_MAWARI_IKATSU.SUCCESS", Post("W360_IkatsuDeleteTateguMawari", "WriteTateguMawariIkatsu",
                Query("W360", ",\"TateguMawariFlg\":true,\"TypeTateguMawariFlag\":false")).Status);
            // TateguMawariFlg removes only the flag-0 rows, leaving room 3.
            Assert.Equal("3", Sql("F100_W360", "SELECT GROUP_CONCAT(SHIAGE_HEYA_NO) FROM TATEGU_MAWARI"));
            Post("W360_IkatsuDeleteTateguMawari", "WriteTateguMawariIkatsu", Query("W360", ",\"TateguMawariFlg\":false,\"TypeTateguMawariFlag\":true"));
            // TypeTateguMawariFlag then removes the type row as well.
            Assert.Equal("0", Sql("F100_W360", "SELECT COUNT(*) FROM TATEGU_MAWARI"));
        }

        [Fact]
        public void ProofErrorsComeWithTheTypesAndTheFileWithItsVersion()
        {
            MakeProjectDatabase("W380");
            Sql("F100_W380", "INSERT INTO PROOF_ERROR (ERR_CD, ERR_NM, SHIAGE_HEYA_NO, TYPE_BETSU_FLG) VALUES (3, '仕上未登録', 1, 0); INSERT INTO GAIYO3_TYPE (TYPE_NO, TYPE_NM, TYPE_SU) VALUES (1, 'Aタイプ', 20);");
            var errors = Post("W380_ErrorDisplay", "ReadProofErrorInf", Query("W380"));
            Assert.Equal("W380_ERROR_DISPLAY.SUCCESS", errors.Status);
            Assert.Equal(new[] { "仕上未登録" }, errors.Values("ERR_NM"));
            // The error list also carries the type names of GAIYO3_TYPE.
            Assert.Equal(new[] { "Aタイプ" }, errors.Values("TYPE_NM"));

            var version = Post("W400_FileInfo", "ReadVersionInf", Query("W380"));
            Assert.Equal("W400_FILE_INFO_READ_VERSION_INF.SUCCESS", version.Status);
            // ReadVersionInf on the same project returns one VERSION_NO row.
            Assert.Equal(new[] { "9" }, version.Values("VERSION_NO"));
        }
    }
}
