/*
 * Tests that post JSON requests to the P010_PrintChohyo and P010_PrintCsv handlers through the
 * shared Server helpers, then check the returned status string and column values. The static
 * constructor builds project database P010 once and seeds it with rooms, finish lists, take-offs
 * and calculation options. Most tests read that shared data. Some tests first delete and reinsert
 * rows in its timber, fitting, comment or error tables. Tests that write, or that need large or
 * separate data, build their own databases (P010S, P010M, P010K) so the shared rows stay as
 * seeded. Q builds each request body, Csv sends it to P010_PrintCsv, and D turns numeric columns
 * into decimals for comparison.
 */
using System.Globalization;
using System.Linq;
using Xunit;
using static K_FN_SERVER.Tests.Server;

namespace K_FN_SERVER.Tests
{
    /// <summary>Report settings (P010_PrintChohyo) and report data (P010_PrintCsv) computed from a project's rows.</summary>
    public class PrintTests
    {
        /// <summary>
        /// Runs once before the first test touches the class. Seeded take-offs: room 1 has F01
        /// 20+1=21 and W01 45, room 2 has F01 9, and the type-wise room has F01 4. Room 301 (倉庫)
        /// has no take-offs. The sums expected below come from these rows.
        /// </summary>
        static PrintTests()
        {
            MakeProjectDatabase("P010");
            // The SQL target is the project name with the F100_ prefix, the pattern used for every
            // database in this file. The (2,22,2,'0') option row sits beside (1,22,2,'1'), so the
            // two SHORI_KBN values hold different values for the same kind and code.
            Sql("F100_P010", @"
INSERT INTO SHIAGE_HEYA (TYPE_BETSU_FLG, SHIAGE_HEYA_NO, HEYA_NO, KAI_CD, HEYA_NM) VALUES
 (0,1,101,'1F','事務室'), (0,2,201,'2F','会議室'), (0,3,301,'1F','倉庫'), (1,1,1,'1F','Aタイプ');
INSERT INTO SHIAGE_LIST (SHIAGE_LIST_NO, EDA_NO, BUI_CD_KBN, SHIAGE_CD, SHIAGE_CD_SORT, KAMOKU_CD_KBN, SHIAGE_NM_JODAN, SHIAGE_NM_GEDAN, TANI_NM, BASHO_NM) VALUES
 (1,0,1,'F01','B',10,'タイルカーペット','t=6.5','m2','床'), (2,0,3,'W01','A',20,'EP塗装','','m2','壁'), (3,0,1,'F02','C',10,'長尺シート','','m2','床');
INSERT INTO SHIAGE_LIST_KIKAKU (SHIAGE_LIST_NO, NARABI_JUN, KIKAKU_NM_JODAN, KIKAKU_NM_GEDAN) VALUES (1,1,'500角','グレー'), (2,1,'2回塗','');
INSERT INTO SHIAGE_HIROI (TYPE_BETSU_FLG, SHIAGE_HEYA_NO, NAIGAI_KBN, SHIAGE_KBN, BUI_CD_KBN, SHIAGE_CD, KEISAN_SHIKI, SURYO) VALUES
 (0,1,1,1,1,'F01','5*4',20), (0,1,1,1,1,'F01','1*1',1), (0,1,1,1,3,'W01','18*2.5',45), (0,2,1,1,1,'F01','3*3',9), (1,1,1,1,1,'F01','2*2',4);
INSERT INTO MST_CALC_OPTION (SHORI_KBN, OPT_KBN, OPT_CD, OPT_VALUE_1, OPT_VALUE_2) VALUES
 (1,24,1,'3',NULL), (1,24,2,'1',NULL), (1,26,4,'2',NULL), (1,21,1,'2',NULL), (1,21,2,'1',NULL), (1,21,3,'0',NULL), (1,25,1,'1',NULL),
 (1,22,2,'1',NULL), (1,22,51,'1','3'), (2,22,2,'0',NULL);");
        }

        /// <summary>
        /// Doubled braces are literal braces in the interpolated string, and `more` is spliced in
        /// just before the closing brace, so it must start with a comma. Example:
        /// Q(",\"UserNm\":\"u1\"", "P010K") gives {&lt;connection
        /// part&gt;,"BukenName":"P010K","UserNm":"u1"}.
        /// </summary>
        static string Q(string more = "", string buken = "P010", bool referenceMode = false) => $"{{{Connection(referenceMode)},\"BukenName\":\"{buken}\"{more}}}";

        /// <summary>
        /// Parses with the invariant culture so a reply value such as "45.0000" reads the same on
        /// any machine. Decimal equality ignores trailing zeros, so 45.0000m equals 45m.
        /// </summary>
        static decimal[] D(Reply reply, string name) => reply.Values(name).Select(v => decimal.Parse(v, CultureInfo.InvariantCulture)).ToArray();

        static Reply Csv(string method, string more = "", string buken = "P010") => Post("P010_PrintCsv", method, Q(more, buken));

        [Fact]
        public void PrintSettingsAreSavedPartByPartAndReadBack()
        {
            // A separate database keeps these writes away from the P010 rows the other tests read.
            MakeProjectDatabase("P010S");
            // One request carries four parts: PrinfInf, the print order list, the Ishiki print
            // order list and one calculation option.
            var write = Q(",\"PrinfInf\":{\"SHORI_KBN\":3,\"TYPE_BETSU_FLG\":true,\"BUI_CD_S\":1,\"BUI_CD_E\":5,\"BUI_SHU_CMP_FLG\":true}" +
                ",\"PrintJunSeteiInf\":[{\"SHORI_KBN\":3,\"PRINT_JUN\":1},{\"SHORI_KBN\":1,\"PRINT_JUN\":2}],\"IshikiPrintJunSeteiInf\":[{\"SHORI_KBN\":7,\"PRINT_JUN\":1}]" +
                ",\"CalcOptionInf\":[{\"SHORI_KBN\":1,\"OPT_KBN\":24,\"OPT_CD\":1,\"OPT_VALUE_1\":\"4\"}]", "P010S");
            Assert.Equal("P010_PRINT_CHOHYO_WRITE_PRINT_INF.Success", Post("P010_PrintChohyo", "WritePrintInf", write).Status);
            // only the parts sent are written: the print order is replaced, the rest stays
            Assert.Equal("P010_PRINT_CHOHYO_WRITE_PRINT_INF.Success", Post("P010_PrintChohyo", "WritePrintInf",
                Q(",\"PrintJunSeteiInf\":[{\"SHORI_KBN\":1,\"PRINT_JUN\":1}]", "P010S")).Status);
            // a reference-mode server writes nothing
            Assert.Equal("P010_PRINT_CHOHYO_WRITE_PRINT_INF.Success", Post("P010_PrintChohyo", "WritePrintInf",
                Q(",\"PrinfInf\":{\"SHORI_KBN\":3,\"BUI_CD_S\":9}", "P010S", true)).Status);

            // BUI_CD_S is still 1, not the 9 sent in reference mode. BUI_SHU_CMP_FLG survives the
            // second write, which sent no PrinfInf.
            var print = Post("P010_PrintChohyo", "ReadChoHyoOutputShijiList", Q("", "P010S"));
            Assert.Equal("P010_PRINT_CHOHYO_READ_PRINT_INF.Success", print.Status);
            Assert.Equal(new[] { "1" }, print.Values("BUI_CD_S"));
            Assert.Equal(new[] { "true" }, print.Values("BUI_SHU_CMP_FLG"));
            // The second write replaced the two-entry list, so only its single SHORI_KBN 1 entry
            // remains.
            var jun = Post("P010_PrintChohyo", "ReadPrintJunSetei", Q("", "P010S"));
            Assert.Equal("P010_PRINT_CHOHYO_READ_PRINT_JUN_SETEI.Success", jun.Status);
            Assert.Equal(new[] { "1" }, jun.Values("SHORI_KBN"));
            // The second write sent no Ishiki part, so the first write's 7 is kept.
            var ishiki = Post("P010_PrintChohyo", "ReadIshikiPrintJunSetei", Q("", "P010S"));
            Assert.Equal("P010_PRINT_CHOHYO_READ_ISHIKI_PRINT_JUN_SETEI.Success", ishiki.Status);
            Assert.Equal(new[] { "7" }, ishiki.Values("SHORI_KBN"));
            // Reads the table directly rather than through a handler, which confirms that the
            // CalcOptionInf part was stored.
            Assert.Equal("4", Sql("F100_P010S", "SELECT OPT_VALUE_1 FROM MST_CALC_OPTION WHERE OPT_KBN = 24"));

            // a part that fails stays Failed though the later parts are saved
            Sql("F100_P010S", "DROP PROCEDURE WriteChoHyoOutputShiji;");
            Assert.Equal("P010_PRINT_CHOHYO_WRITE_PRINT_INF.Failed", Post("P010_PrintChohyo", "WritePrintInf", write).Status);
        }

        [Fact]
        public void RoomCountsPerFloorAndSubjectCoversAreCounted()
        {
            // The four seeded rooms come back as three rows, and the two 1F rows stay separate.
            // This fits grouping by type flag and floor: rooms 101 and 301 give 2, room 201 gives
            // 1, and the type-wise 1F room gives 1.
            var heyaKai = Post("P010_PrintChohyo", "ReadChoHyoOutputShijHeyaKaiList", Q());
            Assert.Equal("P010_PRINT_CHOHYO_READ_CHOHYO_OUTPUT_SHIJI_HEYA_KAI_LIST.Success", heyaKai.Status);
            Assert.Equal(new[] { "1F", "2F", "1F" }, heyaKai.Values("KAI_CD"));
            Assert.Equal(new[] { "2", "1", "1" }, heyaKai.Values("HEYA_SU"));

            // Subject 10 has two finish list entries (F01, F02) and subject 20 has one (W01),
            // hence 2 and 1.
            var kagami = Post("P010_PrintChohyo", "ReadKamokuKagamiList", Q());
            Assert.Equal("P010_PRINT_CHOHYO_READ_KAMOKU_KAGAMI_LIST.Success", kagami.Status);
            Assert.Equal(new[] { "2", "1" }, kagami.Values("SHIAGE_SU"));
            Assert.Equal("P010_PRINT_CHOHYO_READ_KAMOKU_KAI_KAGAMI_LIST.Success", Post("P010_PrintChohyo", "ReadKamokuKaiKagamiList", Q()).Status);
        }

        [Fact]
        public void CheckExistsBukenLooksForTheProjectDatabase()
        {
            Assert.Equal("P010_PRINT_CHOHYO_CHECK_EXISTS_BUKEN.Success", Post("P010_PrintChohyo", "CheckExistsBuken", Q()).Status);
            // No database exists for this project name, so the check fails.
            Assert.Equal("P010_PRINT_CHOHYO_CHECK_EXISTS_BUKEN.Failed", Post("P010_PrintChohyo", "CheckExistsBuken", Q("", "NOPE")).Status);
        }

        [Fact]
        public void FinishListPrintsKeepToThePartRangeAndNamesComeFromProjectOrNameMaster()
        {
            // With no part range, every spec row is returned: list 1 and list 2.
            var all = Csv("ReadShiageKikakuList");
            Assert.Equal("P010_PRINT_CSV_READ_SHIAGE_KIKAKU_LIST.SUCCESS", all.Status);
            Assert.Equal(new[] { "500角", "2回塗" }, all.Values("KIKAKU_NM_JODAN"));
            // Only W01 (list 2) has part 3, so a range of 3 to 3 keeps its single spec.
            var kikaku = Csv("ReadShiageKikakuPrintList", ",\"BUI_S\":3,\"BUI_E\":3");
            Assert.Equal("P010_PRINT_CSV_READ_SHIAGE_LIST_KIKAKU.SUCCESS", kikaku.Status);
            Assert.Equal(new[] { "2回塗" }, kikaku.Values("KIKAKU_NM_JODAN"));
            // Part 1 holds F01 (sort key B) and F02 (sort key C), both of which are returned.
            var list = Csv("ReadShiagePrintList", ",\"BUI_S\":1,\"BUI_E\":1");
            Assert.Equal("P010_PRINT_CSV_READ_SHIAGE_LIST.SUCCESS", list.Status);
            Assert.Equal(new[] { "タイルカーペット", "長尺シート" }, list.Values("SHIAGE_NM_JODAN"));

            // P010M serves as the name master; its names differ from the project's, so the reply
            // shows which source was read.
            MakeProjectDatabase("P010M");
            Sql("F100_P010M", "INSERT INTO MST_SHIAGE_NM (SHIAGE_NM_CD_KBN, KAMOKU_CD_KBN, SHIAGE_NM) VALUES (1,10,'マスタの仕上'); INSERT INTO MST_KIKAKU_NM (KIKAKU_NM_CD_KBN, KAMOKU_CD_KBN, KIKAKU_NM) VALUES (1,10,'マスタの規格');");
            // Leaves P010 with exactly one finish name, so ShoriKbn 2 must return this row alone.
            Sql("F100_P010", "DELETE FROM MST_SHIAGE_NM; INSERT INTO MST_SHIAGE_NM (SHIAGE_NM_CD_KBN, KAMOKU_CD_KBN, SHIAGE_NM) VALUES (1,10,'物件の仕上');");
            var project = Csv("ReadShiageMeishoAllList", ",\"ShoriKbn\":2");
            Assert.Equal("P010_PRINT_CSV_READ_SHIAGE_NM_ALL_LIST.SUCCESS", project.Status);
            Assert.Equal(new[] { "物件の仕上" }, project.Values("SHIAGE_NM"));
            // ShoriKbn 1 reads from the database named in MeishoMasterName instead of the project.
            Assert.Equal(new[] { "マスタの仕上" }, Csv("ReadShiageMeishoAllList", ",\"ShoriKbn\":1,\"MeishoMasterName\":\"F100_P010M\"").Values("SHIAGE_NM"));
            var kikakuNm = Csv("ReadKikakuMeishoAllList", ",\"ShoriKbn\":1,\"MeishoMasterName\":\"F100_P010M\"");
            Assert.Equal("P010_PRINT_CSV_READ_KIKAKU_NM_ALL_LIST.SUCCESS", kikakuNm.Status);
            Assert.Equal(new[] { "マスタの規格" }, kikakuNm.Values("KIKAKU_NM"));
        }

        [Fact]
        public void PartSummaryTablesSumTheTakeOffsAndTheComparisonIsRenumbered()
        {
            // Sums per room and finish: W01 45, room 101 F01 21, room 201 F01 9. W01 comes first,
            // matching its SHIAGE_CD_SORT of A against F01's B. The type-wise 4 is left out
            // because TypeBetsuFlg is false.
            var yoko = Csv("ReadBuiShukeiYokoList", ",\"TypeBetsuFlg\":false,\"ShiageListOutJun\":1,\"PrintInf\":{}");
            Assert.Equal("P010_PRINT_CSV_READ_BUI_SHUKEI_YOKO_LIST.SUCCESS", yoko.Status);
            Assert.Equal(new[] { 45m, 21m, 9m }, D(yoko, "SURYO"));
            Assert.Equal(new[] { "true", "true", "true" }, yoko.Values("HIKAKU_MOTO_FLG"));

            // A part range of 1 to 1 keeps only the two F01 rows (21 and 9). Both are marked as
            // comparison targets, not sources.
            var saki = Csv("ReadBuiShukeiYokoListHikakuSaki", ",\"ShiageListOutJun\":1,\"PrintInf\":{\"BUI_CD_S\":1,\"BUI_CD_E\":1}");
            Assert.Equal("P010_PRINT_CSV_READ_BUI_SHUKEI_YOKO_LIST_HIKAKU.SUCCESS", saki.Status);
            Assert.Equal(new[] { "false", "false" }, saki.Values("HIKAKU_MOTO_FLG"));
            // A comparison row of 18 for room 101, sort B, is merged in. It lands right after that
            // room's own 21. OUTPUT_JUN is then renumbered 1 to 4 over the merged list.
            var compare = Csv("ReadBuiShukeiYokoList", ",\"ShiageListOutJun\":1,\"PrintInf\":{\"BUI_SHU_CMP_FLG\":true}" +
                ",\"HikakusakiDataInf\":[{\"HIKAKU_MOTO_FLG\":false,\"OUTPUT_JUN\":1,\"KAI_CD\":\"1F\",\"HEYA_NO\":101,\"SHIAGE_CD_SORT\":\"B\",\"SURYO\":18}]");
            Assert.Equal("P010_PRINT_CSV_READ_BUI_SHUKEI_YOKO_LIST.SUCCESS", compare.Status);
            Assert.Equal(new[] { 45m, 21m, 18m, 9m }, D(compare, "SURYO"));
            Assert.Equal(new[] { "1", "2", "3", "4" }, compare.Values("OUTPUT_JUN"));

            // Selects F01 in part 1, so only 21 (room 101) and 9 (room 201) come back.
            var tate = ",\"PrintInf\":{},\"BuiShiageInf\":[{\"BUI_CD_KBN\":1,\"SHIAGE_CD\":\"F01\"}]";
            var filled = Csv("ReadBuiShukeiTateList", tate);
            Assert.Equal("P010_PRINT_CSV_READ_BUI_SHUKEI_TATE_LIST.SUCCESS", filled.Status);
            Assert.Equal(new[] { 21m, 9m }, D(filled, "SURYO"));
            // With SuryoKuhakuGyoFlg, room 301 appears although it has no take-offs. The 1F rooms
            // come before the 2F room.
            Assert.Equal(new[] { "事務室", "倉庫", "会議室" }, Csv("ReadBuiShukeiTateList", tate + ",\"SuryoKuhakuGyoFlg\":true").Values("HEYA_NM"));

            var option = Csv("GetBuiShukeiOption");
            Assert.Equal("P010_PRINT_CSV_GET_TATEGU_SHUKEI_OPTION.SUCCESS", option.Status);
            // Each option is read from the first value of its column.
            Assert.Equal(new[] { "3", "true", "2", "false" }, new[] { option.Values("ShiageListOutColumns")[0], option.Values("KuhakuColumFlg")[0],
                option.Values("ShiageCdSort")[0], option.Values("SuryoKuhakuGyoFlg")[0] });
        }
        [Fact]
        public void PartMaterialsFinishTableComparisonAndProofErrorsAreReadFromTheRooms()
        {
            // Error rows are inserted with room 2 first, so the expected order below shows that
            // the reply is sorted, not returned in insert order.
            Sql("F100_P010", "DELETE FROM BUI_SHIRYO_COM; INSERT INTO BUI_SHIRYO_COM (BUI_CD_KBN, GYO_NO, COM) VALUES (1,1,'床は全面張替え');" +
                "DELETE FROM PROOF_ERROR; INSERT INTO PROOF_ERROR (TYPE_BETSU_FLG, SHIAGE_HEYA_NO, ERR_CD, ERR_NM) VALUES (0,2,5,'拾いなし'), (0,1,3,'仕上未設定');");
            var com = Csv("ReadBuiBetsuShiryoComList");
            Assert.Equal("P010_PRINT_CSV_READ_BUI_SHIRYO_COM_LIST.SUCCESS", com.Status);
            Assert.Equal(new[] { "床は全面張替え" }, com.Values("COM"));
            var suryo = Csv("ReadBuiBetsuShiryoSuryoList");
            Assert.Equal("P010_PRINT_CSV_READ_BUI_SHIRYO_SURYO_LIST.SUCCESS", suryo.Status);
            // Both room kinds are included here: room 101 parts 1 and 3 (21, 45), room 201 (9),
            // then the type-wise room (4).
            Assert.Equal(new[] { 21m, 45m, 9m, 4m }, D(suryo, "SURYO"));

            var hyo = Csv("ReadShiageHyoPrintInf");
            Assert.Equal("P010_PRINT_CSV_READ_SHIAGEHYO_PRINT_LIST.SUCCESS", hyo.Status);
            // One row per room and finish, so room 101 appears twice (F01 and W01). Room 301, with
            // no take-offs, is absent.
            Assert.Equal(new[] { "事務室", "事務室", "会議室", "Aタイプ" }, hyo.Values("HEYA_NM"));
            Assert.Equal(new[] { "タイルカーペット", "EP塗装", "タイルカーペット", "タイルカーペット" }, hyo.Values("SHIAGE_NM_JODAN"));

            var hikaku = Csv("ReadShiageHikakuList", ",\"TypeBetsuFlg\":false");
            Assert.Equal("P010_PRINT_CSV_READ_SHIAGE_HIKAKU_LIST.SUCCESS", hikaku.Status);
            Assert.Equal(new[] { "1F", "2F", "1F" }, hikaku.Values("KAI_CD"));
            // The F01 rows for 1F and 2F come before W01's 45. The type-wise row is left out
            // because TypeBetsuFlg is false.
            Assert.Equal(new[] { 21m, 9m, 45m }, D(hikaku, "SURYO"));

            var proof = Csv("ReadProofErrorInf");
            Assert.Equal("P010_PRINT_CSV_READ_PROOF_ERROR_LIST.SUCCESS", proof.Status);
            // 仕上未設定 belongs to room 1 with error 3, so it precedes room 2's 拾いなし.
            Assert.Equal(new[] { "仕上未設定", "拾いなし" }, proof.Values("ERR_NM"));
        }

        [Fact]
        public void TimberSummariesAreSummedPerRoomAndPerFloor()
        {
            // Room 1 has two 幅木 rows (12 and 3), room 2 has 幅木 5 and 廻り縁 8. Spec code 3 has no
            // body rows.
            Sql("F100_P010", @"DELETE FROM MOKUZAI_HEYA; DELETE FROM MOKUZAI_HONTAI; DELETE FROM MOKUZAI_HONTAI_KIKAKU;
INSERT INTO MOKUZAI_HEYA (MOKUZAI_HEYA_NO, KAI_CD, HEYA_NM) VALUES (1,'1F','廊下'), (2,'2F','階段');
INSERT INTO MOKUZAI_HONTAI (MOKUZAI_HEYA_NO, MOKUZAI_CD, MOKUZAI_NM, TANI_NM, KEISAN_SHIKI, SURYO) VALUES
 (1,1,'幅木','m','10+2',12), (1,1,'幅木','m','3',3), (2,1,'幅木','m','5',5), (2,2,'廻り縁','m','8',8);
INSERT INTO MOKUZAI_HONTAI_KIKAKU (MOKUZAI_CD, NARABI_JUN, KIKAKU_NM) VALUES (1,1,'杉'), (2,1,'檜'), (3,1,'未使用');");
            var yoko = Csv("ReadMokuzaiShukeiYokoList");
            Assert.Equal("P010_PRINT_CSV_READ_MOKUZAI_SHUKEI_YOKO_LIST.SUCCESS", yoko.Status);
            // Rows with the same room and timber code are summed: 12+3 = 15.
            Assert.Equal(new[] { 15m, 5m, 8m }, D(yoko, "SURYO"));
            var tate = Csv("ReadMokuzaiShukeiTateList");
            Assert.Equal("P010_PRINT_CSV_READ_MOKUZAI_SHUKEI_TATE_LIST.SUCCESS", tate.Status);
            Assert.Equal(new[] { "幅木", "幅木", "廻り縁" }, tate.Values("MOKUZAI_NM"));
            Assert.Equal(new[] { 15m, 5m, 8m }, D(tate, "SURYO"));
            var kikaku = Csv("ReadMokuzaiHontaiKikakuList");
            Assert.Equal("P010_PRINT_CSV_READ_MOKUZAI_HONTAI_KIKAKU_LIST.SUCCESS", kikaku.Status);
            // Only codes used by body rows appear, so 未使用 (code 3) is dropped.
            Assert.Equal(new[] { "杉", "檜" }, kikaku.Values("KIKAKU_NM"));
            var keisan = Csv("ReadMokuzaiKeisanList");
            Assert.Equal("P010_PRINT_CSV_READ_MOKUZAI_KEISAN_LIST.SUCCESS", keisan.Status);
            // The calculation list is not summed: all four body rows come back.
            Assert.Equal(4, keisan.Values("KEISAN_SHIKI").Length);
        }

        [Fact]
        public void FittingSummariesCountTheFittingsOfTheChosenSet()
        {
            // AD-1 has 2 fittings on 1F and 3 on 2F; AW-1 has 4 on 1F. The type-wise AD-1 has 7.
            // Spec rows for codes 9 and 2 are the ones not expected back.
            Sql("F100_P010", @"DELETE FROM TATEGU_HONTAI; DELETE FROM TATEGU_MAWARI; DELETE FROM TATEGU_HONTAI_KIKAKU; DELETE FROM TATEGU_MAWARI_KIKAKU;
INSERT INTO TATEGU_HONTAI (TYPE_BETSU_FLG, KAI_CD, TATEGU_KIGO_CD, TATEGU_KEIJO_TYPE_CD, NAIGAI_KBN, SHIAGE_KBN, SHIAGE_NM_JODAN, HABA, TAKASA, TATEGU_SU) VALUES
 (0,'1F',1,1,1,1,'AD-1',900,2000,2), (0,'2F',1,1,1,1,'AD-1',900,2000,3), (0,'1F',2,2,2,1,'AW-1',1800,1200,4), (1,'1F',1,1,1,1,'AD-1',900,2000,7);
INSERT INTO TATEGU_MAWARI (TYPE_BETSU_FLG, TATEGU_KIGO_CD, SHIAGE_NM_JODAN, TANI_NM, SURYO) VALUES (0,1,'額縁','m',5.8);
INSERT INTO TATEGU_HONTAI_KIKAKU (TYPE_BETSU_FLG, TATEGU_KIGO_CD, NARABI_JUN, KIKAKU_NM) VALUES (0,1,1,'鋼製'), (0,9,1,'未使用');
INSERT INTO TATEGU_MAWARI_KIKAKU (TYPE_BETSU_FLG, TATEGU_KIGO_CD, NARABI_JUN, KIKAKU_NM) VALUES (0,1,1,'木製'), (0,2,1,'未使用');");
            var flg = ",\"TypeBetsuFlg\":false";
            var hontai = Csv("ReadTateguHontaiPrintList", flg);
            Assert.Equal("P010_PRINT_CSV_READ_TATEGU_HONTAI_PRINT_LIST.SUCCESS", hontai.Status);
            // Counts are summed across floors (AD-1: 2+3 = 5). The type-wise 7 is left out.
            Assert.Equal(new[] { "5", "4" }, hontai.Values("TATEGU_SU"));
            var mawari = Csv("ReadTateguMawariPrintList", flg);
            Assert.Equal("P010_PRINT_CSV_READ_TATEGU_MAWARI_PRINT_LIST.SUCCESS", mawari.Status);
            // 29 is 5.8 times 5, the summed AD-1 count.
            Assert.Equal(new[] { 29m }, D(mawari, "SURYO"));
            var hontaiKikaku = Csv("ReadTateguHontaiKikakuList", flg);
            Assert.Equal("P010_PRINT_CSV_READ_TATEGU_HONTAI_KIKAKU_LIST.SUCCESS", hontaiKikaku.Status);
            // Code 9 has no fittings, so its spec is not returned.
            Assert.Equal(new[] { "鋼製" }, hontaiKikaku.Values("KIKAKU_NM"));
            var mawariKikaku = Csv("ReadTateguMawariKikakuList", flg);
            Assert.Equal("P010_PRINT_CSV_READ_TATEGU_MAWARI_KIKAKU_LIST.SUCCESS", mawariKikaku.Status);
            // Code 2 has fittings but no TATEGU_MAWARI row, and its surround spec is not returned.
            Assert.Equal(new[] { "木製" }, mawariKikaku.Values("KIKAKU_NM"));
            Assert.Equal(new[] { "木製" }, Csv("GetTateguMawariKikakuList", flg).Values("KIKAKU_NM"));
            var shukei = Csv("ReadTateguHontaiShukeiPrintList", flg);
            Assert.Equal("P010_PRINT_CSV_READ_TATEGU_HONTAI_SHUKEI_PRINT_LIST.SUCCESS", shukei.Status);
            // Unlike the body list, this keeps floors apart: 2 on 1F and 3 on 2F for AD-1, then
            // AW-1's 4.
            Assert.Equal(new[] { "2", "3", "4" }, shukei.Values("TATEGU_SU"));
            var kai = Csv("ReadTateguKaiBetsuShukeiList", ",\"TypeBetsuFlg\":true");
            Assert.Equal("P010_PRINT_CSV_READ_TATEGU_KAI_BETSU_SHUKEIHYO_LIST.SUCCESS", kai.Status);
            // With the flag true, only the type-wise row counts.
            Assert.Equal(new[] { "7" }, kai.Values("TATEGU_SU"));
            var list = Csv("GetTateguShukeiPrintList", flg);
            Assert.Equal("P010_PRINT_CSV_GET_TATEGU_SHUKEI_PRINT_LIST.SUCCESS", list.Status);
            Assert.Equal(new[] { "5", "4" }, list.Values("TATEGU_SU"));

            var option = Csv("GetTateguShukeiOption");
            Assert.Equal("P010_PRINT_CSV_GET_TATEGU_KEISANSHO_OPTION.SUCCESS", option.Status);
            Assert.Equal(new[] { "2", "true", "false", "false" }, new[] { option.Values("SunpoMarumeKeta")[0], option.Values("TateguKigoHenkan")[0],
                option.Values("KaiBetsuShukeiFlg")[0], option.Values("KikakuWHSunpoFlg")[0] });
        }

        [Fact]
        public void SubjectSummariesAreSummedPerSubjectAndPerFloor()
        {
            Assert.Equal("P010_PRINT_CSV_GET_KAMOKU_KAGAMI.SUCCESS", Csv("GetKamokuKagami").Status);
            var kaiKagami = Csv("GetKamokuKaiKagami");
            Assert.Equal("P010_PRINT_CSV_GET_KAMOKU_KAI_KAGAMI.SUCCESS", kaiKagami.Status);
            // Three rows fit one per floor and subject: 1F has subjects 10 and 20, and 2F has 10.
            Assert.Equal(new[] { "10", "20", "10" }, kaiKagami.Values("KAMOKU_CD_KBN"));

            var print = ",\"PrintInf\":{\"TYPE_BETSU_FLG\":false,\"BUI_CD_S\":1,\"BUI_CD_E\":3}";
            var shukei = Csv("GetKamokuBetsuShukei", print);
            Assert.Equal("P010_PRINT_CSV_GET_KAMOKUBETSU_SHUKEI.SUCCESS", shukei.Status);
            // Subject 10 sums 21 + 9 = 30 and subject 20 is W01's 45. The type-wise 4 is left out.
            Assert.Equal(new[] { 30m, 45m }, D(shukei, "SURYO"));
            var kai = Csv("GetKaiKamokuBetsuShukei", print);
            Assert.Equal("P010_PRINT_CSV_GET_KAI_KAMOKUBETSU_SHUKEI.SUCCESS", kai.Status);
            Assert.Equal(new[] { "1F", "1F", "2F" }, kai.Values("KAI_CD"));
            // The same sums split by floor: 1F subject 10 is 21, 1F subject 20 is 45, and 2F
            // subject 10 is 9.
            Assert.Equal(new[] { 21m, 45m, 9m }, D(kai, "SURYO"));

            var option = Csv("GetKamokuBetsuOption");
            Assert.Equal("P010_PRINT_CSV_GET_KAMOKUBETSU_OPTION.SUCCESS", option.Status);
            Assert.Equal(new[] { "1", "2", "2" }, new[] { option.Values("BuiNmOutKbn")[0], option.Values("TatSunpoShosu")[0], option.Values("ShiageSortJun")[0] });
        }

        [Fact]
        public void CalculationSheetComesInChunksFromTheUsersWorkRowsWhichAreThenDeleted()
        {
            // seq_1_to_1500 yields the numbers 1 to 1500, so room 1 gets 1500 take-offs whose
            // formula and quantity equal the row number.
            MakeProjectDatabase("P010K");
            Sql("F100_P010K", @"INSERT INTO SHIAGE_HEYA (TYPE_BETSU_FLG, SHIAGE_HEYA_NO, HEYA_NO, KAI_CD, HEYA_NM) VALUES (0,1,101,'1F','事務室'), (0,2,102,'1F','廊下');
INSERT INTO SHIAGE_HIROI (TYPE_BETSU_FLG, SHIAGE_HEYA_NO, BUI_CD_KBN, SHIAGE_CD, KEISAN_SHIKI, SURYO) SELECT 0, 1, 1, 'F01', seq, seq FROM seq_1_to_1500;
INSERT INTO SHOT (TYPE_BETSU_FLG, SHIAGE_HEYA_NO, SHOT_NO, SHOT_NM) VALUES (0,1,1,'S1');
INSERT INTO SHOT_ZAHYO (TYPE_BETSU_FLG, SHIAGE_HEYA_NO, SHOT_NO, ZAHYO_NO, ZAHYO_X, ZAHYO_Y) VALUES (0,1,1,1,0,0), (1,1,1,1,5,5);
INSERT INTO SHOT_KONKYO (TYPE_BETSU_FLG, SHIAGE_HEYA_NO, SHOT_NO, KONKYO_NO, KEISAN_SHIKI) VALUES (0,1,1,1,'3*4');
INSERT INTO HASHIRA_GATA (TYPE_BETSU_FLG, SHIAGE_HEYA_NO, HASHIRA_GATA_NO, HABA, OKUYUKI) VALUES (0,1,1,600,600);
INSERT INTO MEMORY_BUKEN (TYPE_BETSU_FLG, SHIAGE_HEYA_NO, MEMORY_NO, ZUMEN_FILE_NM) VALUES (0,1,1,'1F.dxf');");
            var heya = Csv("GetShiageKeisanHeyaInf", "", "P010K");
            Assert.Equal("P010_PRINT_CSV_GET_SHIAGE_KEISAN_HEYA_INF.SUCCESS", heya.Status);
            // Room 2 has no take-offs but is still listed, with a count of 0.
            Assert.Equal(new[] { "1500", "0" }, heya.Values("HIROI_SU"));

            // SplitCount 0 asks for the first chunk. The reply gives 2 as the chunk count, since
            // 1500 rows at 1000 per chunk need two chunks.
            var first = Csv("GetShiageKeisanMeisaiInf", ",\"UserNm\":\"u1\",\"SplitCount\":0", "P010K");
            Assert.Equal("P010_PRINT_CSV_GET_SHIAGE_KEISAN_MEISAI_INF.SUCCESS", first.Status);
            Assert.Equal(new[] { "2" }, first.Values("SplitCount"));
            Assert.Equal(1000, first.Values("GYO_NO").Length);
            // The second chunk holds the remaining 500 rows, and its line numbers continue from
            // the first chunk at 1001.
            var second = Csv("GetShiageKeisanMeisaiInf", ",\"UserNm\":\"u1\",\"SplitCount\":1", "P010K");
            Assert.Equal(500, second.Values("GYO_NO").Length);
            Assert.Equal("1001", second.Values("GYO_NO")[0]);

            // A reference-mode delete reports success but leaves all 1500 work rows for u1 in
            // place.
            Assert.Equal("P010_PRINT_CSV_GET_SHIAGE_KEISAN_MEISAI_INF.SUCCESS", Post("P010_PrintCsv", "DeleteWKShiageKeisanshoMeisai",
                Q(",\"UserNm\":\"u1\"", "P010K", true)).Status);
            Assert.Equal("1500", Sql("F100_P010K", "SELECT COUNT(*) FROM WK_SHIAGE_KEISANSHO_MEISAI WHERE USER_NM = 'u1'"));
            // The status string names the detail read, although the method deletes.
            Assert.Equal("P010_PRINT_CSV_GET_SHIAGE_KEISAN_MEISAI_INF.SUCCESS", Csv("DeleteWKShiageKeisanshoMeisai", ",\"UserNm\":\"u1\"", "P010K").Status);
            // Counts over the whole table, so no work rows remain for any user.
            Assert.Equal("0", Sql("F100_P010K", "SELECT COUNT(*) FROM WK_SHIAGE_KEISANSHO_MEISAI"));

            var flg = ",\"TypeBetsuFlg\":false";
            // Only the flag 0 point is returned, so the (5, 5) row is excluded. Its coordinate
            // comes back as text with four decimals.
            Assert.Equal(new[] { "P010_PRINT_CSV_GET_SHOT_ZAHYO_INF.SUCCESS", "0.0000" },
                new[] { Csv("GetShotZahyoInf", flg, "P010K").Status, Csv("GetShotZahyoInf", flg, "P010K").Values("ZAHYO_X").Single() });
            Assert.Equal(new[] { "S1" }, Csv("GetShotInf", "", "P010K").Values("SHOT_NM"));
            Assert.Equal(new[] { "3*4" }, Csv("GetShotKonkyoInf", "", "P010K").Values("KEISAN_SHIKI"));
            // Compared as text, so the four-decimal format is part of what is checked.
            Assert.Equal(new[] { "600.0000" }, Csv("GetHashiraKataInf", flg, "P010K").Values("HABA"));
            Assert.Equal(new[] { "1F.dxf" }, Csv("GetMemoryBukenInf", flg, "P010K").Values("ZUMEN_FILE_NM"));

            // No project is given, so the options come from the seeded P010 database, not P010K.
            var option = Csv("GetShiageKeisanOption");
            Assert.Equal("P010_PRINT_CSV_GET_SHIAGE_KEISANSHO_OPTION.SUCCESS", option.Status);
            Assert.Equal(new[] { "true", "1", "3" }, new[] { option.Values("GyokeiOutFlg")[0], option.Values("ShiryoBui1_YukaYaneS")[0], option.Values("ShiryoBui1_YukaYaneE")[0] });
        }
    }
}
