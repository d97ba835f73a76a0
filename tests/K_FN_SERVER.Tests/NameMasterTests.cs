/*
 * Tests the name master writers (Z040, Z130) and the shared loaders of Z010 and Z130 against a
 * name master built by MakeDatabase, which MasterMaintenanceTests also uses. MakeProject adds a
 * project whose common option row names that master. Write and Get build the request shapes:
 * ShoriKbn 1 targets the database given as MeishoMasterName, 2 a project, and 0 the combined list.
 * The later tests cover per-subject finish names, group links, failing and reference-mode saves,
 * the small project masters and the finish lists with their record lock.
 */
using System.IO;
using System.Linq;
using Xunit;
using static K_FN_SERVER.Tests.Server;

namespace K_FN_SERVER.Tests
{
    /// <summary>Name masters and the shared loaders (Z010_DataLoader, Z040, Z130).</summary>
    public class NameMasterTests
    {
        /// <summary>
        /// The name master database every test here rebuilds through MakeDatabase.
        /// </summary>
        private const string Master = "F100_T8名称";

        /// <summary>Makes database name from the SQL files of db/folder (the name master or finish-list database).</summary>
        internal static void MakeDatabase(string name, string folder)
        {
            // Runs against no database and drops then recreates the named one; the backticks quote
            // a name that holds non-ASCII characters.
            Sql("", $"DROP DATABASE IF EXISTS `{name}`; CREATE DATABASE `{name}`;");
            // Reads every .sql file under Root/db/folder, sorted by path so the scripts run in a
            // fixed order, and sends them as one concatenated batch.
            Sql(name, string.Concat(Directory.GetFiles(Path.Combine(Root, "db", folder), "*.sql").OrderBy(f => f).Select(File.ReadAllText)));
        }

        /// <summary>A project whose common options name the test name master.</summary>
        private static void MakeProject(string name)
        {
            MakeProjectDatabase(name);
            // Sets only COM_MEISHO_MST_DB, pointing the project at the test master.
            Sql($"F100_{name}", $"INSERT INTO MST_COM_OPTION (COM_MEISHO_MST_DB) VALUES ('{Master}')");
        }

        /// <summary>
        /// Example: kind "Bui" posts WriteBuiMeishoList with a BuiNmInf array holding row. Any
        /// kamoku text must start with a comma, because it is spliced in after the MeishoMasterName
        /// member.
        /// </summary>
        private static Reply Write(string service, string kind, int shoriKbn, string dataBase, string row, string kamoku = "") =>
            Post(service, $"Write{kind}MeishoList",
                $"{{{Connection()},\"ShoriKbn\":{shoriKbn},\"MeishoMasterName\":\"{dataBase}\"{kamoku},\"{kind}NmInf\":[{row}]}}");

        /// <summary>
        /// Example: kind "Heya" posts GetHeyaNmInf to Z010_DataLoader; more must start with a
        /// comma.
        /// </summary>
        private static Reply Get(string kind, int shoriKbn, string more) =>
            Post("Z010_DataLoader", $"Get{kind}NmInf", $"{{{Connection()},\"ShoriKbn\":{shoriKbn}{more}}}");

        [Fact]
        public void EveryKindOfNameIsSavedAndLoadedFromTheMasterTheProjectAndCombined()
        {
            MakeDatabase(Master, "meisho");
            MakeProject("T8");
            // Each tuple holds the kind, its code and name columns and the service that saves it;
            // only the two Z130 kinds are saved per subject.
            var kinds = new[]
            {
                ("Shumoku", "SHUMOKU_CD_KBN", "SHUMOKU_NM", "Z040_MeishoMaster"), ("Kamoku", "KAMOKU_CD_KBN", "KAMOKU_NM", "Z040_MeishoMaster"),
                ("Bui", "BUI_CD_KBN", "BUI_NM", "Z040_MeishoMaster"), ("Shukei", "SHUKEI_CD_KBN", "SHUKEI_NM", "Z040_MeishoMaster"),
                ("Naigai", "NAIGAI_KBN", "NAIGAI_NM", "Z040_MeishoMaster"), ("ShiageKbn", "SHIAGE_KBN", "SHIAGE_KBN_NM", "Z040_MeishoMaster"),
                ("HeyaType", "HEYA_TYPE_CD_KBN", "HEYA_TYPE_NM", "Z040_MeishoMaster"), ("Heya", "HEYA_CD_KBN", "HEYA_NM", "Z040_MeishoMaster"),
                ("Basho", "BASHO_CD_KBN", "BASHO_NM", "Z040_MeishoMaster"),
                ("Shiage", "SHIAGE_NM_CD_KBN", "SHIAGE_NM", "Z130_ShiageKikaku"), ("Kikaku", "KIKAKU_NM_CD_KBN", "KIKAKU_NM", "Z130_ShiageKikaku"),
            };
            foreach (var (kind, code, name, service) in kinds)
            {
                // The Z130 kinds need the subject twice: as KamokuCodeKbn in the request and as
                // KAMOKU_CD_KBN in the row.
                var kamoku = service == "Z130_ShiageKikaku" ? ",\"KamokuCodeKbn\":1" : "";
                var row = kamoku.Length > 0 ? "\"KAMOKU_CD_KBN\":1," : "";
                // Example for Bui: the master gets {"BUI_CD_KBN":1,"BUI_NM":"BuiM"}.
                var save = Write(service, kind, 1, Master, $"{{{row}\"{code}\":1,\"{name}\":\"{kind}M\"}}", kamoku);
                // Some services end in SUCCESS and others in SUCCEEDED, so the pattern accepts
                // both.
                Assert.Matches(@"\.SUCCESS(ED)?$", save.Status);
                Assert.Equal("true", save.Body.Value);
                // ShoriKbn 2 writes code 2, "<kind>P", with the project database F100_T8 given as
                // MeishoMasterName.
                Assert.Equal("true", Write(service, kind, 2, "F100_T8", $"{{{row}\"{code}\":2,\"{name}\":\"{kind}P\"}}", kamoku).Body.Value);

                var master = Get(kind, 1, $",\"MeishoMasterName\":\"{Master}\"");
                Assert.EndsWith(".SUCCEED", master.Status);
                Assert.Equal(new[] { kind + "M" }, master.Values(name));
                Assert.Equal(new[] { kind + "P" }, Get(kind, 2, ",\"BukenName\":\"T8\"").Values(name));
                // The combined list puts the master's name before the project's; the Z130 kinds
                // also need the subject here.
                Assert.Equal(new[] { kind + "M", kind + "P" }, Get(kind, 0, $",\"BukenName\":\"T8\"{kamoku}").Values(name));
            }
            // finish take-off reads parts from the master and the project; the detail copy reads the project's classes
            Assert.Equal(new[] { "BuiM", "BuiP" }, Get("Bui", 3, $",\"BukenName\":\"T8\",\"MeishoMasterName\":\"{Master}\"").Values("BUI_NM"));
            Assert.Equal(new[] { "ShiageKbnP" }, Get("ShiageKbn", 4, ",\"BukenName\":\"T8\"").Values("SHIAGE_KBN_NM"));
        }

        [Fact]
        public void FinishNamesAreSavedPerSubjectAndLoadedPerSubjectOrAll()
        {
            MakeDatabase(Master, "meisho");
            // Two finishes with the same code 1 in subjects 1 and 2 show that codes are kept per
            // subject.
            Write("Z130_ShiageKikaku", "Shiage", 1, Master, "{\"KAMOKU_CD_KBN\":1,\"SHIAGE_NM_CD_KBN\":1,\"SHIAGE_NM\":\"床A\"}", ",\"KamokuCodeKbn\":1");
            Write("Z130_ShiageKikaku", "Shiage", 1, Master, "{\"KAMOKU_CD_KBN\":2,\"SHIAGE_NM_CD_KBN\":1,\"SHIAGE_NM\":\"壁A\"}", ",\"KamokuCodeKbn\":2");
            // a save replaces the names of its subject only
            Write("Z130_ShiageKikaku", "Shiage", 1, Master, "{\"KAMOKU_CD_KBN\":2,\"SHIAGE_NM_CD_KBN\":2,\"SHIAGE_NM\":\"壁B\"}", ",\"KamokuCodeKbn\":2");

            // Without KamokuCodeKbn every subject is returned; 壁A is missing because the subject-2
            // save replaced it with 壁B.
            Assert.Equal(new[] { "床A", "壁B" }, Get("Shiage", 1, $",\"MeishoMasterName\":\"{Master}\"").Values("SHIAGE_NM"));
            Assert.Equal(new[] { "壁B" }, Get("Shiage", 1, $",\"MeishoMasterName\":\"{Master}\",\"KamokuCodeKbn\":2").Values("SHIAGE_NM"));
        }

        [Fact]
        public void FinishGroupsAndTheirLinksAreLoadedFromTheMasters()
        {
            MakeDatabase(Master, "meisho");
            Sql(Master, "INSERT INTO MST_SHIAGE_MEISHO_GRP VALUES (1, '内装'), (2, '外装');");
            // The rows whose first column is 1 carry finish codes 5 and 7, the codes expected for
            // group 1; the row with code 6 belongs to group 2.
            Sql("ＦＮ基本情報", "DELETE FROM MST_SHIAGE_GRP_SHIAGE_KANRENZUKE; INSERT INTO MST_SHIAGE_GRP_SHIAGE_KANRENZUKE VALUES (1, 1, 5), (2, 1, 6), (1, 2, 7);");

            // ShoriKbn 0 with MeishoMasterName reads both group names from the master.
            var groups = Post("Z010_DataLoader", "GetShiageGroupNmInf", $"{{{Connection()},\"ShoriKbn\":0,\"MeishoMasterName\":\"{Master}\"}}");
            Assert.Equal("Z010_GET_SHIAGE_GROUP_NM_INF.SUCCEED", groups.Status);
            Assert.Equal(new[] { "内装", "外装" }, groups.Values("SHIAGE_NM_GRP_NM"));
            var links = Post("Z130_ShiageKikaku", "GetShiageGrpShiageKanrenzukeList", $"{{{Connection()},\"ShiageMeishoGrpCodeKbn\":1}}");
            Assert.Equal("Z130_GET_SHIAGEGRP_SHIAGE_KANREN_INF.SUCCESS", links.Status);
            Assert.Equal(new[] { "5", "7" }, links.Values("SHIAGE_NM_CD_KBN"));
        }

        [Fact]
        public void NameSavesFailOnAMissingMasterAndWriteNothingInReferenceMode()
        {
            MakeDatabase(Master, "meisho");
            // F100_T8なし is never created, so Z040 answers FAILED with "false", and Z130 reports
            // ERROR_DB for the same database.
            var missing = Write("Z040_MeishoMaster", "Bui", 1, "F100_T8なし", "{\"BUI_CD_KBN\":1,\"BUI_NM\":\"x\"}");
            Assert.Equal("Z040_WRITE_BUI_INF.FAILED", missing.Status);
            Assert.Equal("false", missing.Body.Value);
            Assert.Equal("Z130_WRITE_KIKAKU_INF.ERROR_DB", Write("Z130_ShiageKikaku", "Kikaku", 1, "F100_T8なし", "{\"KIKAKU_NM\":\"x\"}").Status);

            foreach (var (service, kind) in new[] { ("Z040_MeishoMaster", "Heya"), ("Z130_ShiageKikaku", "Shiage") })
            {
                // Each reference-mode save sends one empty row object and still reports success
                // with "true".
                var reference = Post(service, $"Write{kind}MeishoList",
                    $"{{{Connection(true)},\"ShoriKbn\":1,\"MeishoMasterName\":\"{Master}\",\"{kind}NmInf\":[{{}}]}}");
                Assert.Matches(@"\.SUCCESS(ED)?$", reference.Status);
                Assert.Equal("true", reference.Body.Value);
            }
            // Adds the two row counts in one query; 0 shows that neither reference-mode save wrote
            // a row.
            Assert.Equal("0", Sql(Master, "SELECT (SELECT COUNT(*) FROM MST_HEYA_NM) + (SELECT COUNT(*) FROM MST_SHIAGE_NM)"));

            // a division a name list does not handle is a failure
            Assert.Equal("Z010_GET_SHUMOKU_NM_INF.FAILED", Get("Shumoku", 4, ",\"BukenName\":\"T8\"").Status);
        }

        [Fact]
        public void ProjectOverviewOptionsAndSmallMastersAreLoaded()
        {
            MakeProject("T8L");
            // Rows go in out of order on purpose. SHIAGE_KBN 2 is inserted before 1, and KAI_KOSEI
            // has NARABI_JUN 2 before 1. The expected lists below show the reads sort on those
            // columns: 内部 comes before 外部, and B1F before 1F.
            Sql("F100_T8L", @"INSERT INTO GAIYO1 (KOJI_NM) VALUES ('本社ビル'); INSERT INTO GAIYO3_TYPE (TYPE_NO, TYPE_NM) VALUES (1, 'A'), (2, 'B');
                INSERT INTO SHIAGE_KBN_SETEI VALUES (2, '外部'), (1, '内部'); INSERT INTO KAI_KOSEI (KAI_CD, KAI_NM, NARABI_JUN) VALUES ('1', '1F', 2), ('-1', 'B1F', 1);
                INSERT INTO MST_CALC_OPTION (SHORI_KBN, OPT_CD, OPT_KBN, OPT_VALUE_1) VALUES (1, 1, 22, 'a'), (1, 2, 22, 'b'), (1, 1, 25, 'c');
                INSERT INTO MST_AUTO_ENZAN (ENZAN_CD, ENZAN_SHIKI) VALUES (1, '周長'); INSERT INTO MST_TANI VALUES (1, 'm2');");
            // Users and learning pairs live in the basic database, not in the project.
            Sql("ＦＮ基本情報", "DELETE FROM MST_USER; INSERT INTO MST_USER (USER_NM, USER_NO) VALUES ('田中', 1); DELETE FROM MST_GAKUSHU; INSERT INTO MST_GAKUSHU VALUES ('床', '長尺シート');");
            var project = $"{{{Connection()},\"BukenName\":\"T8L\"}}";
            (string Method, string Name, string[] Values)[] loads =
            {
                ("GetGaiyo1Inf", "KOJI_NM", new[] { "本社ビル" }), ("GetGaiyo3TypeInf", "TYPE_NM", new[] { "A", "B" }),
                ("GetShiageKbnSeteiInf", "SHIAGE_KBN_NM", new[] { "内部", "外部" }), ("GetKaiKoseiInf", "KAI_NM", new[] { "B1F", "1F" }),
                ("GetAutoEnzanInf", "ENZAN_SHIKI", new[] { "周長" }), ("GetTaniNmInf", "TANI_NM", new[] { "m2" }),
                ("GetComOptionInf", "COM_MEISHO_MST_DB", new[] { Master }),
            };
            // Each loader gets only the connection and BukenName, must end in SUCCEED and must
            // return exactly the listed values in that order.
            foreach (var (method, name, values) in loads)
            {
                var reply = Post("Z010_DataLoader", method, project);
                Assert.EndsWith(".SUCCEED", reply.Status);
                Assert.Equal(values, reply.Values(name));
            }
            // OPT_CD 0 returns every code of option division 22: codes 1 and 2 give "a" and "b",
            // while "c" (division 25) is left out.
            var calc = Post("Z010_DataLoader", "GetCalcOptionInf", $"{{{Connection()},\"BukenName\":\"T8L\",\"SHORI_KBN\":1,\"OPT_KBN\":22,\"OPT_CD\":0}}");
            Assert.Equal(new[] { "a", "b" }, calc.Values("OPT_VALUE_1"));
            Assert.Equal(new[] { "田中" }, Post("Z010_DataLoader", "GetTantoshaInf", Connection().Substring(15)).Values("USER_NM"));
            Assert.Equal(new[] { "長尺シート" }, Post("Z010_DataLoader", "GetGakushuInf", Connection().Substring(15)).Values("KIKAKU_NM"));
        }

        [Fact]
        public void FinishListsAreLoadedFromTheMasterAndFromAProjectTakingTheRecordLock()
        {
            MakeProject("T8S");
            // The basic common options name F100_仕上リスト基本 as the finish-list database that the
            // project-less loads read.
            Sql("ＦＮ基本情報", "DELETE FROM MST_COM_OPTION; INSERT INTO MST_COM_OPTION (COM_SHIAGE_LIST_DB) VALUES ('F100_仕上リスト基本');");
            // Removes only this test's rows (part 98, list numbers above 9800) before inserting
            // them again, so reruns start from the same two finishes.
            Sql("F100_仕上リスト基本", @"DELETE FROM SHIAGE_LIST WHERE BUI_CD_KBN = 98; DELETE FROM SHIAGE_LIST_KIKAKU WHERE SHIAGE_LIST_NO > 9800;
                INSERT INTO SHIAGE_LIST (BUI_CD_KBN, EDA_NO, SHIAGE_CD, SHIAGE_CD_SORT, SHIAGE_LIST_NO, SHIAGE_NM_JODAN) VALUES (98, 0, 'B', '2', 9801, '床B'), (98, 0, 'A', '1', 9802, '床A');
                INSERT INTO SHIAGE_LIST_KIKAKU (SHIAGE_LIST_NO, NARABI_JUN, KIKAKU_NM_JODAN) VALUES (9802, 1, '規格A'), (9801, 1, '規格B');");
            Sql("F100_T8S", @"INSERT INTO SHIAGE_LIST (BUI_CD_KBN, EDA_NO, SHIAGE_LIST_NO, SHIAGE_NM_JODAN) VALUES (40, 0, 1, '壁X'), (50, 0, 2, '天井Y');
                INSERT INTO SHIAGE_LIST_KIKAKU (SHIAGE_LIST_NO, NARABI_JUN, KIKAKU_NM_JODAN) VALUES (1, 1, '規格X'), (2, 1, '規格Y');
                INSERT INTO SHIAGE_LIST_SAIMOKU (SHIAGE_LIST_NO, SAIMOKU_NO, SAIMOKU_NM, SHORI_KBN) VALUES (1, 1, '細目X', 1), (2, 1, '細目Y', 1);");

            // With SHIAGE_CD_SORT "1" the finishes come sorted by code: A (床A) before B. With "0"
            // they come as 床B, 床A, the same order as SHIAGE_LIST_NO 9801, 9802.
            var byCode = Post("Z010_DataLoader", "GetShiageListInf", $"{{{Connection()},\"BUI_CD_KBN\":98,\"SHIAGE_CD_SORT\":\"1\"}}");
            Assert.Equal("Z010_GET_SHIAGE_LIST_INF.SUCCEED", byCode.Status);
            Assert.Equal(new[] { "床A", "床B" }, byCode.Values("SHIAGE_NM_JODAN"));
            Assert.Equal(new[] { "床B", "床A" }, Post("Z010_DataLoader", "GetShiageListInf", $"{{{Connection()},\"BUI_CD_KBN\":98,\"SHIAGE_CD_SORT\":\"0\"}}").Values("SHIAGE_NM_JODAN"));
            // With BukenName the spec list is read from the project, and part 50 yields only the
            // spec of list 2.
            var kikaku = Post("Z010_DataLoader", "GetShiageKikakuListInf", $"{{{Connection()},\"BukenName\":\"T8S\",\"BUI_CD_KBN\":50}}");
            Assert.Equal("Z010_GET_SHIAGE_KIKAKU_LIST_INF.SUCCEED", kikaku.Status);
            Assert.Equal(new[] { "規格Y" }, kikaku.Values("KIKAKU_NM_JODAN"));

            // Without NeedHaita no lock is taken. The spec names come as list 9801 then 9802, not
            // in the finish order of the sorted call.
            var master = Post("Z010_DataLoader", "GetShiageListKikakuSaimoku", $"{{{Connection()},\"BUI_CD_KBN\":98,\"SHIAGE_CD_SORT\":\"1\",\"NeedHaita\":false}}");
            Assert.Equal("Z010_GET_SHIAGE_LIST_INF.SUCCEED", master.Status);
            Assert.Equal(new[] { "規格B", "規格A" }, master.Values("KIKAKU_NM_JODAN"));

            // Asks for part 40 of project T8S with NeedHaita true; only the user name and the
            // reference mode vary.
            Reply Lock(string user, bool referenceMode = false) => Post("Z010_DataLoader", "GetShiageListKikakuSaimoku",
                $"{{{Connection(referenceMode)},\"BukenName\":\"T8S\",\"BUI_CD_KBN\":40,\"SHORI_KBN\":1,\"NeedHaita\":true,\"HaitaShoriKbn\":1,\"HaitaKbn\":1,\"SAKI_BUI_CD_KBN\":40,\"SystemUserName\":\"{user}\"}}");
            var first = Lock("佐藤");
            Assert.Equal("Z010_GET_SHIAGE_LIST_INF.SUCCEED", first.Status);
            // One call returns the finish, its spec, its detail and the current lock holder as
            // UserName.
            Assert.Equal(new[] { "壁X", "規格X", "細目X", "佐藤" },
                new[] { "SHIAGE_NM_JODAN", "KIKAKU_NM_JODAN", "SAIMOKU_NM", "UserName" }.SelectMany(first.Values));
            // a second user sees the holder; in reference mode no lock is asked for
            Assert.Equal(new[] { "佐藤" }, Lock("鈴木").Values("UserName"));
            Assert.Equal(new[] { "" }, Lock("鈴木", true).Values("UserName"));
            // The lock row still names the first user after the second user's request.
            Assert.Equal("佐藤", Sql("F100_T8S", "SELECT USER_NM FROM SHIAGE_HAITA_SEIGYO"));
        }
    }
}
