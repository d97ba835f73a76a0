/*
 * Exports one whole project for K-Collection and checks the reply list by list. The test seeds six
 * project tables and the shared access log, then reads project 7 by name. It expects 72 lists, of
 * which only the seeded ones and VersionInf hold rows, with NULL columns marked xsi:nil. A second
 * read, with a project name that has no database, returns NG, still fills AccessLog and leaves the
 * other 71 lists nil.
 */
using System.Linq;
using System.Xml.Linq;
using Xunit;
using static K_FN_SERVER.Tests.Server;

namespace K_FN_SERVER.Tests
{
    /// <summary>Export of a whole project for K-Collection (B010 ReadCollectionBukenRecords).</summary>
    public class CollectionTests
    {
        /// <summary>
        /// BUKEN_NO selects the access-log rows and BUKEN_NM the project database, as the read of a
        /// missing name with number 7 shows.
        /// </summary>
        private static Reply Read(int bukenNo, string bukenName) => Post("B010_BukenMenu", "ReadCollectionBukenRecords",
            $"{{{Connection()},\"TaishoBukenInf\":{{\"BUKEN_NO\":{bukenNo},\"BUKEN_NM\":\"{bukenName}\"}}}}");

        /// <summary>
        /// The xsi:nil attribute the reply uses for null lists and null column values.
        /// </summary>
        private static readonly XName Nil = XName.Get("nil", "http://www.w3.org/2001/XMLSchema-instance");

        /// <summary>
        /// Finds a list by local name, ignoring its namespace; Single throws when the list is
        /// missing.
        /// </summary>
        private static XElement List(Reply reply, string name) => reply.Body.Elements().Single(e => e.Name.LocalName == name);

        [Fact]
        public void EveryListHoldsTheRowsOfItsProjectTableAndTheAccessLogOfTheProject()
        {
            MakeProjectDatabase("B010COL");
            Sql("F100_B010COL", @"INSERT INTO SHIAGE_LIST (SHIAGE_LIST_NO) VALUES (1),(2);
                                  INSERT INTO GAIYO1 (KOJI_NM) VALUES ('工事');
                                  INSERT INTO MST_TANI (TANI_CD, TANI_NM) VALUES (1,'m'),(2,'㎡'),(3,'箇所');
                                  INSERT INTO TATEGU_MAWARI_KIKAKU (TATEGU_KIGO_CD, NARABI_JUN) VALUES (1,1),(1,2);
                                  INSERT INTO MST_BUI_NM (BUI_CD_KBN, BUI_NM) VALUES (1,'床');
                                  INSERT INTO SHIAGE_HEYA (SHIAGE_HEYA_NO, HEYA_NM) VALUES (1,'事務室');");
            // Of the four rows, only the two with KAISHA_ID '0001' and project 7 are expected in
            // AccessLog; one other row differs by project and one by company.
            Sql("ＦＮ基本情報", @"DELETE FROM ACCESS_LOG;
                                INSERT INTO ACCESS_LOG (KAISHA_ID, BUKEN_NO, USER_NM, ACCESS_DT) VALUES ('0001',7,'yamada',NOW()),('0001',7,'suzuki',NOW()),('0001',8,'x',NOW()),('0002',7,'y',NOW());");

            var reply = Read(7, "B010COL");
            Assert.Equal("A001_CHECK_CONNECTION.OK", reply.Status);
            Assert.Equal(72, reply.Body.Elements().Count());
            // Keeps only lists with at least one row, mapping list name to row count.
            var counts = reply.Body.Elements().Where(e => e.HasElements).ToDictionary(e => e.Name.LocalName, e => e.Elements().Count());
            Assert.Equal(new[] { "AccessLog", "BuiNm", "Gaiyo1Inf", "ShiageHeyaInf", "ShiageListB1", "Tani", "TateguMawariKikakuInf", "VersionInf" }, counts.Keys.OrderBy(k => k));
            // In key order: AccessLog 2, BuiNm 1, Gaiyo1Inf 1, ShiageHeyaInf 1, ShiageListB1 2,
            // Tani 3, TateguMawariKikakuInf 2 and VersionInf 1, the last not seeded here.
            Assert.Equal(new[] { 2, 1, 1, 1, 2, 3, 2, 1 }, counts.OrderBy(c => c.Key).Select(c => c.Value));
            // 行は列の値を持つ (NULL の列は nil)
            XElement[] Column(string list, string column) => List(reply, list).Descendants().Where(e => e.Name.LocalName == column).ToArray();
            Assert.Equal(new[] { "m", "㎡", "箇所" }, Column("Tani", "TANI_NM").Select(e => e.Value));
            Assert.Equal("床", Column("BuiNm", "BUI_NM").Single().Value);
            Assert.Equal("事務室", Column("ShiageHeyaInf", "HEYA_NM").Single().Value);
            // NAIGAI_KBN was not inserted, so it is NULL and carries nil="true" instead of a
            // value.
            Assert.Equal("true", Column("ShiageHeyaInf", "NAIGAI_KBN").Single().Attribute(Nil)?.Value);
            Assert.Equal(new[] { "1", "2" }, Column("ShiageListB1", "SHIAGE_LIST_NO").Select(e => e.Value));
            // Sorted because the row order of the access log is not fixed.
            Assert.Equal(new[] { "suzuki", "yamada" }, Column("AccessLog", "USER_NM").Select(e => e.Value).OrderBy(v => v));
            // With an existing project no list as a whole is nil, empty ones included.
            Assert.All(reply.Body.Elements(), e => Assert.Null(e.Attribute(Nil)));

            // 存在しない物件: 物件DBの一覧は null のまま、状態は NG
            var none = Read(7, "B010NONE");
            Assert.Equal("A001_CHECK_CONNECTION.NG", none.Status);
            Assert.Equal(2, List(none, "AccessLog").Elements().Count());
            // 72 lists minus AccessLog leaves 71, and every one of them is nil.
            Assert.Equal(71, none.Body.Elements().Count(e => e.Attribute(Nil) != null));
        }
    }
}
