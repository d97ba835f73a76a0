/*
 * Drives the CAD output service over HTTP against a project database that is built and seeded
 * once, then checks what the service writes to disk and returns. The first two tests read
 * project.Value before posting, so seeding has happened. They export master data as XML files and,
 * with the Shuzen flag, as one tab-separated file read as code page 932. The lock test works on
 * the shared ZUMEN_HAITA table, which it empties first. The last test builds its own floor-plan
 * folder under the server's configured directories and fetches changed files as base64 zip chunks.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Xunit;
using static K_FN_SERVER.Tests.Server;

namespace K_FN_SERVER.Tests
{
    /// <summary>CAD link output, drawing locks and floor-plan differences (Z999).</summary>
    public class CadLinkTests
    {
        /// <summary>
        /// Service name sent with every call in this class, including the lock calls, whose replies
        /// still carry Z010 statuses.
        /// </summary>
        private const string Service = "Z999_OutputCADData";

        /// <summary>
        /// Lazy runs the seeding at most once per test run, whichever test touches it first; its
        /// default thread-safe mode keeps tests running in parallel from seeding twice.
        /// </summary>
        private static readonly Lazy<bool> project = new Lazy<bool>(() =>
        {
            MakeProjectDatabase("Z999");
            // Each row feeds a check below. The third SHIAGE_HEYA_TEIKEI row has no BUI_CD_KBN,
            // and the XML export leaves it out, so 仕上部屋定型.xml holds 2 rows, not 3.
            Sql("F100_Z999", @"
                INSERT INTO GAIYO1 (KAI_KOSEI_CHIKA, KAI_KOSEI_IPAN, KAI_KOSEI_PH, KOJI_NM) VALUES ('B1','2','P1','テスト工事');
                INSERT INTO SHIAGE_KBN_SETEI (SHIAGE_KBN, SHIAGE_KBN_NM) VALUES (1,'意匠'),(2,'設備');
                INSERT INTO SHIAGE_LIST (BASHO_NM, BUI_CD_KBN, EDA_NO, SHIAGE_CD, SHIAGE_CD_SORT, SHIAGE_LIST_NO, SHIAGE_NM_GEDAN, SHIAGE_NM_JODAN, TANI_NM) VALUES ('内部',11,0,'A1','0001',1,'','塗装','㎡'),('内部',21,0,'B1','0002',2,'','巾木','ｍ');
                INSERT INTO SHIAGE_LIST_KIKAKU (KIKAKU_NM_GEDAN, KIKAKU_NM_JODAN, NARABI_JUN, SHIAGE_LIST_NO) VALUES ('','H=60',1,2);
                INSERT INTO MST_TANI (TANI_CD, TANI_NM) VALUES (1,'㎡'),(2,'ｍ');
                INSERT INTO TATEGU_HONTAI (HABA, HABAKI_KETSUJO_FLG, KASHO, NAIGAI_KBN, SHIAGE_KBN, SHIAGE_NM_GEDAN, SHIAGE_NM_JODAN, TAKASA, TATEGU_KEIJO_TYPE_CD, TATEGU_KIGO_CD, ZOGEN_HABA, ZOGEN_TAKASA) VALUES (900,0,'SD1',1,1,'','鋼製扉',2000,1,1,NULL,NULL);
                INSERT INTO SHIAGE_HEYA (HEYA_NM) VALUES ('事務室');
                INSERT INTO SHIAGE_HEYA_TEIKEI (BUI_CD_KBN, NAIGAI_TYPE_KBN, SHIAGE_CD) VALUES (11,1,'A1'),(21,3,'B1'),(NULL,2,'C1');
                INSERT INTO MST_BUI_NM (BUI_CD_KBN, BUI_NM) VALUES (11,'床'),(21,'巾木');
                INSERT INTO MST_CALC_OPTION (SHORI_KBN, OPT_CD, OPT_KBN, OPT_VALUE_1, OPT_VALUE_2) VALUES (2,51,22,'21','29'),(2,55,22,'11','11'); -- 52-54, 56-60 unset");
            // Returns true only so tests can Assert.True on it, which forces the seeding.
            return true;
        });

        /// <summary>
        /// Gives each test an empty folder under the temp directory, deleting leftovers from an
        /// earlier run first. This method hides Server.Folder from the static import, so
        /// server-side folders below are named with the Server prefix.
        /// </summary>
        private static string Folder(string name)
        {
            var folder = Path.Combine(Path.GetTempPath(), "kfn_z999_" + name);
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Builds the makeCADMstData body by interpolation, where doubled braces are literal. flags
        /// is pasted after Kaishiji, so it must be empty or begin with a comma: ",\"Shuzen\":true"
        /// ends the body with "Kaishiji":true,"Shuzen":true}. Connection(referenceMode) supplies
        /// the connection members.
        /// </summary>
        private static Reply MakeCad(string folder, string flags, bool referenceMode = false, string buken = "Z999") =>
            Post(Service, "makeCADMstData", $"{{{Connection(referenceMode)},\"BukenName\":\"{buken}\",\"path\":\"{folder}\",\"SystemUserName\":\"yamada\",\"Kaishiji\":true{flags}}}");

        [Fact]
        public void CadMasterDataIsWrittenAsXmlFilesAndTheConnectionFileReadsBack()
        {
            Assert.True(project.Value);
            var folder = Folder("xml");
            Assert.Equal("Z999_CAD_MST_DATA.SUCCESS", MakeCad(folder, "").Status);
            // One XML file per exported table, twelve for this data.
            Assert.Equal(12, Directory.GetFiles(folder, "*.xml").Length);
            // Counts the children of a file's root element, one per exported row.
            int Rows(string name) => XElement.Load(Path.Combine(folder, name + ".xml")).Elements().Count();
            Assert.Equal(2, Rows("仕上リスト情報"));
            Assert.Equal(1, Rows("建具本体情報"));
            Assert.Equal(2, Rows("仕上部屋定型")); // 部位のない定型は除く
            // Assert.Equal compares sequences in order, so the export must list C before A.
            Assert.Equal(new[] { "C", "A" }, XElement.Load(Path.Combine(folder, "CAD連携部位.xml")).Descendants("MST_CD").Select(e => e.Value));

            // This method takes a bare JSON string holding the file path, not an object; the
            // values read back are the BukenName and SystemUserName that MakeCad sent.
            var read = Post(Service, "ReadFNShotDBConnectionInf", $"\"{Path.Combine(folder, "DB接続情報.xml")}\"");
            Assert.Equal("Z999_CAD_MST_DATA.SUCCESS", read.Status);
            Assert.Equal(new[] { "Z999" }, read.Values("BUKEN_NAME"));
            Assert.Equal(new[] { "yamada" }, read.Values("SYSTEM_USER_NAME"));
            // A path to a file that does not exist yields FAILED.
            Assert.Equal("Z999_CAD_MST_DATA.FAILED", Post(Service, "ReadFNShotDBConnectionInf", $"\"{Path.Combine(folder, "none.xml")}\"").Status);
        }

        [Fact]
        public void ShuzenWritesOneDatFileAndFailuresOrReferenceModeWriteNothing()
        {
            Assert.True(project.Value);
            var folder = Folder("dat");
            // With Shuzen the same data goes to FKSMst.dat, which is read below as code page 932.
            Assert.Equal("Z999_CAD_MST_DATA.SUCCESS", MakeCad(folder, ",\"Shuzen\":true").Status);
            var lines = File.ReadAllLines(Path.Combine(folder, "FKSMst.dat"), Encoding.GetEncoding(932));
            Assert.Equal(new[] { "A\t11\t床", "A\t21\t巾木" }, lines.Where(l => l.StartsWith("A")));
            Assert.EndsWith("\t㎡\t3", lines.Single(l => l.StartsWith("B\t11"))); // 呼称床の範囲
            Assert.EndsWith("\tｍ\t1", lines.Single(l => l.StartsWith("B\t21")));
            // The C lines come from GAIYO1's floor composition: 'B1' and 'P1' pass through, while
            // the count '2' expands to floors 1 and 2, each padded to two characters as " 1" and "
            // 2".
            Assert.Equal(new[] { "C\tB1", "C\t 1", "C\t 2", "C\tP1" }, lines.Where(l => l.StartsWith("C")));
            Assert.Equal(new[] { "E\t11\t床\t", "H\t事務室", "I\t21\t巾木\t" }, lines.Where(l => "EHI".Contains(l[0])));
            // The anchored pattern checks every field of the door line taken from the single
            // TATEGU_HONTAI row, from its padded name through 900, 2000 and the location SD1.
            Assert.Matches("^F\t1\t鋼製扉 +\t900\t2000\t1\t\t1\t0\t0\t0\t1\tSD1$", lines.Single(l => l.StartsWith("F"))); // 巾木欠除なし
            // Padded name fields are fixed at 32 bytes, not characters: 鋼製扉 is 6 bytes in code
            // page 932, so 26 spaces follow it.
            Assert.All(lines.Where(l => "BF".Contains(l[0])).SelectMany(l => l.Split('\t').Where(f => f.EndsWith(" "))), f => Assert.Equal(32, Encoding.GetEncoding(932).GetByteCount(f))); // 上段は32バイト
            // The last line carries the project title from GAIYO1 and the output folder.
            Assert.Equal("Z\tテスト工事\t" + folder, lines.Last());

            var none = Folder("none");
            // An unknown project fails, and a reference-mode connection still reports SUCCESS, yet
            // neither call leaves a file in the folder.
            Assert.Equal("Z999_CAD_MST_DATA.FAILED", MakeCad(none, "", buken: "Z999NONE").Status);
            Assert.Equal("Z999_CAD_MST_DATA.SUCCESS", MakeCad(none, "", referenceMode: true).Status);
            Assert.Empty(Directory.GetFiles(none));
        }

        [Fact]
        public void DrawingLockShowsTheHolderToASecondUserUntilReleased()
        {
            // ZUMEN_HAITA lives in the shared basic-information database, so rows from earlier
            // runs would change who the holder is.
            Sql("ＦＮ基本情報", "DELETE FROM ZUMEN_HAITA;");
            // Posts one lock call, requires the exclusion-control SUCCESS status and returns the
            // single UserName of the current holder, which is empty when the drawing is free.
            string Lock(string method, string user, string file, string haita, string checkKaiho, bool referenceMode = false)
            {
                var reply = Post(Service, method, $"{{{Connection(referenceMode)},\"BukenName\":\"Z999\",\"SystemUserName\":\"{user}\",\"CheckHeyaName\":\"{file}\",\"HaitaKbn\":\"{haita}\",\"CheckKaihoKbn\":\"{checkKaiho}\"}}");
                Assert.Equal("Z010_EXCLUSION_CONTROL.SUCCESS", reply.Status);
                return reply.Values("UserName").Single();
            }
            // No lock exists yet, so a plain check reports no holder.
            Assert.Equal("", Lock("ZumenHaitaCheck", "suzuki", "1F", "0", "0"));
            Assert.Equal("yamada", Lock("ZumenHaitaCheckLock", "yamada", "1F", "1", "0"));
            Assert.Equal("yamada", Lock("ZumenHaitaCheckLock", "yamada", "2F", "1", "0"));
            // A second user asking for 1F gets the holder's name back instead of the lock.
            Assert.Equal("yamada", Lock("ZumenHaitaCheckLock", "suzuki", "1F", "1", "0"));
            // An unlock by a user who does not hold 1F leaves the holder in place.
            Assert.Equal("yamada", Lock("ZumenHaitaCheckUnlock", "suzuki", "1F", "0", "1"));
            // The holder's own unlock frees 1F, while 2F stays held, as the next check shows.
            Assert.Equal("", Lock("ZumenHaitaCheckUnlock", "yamada", "1F", "0", "1"));
            Assert.Equal("yamada", Lock("ZumenHaitaCheck", "suzuki", "2F", "0", "0"));
            // AllUnlock releases every drawing this user holds, so 1F is free for the second user
            // next.
            Assert.Equal("", Lock("ZumenHaitaAllUnlock", "yamada", "2F", "1", "1"));
            Assert.Equal("suzuki", Lock("ZumenHaitaCheckLock", "suzuki", "1F", "1", "0"));
            // Clear removes the other user's lock on 1F too, leaving the table empty, as the final
            // count confirms.
            Assert.Equal("", Lock("ZumenHaitaClear", "yamada", "1F", "2", "1"));
            // In reference mode the lock call stores nothing.
            Assert.Equal("", Lock("ZumenHaitaCheckLock", "yamada", "3F", "1", "0", referenceMode: true));
            Assert.Equal("0", Sql("ＦＮ基本情報", "SELECT COUNT(*) FROM ZUMEN_HAITA"));
        }

        [Fact]
        public void ChangedFloorPlanFilesComeBackZippedInChunks()
        {
            // Rebuilds the project's floor-plan folder under LOCAL_FUSEZU_DIR: 1F.FDR at the top,
            // 1F.FDS under OriginalFiles, and a FolderInfo.xml.
            var local = Path.Combine(Server.Folder("LOCAL_FUSEZU_DIR"), "Z999");
            var diff = Server.Folder("DIFF_MAKE");
            if (Directory.Exists(local)) Directory.Delete(local, true);
            Directory.CreateDirectory(Path.Combine(local, "OriginalFiles"));
            Directory.CreateDirectory(diff);
            File.WriteAllText(Path.Combine(local, "1F.FDR"), "fdr");
            File.WriteAllText(Path.Combine(local, "OriginalFiles", "1F.FDS"), "fds");
            File.WriteAllText(Path.Combine(local, "FolderInfo.xml"), "<FolderInfo><IsLoading>true</IsLoading></FolderInfo>");
            // body is inserted after BukenName, so it must be one or more JSON members without a
            // leading comma.
            Reply Check(string body, string buken = "Z999") => Post(Service, "FusezuDifferentCheck", $"{{{Connection()},\"BukenName\":\"{buken}\",{body}}}");
            // These lists name exactly the FDR and FDS files the folder holds, so the first check
            // expects no archive.
            const string same = "\"localFDRFile\":[\"1F.FDR\"],\"localFDSFile\":[\"1F.FDS\"],\"FolderInfoContent\":\"<FolderInfo><IsLoading>false</IsLoading></FolderInfo>\"";

            var nothing = Check(same);
            Assert.Equal("Z999_CAD_MST_DATA.SUCCESS", nothing.Status);
            Assert.Equal("", nothing.Values("CompressionFile").Single());

            Directory.CreateDirectory(Server.Folder("Z999OUT"));
            File.WriteAllText(Path.Combine(Server.Folder("Z999OUT"), "9F.FDR"), "out");
            // "\\\\" in this C# string is two backslashes, which JSON reads as one, so BukenName
            // becomes ..\Z999OUT, a relative path that climbs out of the project root; the call
            // fails and returns no archive.
            var outside = Check(same, "..\\\\Z999OUT"); // LOCAL_FUSEZU_DIR の外
            Assert.Equal("Z999_CAD_MST_DATA.FAILED", outside.Status);
            Assert.Equal("", outside.Values("CompressionFile").Single());
            Assert.Equal("Z999_CAD_MST_DATA.FAILED", Check(same, "Z999NONE").Status); // 物件フォルダなし

            // The client lists a 2F.FDR the server lacks and neither 1F file: the reply echoes
            // 2F.FDR, and the archive holds both 1F files.
            var changed = Check("\"localFDRFile\":[\"2F.FDR\"],\"localFDSFile\":[]");
            Assert.Equal(new[] { "true" }, changed.Values("completeFlg"));
            Assert.Equal(new[] { "2F.FDR" }, changed.Values("localFDRFile"));
            // Zip stores entry names uncompressed, so decoding the bytes as ASCII is enough to
            // find them.
            var names = Encoding.ASCII.GetString(Convert.FromBase64String(changed.Values("CompressionFile").Single()));
            Assert.Contains("1F.FDR", names);
            Assert.Contains("1F.FDS", names);

            // 5,000,000 seeded random bytes barely compress, so the zip outgrows one chunk: the
            // first reply carries exactly 4194304 bytes (4 × 1024 × 1024) with completeFlg false.
            var big = new byte[5000000];
            new Random(1).NextBytes(big);
            File.WriteAllBytes(Path.Combine(local, "2F.FDR"), big);
            var first = Check(same);
            Assert.Equal(new[] { "false" }, first.Values("completeFlg"));
            Assert.Equal(4194304, Convert.FromBase64String(first.Values("CompressionFile").Single()).Length);
            // BukenFolderpath names the pending archive on the server; passing it back with
            // SplitCount 1 fetches the next chunk.
            var path = first.Values("BukenFolderpath").Single();
            // A path other than the pending archive's is refused.
            Assert.Equal("Z999_CAD_MST_DATA.FAILED", Check("\"SplitCount\":1,\"BukenFolderpath\":\"/etc/hostname\"").Status);
            var rest = Check($"\"SplitCount\":1,\"BukenFolderpath\":\"{path}\"");
            Assert.Equal(new[] { "true" }, rest.Values("completeFlg"));
            Assert.Contains("2F.FDR", Encoding.ASCII.GetString(Convert.FromBase64String(rest.Values("CompressionFile").Single())));
            // Once the last chunk is sent, the archive file is gone.
            Assert.False(File.Exists(path));
        }
    }
}
