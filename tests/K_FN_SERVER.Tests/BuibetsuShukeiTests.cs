/*
 * Drives M010_BuibetsuShukei over a seeded project: three rooms, six take-off rows across finish
 * codes 10, 20 and 30, and two floors, with SortBuiShiageCode building the inside summary. The
 * tests read lists and totals, save grid and room edits, rearrange finish columns and move
 * quantities. They check both the reply values and the BUI_SHUKEI_YOKO and BUI_SHUKEI_TATE rows
 * through Grid. Each test uses its own project name.
 */
using System.Linq;
using Xunit;
using static K_FN_SERVER.Tests.Server;

namespace K_FN_SERVER.Tests
{
    /// <summary>Per-part summary (M010): axes and totals computed from the project's rooms and take-off rows.</summary>
    public class BuibetsuShukeiTests
    {
        /// <summary>
        /// Selects the summary with TYPE_BETSU_FLG false, NAIGAI_KBN 1 and SHIAGE_KBN 1, and is
        /// spliced into many request bodies.
        /// </summary>
        private const string Key = "\"TYPE_BETSU_FLG\":false,\"NAIGAI_KBN\":1,\"SHIAGE_KBN\":1";

        /// <summary>
        /// Builds "{&lt;connection&gt;,"BukenName":"name"&lt;more&gt;}", so a non-empty more must
        /// begin with a comma; reference picks Connection(true).
        /// </summary>
        private static Reply Call(string name, string method, string more, bool reference = false) =>
            Post("M010_BuibetsuShukei", method, $"{{{Connection(reference)},\"BukenName\":\"{name}\"{more}}}");

        /// <summary>Rooms 1, 2 inside (1F, 2F), room 3 outside, with take-off rows; the inside summary generated.</summary>
        private static void MakeProject(string name)
        {
            // The seed gives inside totals of 2.5 + 1.5 + 7 = 11 for room 1 and 4 + 3 = 7 for room
            // 2, 18 in all, while outside room 3 holds 10. Floors are inserted 2F first, though
            // NARABI_JUN orders 1F first.
            MakeProjectDatabase(name);
            Sql($"F100_{name}", "INSERT INTO SHIAGE_HEYA (TYPE_BETSU_FLG, SHIAGE_HEYA_NO, HEYA_NO, HEYA_NM, KAI_CD, NAIGAI_KBN, SHIAGE_KBN) VALUES " +
                "(0, 1, 101, '事務室', '1F', 1, 1), (0, 2, 201, '会議室', '2F', 1, 1), (0, 3, 1, '外壁', '1F', 2, 1);" +
                "INSERT INTO SHIAGE_HIROI (TYPE_BETSU_FLG, SHIAGE_HEYA_NO, HIROI_NO, BUI_CD_KBN, SHIAGE_CD, SURYO) VALUES " +
                "(0, 1, 1, 40, '10', 2.5), (0, 1, 2, 40, '10', 1.5), (0, 1, 3, 50, '20', 7), (0, 2, 1, 50, '20', 4), (0, 2, 2, 40, '30', 3), (0, 3, 1, 50, '20', 10);" +
                "INSERT INTO KAI_KOSEI (KAI_CD, KAI_NM, NARABI_JUN) VALUES ('2F', '2階', 2), ('1F', '1階', 1); INSERT INTO GAIYO3_KAMOKU (NAIGAI_KBN, SHIAGE_KBN) VALUES (1, 1);");
            Assert.Equal("M010_SORT_BUI_SHIAGE_CODE.SUCCESS", Call(name, "SortBuiShiageCode", $",{Key}").Status);
        }

        /// <summary>The columns "no:finish" and the cells "room finish>column" of the inside summary.</summary>
        private static string Grid(string name) => Sql($"F100_{name}",
            "SELECT GROUP_CONCAT(CONCAT(YOKOJIKU_NO, ':', SHIAGE_CD) ORDER BY YOKOJIKU_NO) FROM BUI_SHUKEI_YOKO WHERE NAIGAI_KBN = 1;" +
            "SELECT GROUP_CONCAT(CONCAT(SHIAGE_HEYA_NO, ' ', SHIAGE_CD, '>', YOKOJIKU_NO) ORDER BY SHIAGE_HEYA_NO, SHIAGE_CD) FROM BUI_SHUKEI_TATE WHERE NAIGAI_KBN = 1").Replace('\n', '|');

        [Fact]
        public void TheSummaryIsLoadedWithItsTotalsFloorsAndSubjectCheck()
        {
            MakeProject("M010");
            // Without KamokuBetsuShukeiInf the totals come back for both inside (18) and outside
            // (10).
            var naigai = Call("M010", "GetNaigaiShiageList", "");
            Assert.Equal("M010_GET_NAIGAI_SHIAGE_LIST.SUCCESS", naigai.Status);
            Assert.Equal(new[] { "18.0000", "10.0000" }, naigai.Values("SURYO"));
            var inside = Call("M010", "GetNaigaiShiageList", ",\"KamokuBetsuShukeiInf\":{\"NAIGAI_KBN\":1}");   // 部位コードなし: 全部位
            Assert.Equal(("M010_GET_NAIGAI_SHIAGE_LIST.SUCCESS", "18.0000"), (inside.Status, inside.Values("SURYO").Single()));
            // Part 50 with code 20 inside is room 1's 7 plus room 2's 4, which makes 11.
            var filtered = Call("M010", "GetNaigaiShiageList", ",\"KamokuBetsuShukeiInf\":{\"NAIGAI_KBN\":1,\"SHIAGE_LIST_BUI_CD\":\"50\",\"SHIAGE_LIST_SHIAGE_CD\":\"20\"}");
            Assert.Equal(new[] { "11.0000" }, filtered.Values("SURYO"));
            // "5O" ends in a letter O, so it does not parse as a number; the call fails with a nil
            // body.
            var unparsed = Call("M010", "GetNaigaiShiageList", ",\"KamokuBetsuShukeiInf\":{\"SHIAGE_LIST_BUI_CD\":\"5O\"}");
            Assert.Equal(("M010_GET_NAIGAI_SHIAGE_LIST.FAILED", "true"), (unparsed.Status, unparsed.Body.Attributes().Single(a => a.Name.LocalName == "nil").Value));

            var grid = Call("M010", "GetBuibetsuData", $",{Key}");
            Assert.Equal("M010_GET_BUIBETSU_DATA.SUCCESS", grid.Status);
            // The columns follow the order SortBuiShiageCode gave them, 10, 30, 20. The cells read
            // 4 (room 1, code 10: 2.5 + 1.5), 7, 3 and 4, and the floors come out in NARABI_JUN
            // order.
            Assert.Equal(new[] { "10", "30", "20" }, grid.Body.Descendants().Where(e => e.Name.LocalName == "UdtBuiShukeiYokoInf").Select(e => e.Elements().Single(c => c.Name.LocalName == "SHIAGE_CD").Value));
            Assert.Equal(new[] { "4.0000", "7.0000", "3.0000", "4.0000" }, grid.Values("SURYO"));
            Assert.Equal(new[] { "1階", "2階" }, grid.Values("KAI_NM"));

            Assert.Equal("false", Call("M010", "Gaiyo3KamokuKakunin", "").Values("SHINGI").Single());
            Call("M010", "SortBuiShiageCode", ",\"TYPE_BETSU_FLG\":false,\"NAIGAI_KBN\":2,\"SHIAGE_KBN\":1");
            var check = Call("M010", "Gaiyo3KamokuKakunin", "");
            Assert.Equal(("M010_GAIYO3_KAMOKU_KAKUNIN.SUCCESS", "true"), (check.Status, check.Values("SHINGI").Single()));

            // a failed vertical list stays FAILED though the floors are read
            Sql("F100_M010", "DROP PROCEDURE ReadBuiBetsuShukeiTateList; CREATE PROCEDURE ReadBuiBetsuShukeiTateList(TYPE_BETSU_FLG TINYINT, NAIGAI_KBN INT, SHIAGE_KBN INT, BUI_CD_KBN INT, SHIAGE_CD INT) SET @RETURN_VALUE = 1;");
            Assert.Equal("M010_GET_BUIBETSU_DATA.FAILED", Call("M010", "GetBuibetsuData", $",{Key}").Status);
        }

        [Fact]
        public void TheGridRoomPlacesAndRoomsAreSaved()
        {
            MakeProject("M010W");
            // The cell JSON ends at "YOKOJIKU_NO":, so appending a number and a closing brace
            // completes it; "{tate}5}}" yields column 5.
            var tate = "{" + Key + ",\"SHIAGE_HEYA_NO\":1,\"HEYA_NO\":101,\"BUI_CD_KBN\":40,\"SHIAGE_CD\":\"10\",\"YOKOJIKU_NO\":";
            Assert.Equal("M010_UPDATE_BUIBETSU_DATA.SUCCESS", Call("M010W", "UpdateBuibetsuData",
                $",\"YokoList\":[{{{Key},\"YOKOJIKU_NO\":5,\"BUI_CD_KBN\":40,\"SHIAGE_CD\":\"10\"}}],\"TateList\":[{tate}5}}]").Status);
            // The update replaces the whole inside grid with one column, 5, and one cell.
            Assert.Equal("5:10|1 10>5", Grid("M010W"));

            // Room 1's cell moves to column 6 and room 2 gets a cell in column 5, while the column
            // list stays as it was.
            Assert.Equal("M010_UPDATE_HEYA_KASHO.SUCCESS", Call("M010W", "UpdateHeyaKasho",
                $",\"MoveTateList\":[{tate}6}},{tate.Replace("\"SHIAGE_HEYA_NO\":1", "\"SHIAGE_HEYA_NO\":2")}5}}]").Status);
            Assert.Equal("5:10|1 10>6,2 10>5", Grid("M010W"));

            var room = ",\"RoomList\":[{\"TYPE_BETSU_FLG\":false,\"SHIAGE_HEYA_NO\":2,\"HEYA_NO\":301,\"HEYA_NM\":\"応接室\",\"KAI_CD\":\"3F\",\"NAIGAI_KBN\":1,\"SHIAGE_KBN\":1}]";
            Assert.Equal("M010_WRITE_BUIBETSU_SHIAGE_ROOM.SUCCESS", Call("M010W", "WriteBuibetsuShiageRoom", room.Replace("応接室", "x"), true).Status);
            Assert.Equal("M010_WRITE_BUIBETSU_SHIAGE_ROOM.SUCCESS", Call("M010W", "WriteBuibetsuShiageRoom", room).Status);
            // The count stays 3, so room 2 was updated in place and not added again.
            Assert.Equal("応接室\t3F\t3", Sql("F100_M010W", "SELECT HEYA_NM, KAI_CD, (SELECT COUNT(*) FROM SHIAGE_HEYA) FROM SHIAGE_HEYA WHERE SHIAGE_HEYA_NO = 2"));
            // Room 2's number changed from 201 to 301, and the grid still lists both rooms.
            Assert.Equal(new[] { "101", "301" }, Call("M010W", "GetBuibetsuData", $",{Key}").Values("HEYA_NO"));
        }

        [Fact]
        public void FinishColumnsAreSwappedMergedDeletedResortedAndOrdered()
        {
            MakeProject("M010E");
            // The starting layout built by MakeProject.
            Assert.Equal("1:10,2:30,3:20|1 10>1,1 20>3,2 20>3,2 30>2", Grid("M010E"));
            string Edit(string method, string more) => Call("M010E", method, $",{Key}{more}").Status;

            Assert.Equal("M010_REPLACEYOKOJIKU_NO.SUCCESS", Edit("ReplaceYokojikuNo", ",\"YokojikuNoInf\":[{\"SUCHI\":1}],\"IDO_HOKO_KBN\":\"R\""));
            Assert.Equal("1:30,2:10,3:20|1 10>2,1 20>3,2 20>3,2 30>1", Grid("M010E"));
            Assert.Equal("M010_REPLACEYOKOJIKU_NO.FAILED", Edit("ReplaceYokojikuNo", ",\"YokojikuNoInf\":[{\"SUCHI\":1}],\"IDO_HOKO_KBN\":\"L\""));

            // Merging column 2 into column 1 removes column 2 and points its cell at column 1. The
            // same merge then fails because column 2 no longer exists.
            Assert.Equal("M010_MARGE_SHIAGE_LIST.SUCCESS", Edit("MergeShiageList", ",\"YokojikuNoInf\":[{\"SUCHI\":2},{\"SUCHI\":1}]"));
            Assert.Equal("1:30,3:20|1 10>1,1 20>3,2 20>3,2 30>1", Grid("M010E"));
            Assert.Equal("M010_MARGE_SHIAGE_LIST.FAILED", Edit("MergeShiageList", ",\"YokojikuNoInf\":[{\"SUCHI\":2},{\"SUCHI\":1}]"));

            // Deleting column 3 also removes both cells that pointed at it.
            Assert.Equal("M010_DELETE_SHIAGE_LIST.SUCCESS", Edit("DeleteShiageList", ",\"YokojikuNoInf\":[{\"SUCHI\":3}]"));
            Assert.Equal("1:30|1 10>1,2 30>1", Grid("M010E"));

            // Re-sorting restores all three columns. The cell merged earlier, room 1 code 10,
            // stays with the code 30 column, now numbered 2.
            Assert.Equal("M010_SORT_BUI_SHIAGE_CODE.SUCCESS", Edit("SortBuiShiageCode", ""));
            Assert.Equal("1:10,2:30,3:20|1 10>2,1 20>3,2 20>3,2 30>2", Grid("M010E"));

            Call("M010E", "SortBuiShiageCode", ",\"TYPE_BETSU_FLG\":false,\"NAIGAI_KBN\":2,\"SHIAGE_KBN\":1");
            // The outside summary's only column is also part 50, code 20, and it gets order 9 too,
            // giving "1 2 9 9" across both summaries.
            Assert.Equal("M010_UPDATE_OUTPUT_ORDER.SUCCESS", Edit("UpdateOutputOrder", $",\"UpdateUpdateOrderFlg\":true,\"YokoList\":[{{{Key},\"YOKOJIKU_NO\":3,\"BUI_CD_KBN\":50,\"SHIAGE_CD\":\"20\",\"OUTPUT_JUN\":9}}]"));
            Assert.Equal("1 2 9 9", Sql("F100_M010E", "SELECT GROUP_CONCAT(OUTPUT_JUN ORDER BY NAIGAI_KBN, YOKOJIKU_NO SEPARATOR ' ') FROM BUI_SHUKEI_YOKO"));
        }

        [Fact]
        public void AQuantityIsMovedAndTheTargetRoomReloaded()
        {
            MakeProject("M010M");
            // The first cell is the source, room 1 part 40 code 10, and the second is the target,
            // room 2 code 30 in column 2.
            var move = ",\"SystemUserName\":\"A\",\"TateList\":[{" + Key + ",\"SHIAGE_HEYA_NO\":1,\"HEYA_NO\":101,\"KAI_CD\":\"1F\",\"BUI_CD_KBN\":40,\"SHIAGE_CD\":\"10\"}," +
                "{" + Key + ",\"SHIAGE_HEYA_NO\":2,\"HEYA_NO\":201,\"KAI_CD\":\"2F\",\"BUI_CD_KBN\":40,\"SHIAGE_CD\":\"30\",\"YOKOJIKU_NO\":2}]";
            // Through the reference connection the call succeeds without moving anything, since
            // the next plain call still finds the quantity to move.
            var reference = Call("M010M", "MoveShukeiSuryo", move, true);
            Assert.Equal(("M010_MOVE_SHUKEI_SURYO.SUCCESS", 2), (reference.Status, reference.Values("SURYO").Length));

            var moved = Call("M010M", "MoveShukeiSuryo", move);
            Assert.Equal("M010_MOVE_SHUKEI_SURYO.SUCCESS", moved.Status);
            Assert.Equal(new[] { "会議室" }, moved.Values("HEYA_NM"));
            // The reloaded target room lists its code 20 row of 4, then the 3 already there plus
            // the moved 2.5 and 1.5, all now under code 30.
            Assert.Equal(new[] { "4.0000", "3.0000", "2.5000", "1.5000" }, moved.Values("SURYO"));
            Assert.Equal(new[] { "20", "30", "30", "30" }, moved.Values("SHIAGE_CD"));
            Assert.Equal("1:10,2:30,3:20|1 20>3,2 20>3,2 30>2", Grid("M010M"));
            // 3 + 2.5 + 1.5 = 7, so the moved rows now belong to room 2 with code 30.
            Assert.Equal("7.0000", Sql("F100_M010M", "SELECT SUM(SURYO) FROM SHIAGE_HIROI WHERE SHIAGE_HEYA_NO = 2 AND SHIAGE_CD = '30'"));

            var nothing = Call("M010M", "MoveShukeiSuryo", move);
            // With the source cell emptied, a repeated move fails and returns an empty body.
            Assert.Equal(("M010_MOVE_SHUKEI_SURYO.FAILED_PROCEDURE", 0), (nothing.Status, nothing.Body.Elements().Count()));
        }
    }
}
