/*
 * Exercises the Z010_BukenUtility service through the shared Server helpers. Each test builds a
 * project, posts a method with a JSON body, and checks the reply status along with the database
 * rows and files left behind. Backups come back as base64 zips whose entry names are compared.
 * Restores push a zip back through SendBukenBinaryData and then read it with ReadCompression or
 * CreateBukenDBV8. Payloads too large for one reply are fetched piece by piece until the reply
 * marks the end. The last test checks that paths outside the temporary folder are refused and left
 * untouched.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Xunit;
using static K_FN_SERVER.Tests.Server;

namespace K_FN_SERVER.Tests
{
    /// <summary>Project archives (Z010_BukenUtility): zip backup and restore, chunked transfer, create from an archive or from IFC data.</summary>
    public class ArchiveTests
    {
        /// <summary>
        /// Renders bytes as a JSON array of decimal numbers, the form CompressionFile takes; for
        /// example bytes 1 and 255 become "[1,255]".
        /// </summary>
        private static string Json(IEnumerable<byte> bytes) => "[" + string.Join(",", bytes) + "]";
        /// <summary>
        /// Puts one known row into the project's MST_TANI so that reading back 'm2' after a restore
        /// proves the restored data came from the archive.
        /// </summary>
        private static void WriteTani(string name) => Sql($"F100_{name}", "INSERT INTO MST_TANI VALUES (1, 'm2')");

        /// <summary>Uploads the archive in two chunks (SendBukenBinaryData) as D\fileName.</summary>
        private static void Upload(string fileName, byte[] zip)
        {
            // Chunk 0 sends bytes 0 to 999, and chunk 1 skips those and takes everything after
            // them. A 2500-byte zip goes as 1000 then 1500 bytes; a zip under 1000 bytes sends an
            // empty second chunk.
            for (var i = 0; i < 2; i++)
                Assert.Equal("Z010_SEND_BUKEN_BINARY_DATA.OK", BukenUtility("SendBukenBinaryData",
                    $"\"SplitCount\":{i},\"CompressionFile\":{Json(zip.Skip(i * 1000).Take(i == 0 ? 1000 : zip.Length))},\"TaishoBukenInf\":{{\"BUKEN_NM\":\"{fileName}\"}}").Status);
        }

        [Fact]
        public void BackupRestoresTheProjectOverItselfWithItsRecordAndItsLocksCleared()
        {
            CreateProject("ARC1");
            WriteTani("ARC1");
            var record = Project("ARC1").TrimEnd('}') + ",\"BUKEN_KANRI_NO\":\"K9\",\"BIKO\":\"bk\",\"BUKEN_COLOR\":4}";
            var backup = BukenUtility("CompressionBukenDB", $"\"FunctionFlg\":true,\"TaishoBukenInf\":{record}");
            Assert.Equal("Z010_COMPRESSION_BUKEN_DB.OK", backup.Status);
            var zip = Convert.FromBase64String(backup.Body.Value);
            Assert.Equal(new[] { "F100_ARC1.mdf", "F100_ARC1.ldf", "F100_ARC1.XML" }, Entries(zip));
            Assert.Equal(new[] { "F100_ARC1.mdf", "F100_ARC1.ldf" }, Entries(Convert.FromBase64String(BukenUtility("CompressionBukenDB", $"\"TaishoBukenInf\":{record}").Body.Value)));

            // Changes the data and adds a login row after the backup, so the restore's effect can
            // be seen: the table returns to 'm2' and the ARC1 login row is cleared.
            Sql("F100_ARC1", "UPDATE MST_TANI SET TANI_NM = 'changed'");
            Sql("ＦＮ基本情報", "INSERT INTO SYSTEM_LOGIN (USER_NM, BUKEN_NM) VALUES ('u1', 'ARC1')");
            Upload("F100_ARC1.TMP", zip);
            Assert.Equal("Z010_READ_COMPRESSION.OK", BukenUtility("ReadCompression", $"\"BukenFolderpath\":\"{Folder("B")}\",\"TaishoBukenInf\":{{\"BUKEN_NM\":\"F100_ARC1.TMP\"}}").Status);
            Assert.Equal("m2", Sql("F100_ARC1", "SELECT TANI_NM FROM MST_TANI"));
            // Sql returns the columns of a row separated by tabs.
            Assert.Equal("K9\tbk\t4", Sql("ＦＮ基本情報", "SELECT BUKEN_KANRI_NO, BIKO, BUKEN_COLOR FROM MST_BUKEN_KANRI WHERE BUKEN_NM = 'ARC1'"));
            Assert.Equal("0", Sql("ＦＮ基本情報", "SELECT COUNT(*) FROM SYSTEM_LOGIN WHERE BUKEN_NM = 'ARC1'"));
            Assert.Empty(Directory.GetFiles(Folder("D"), "F100_ARC1*"));
        }

        [Fact]
        public void ALargeBackupIsHandedOverInChunks()
        {
            CreateProject("ARCBIG");
            // Fills 5000 rows of 1 KB random bytes, about 5 MB that barely compresses. The backup
            // then no longer fits one reply, and the server answers STRIKE_ERR_1 with the base64
            // of a file path instead of the zip.
            Sql("F100_ARCBIG", "CREATE TABLE BIG (DATA BLOB); INSERT INTO BIG SELECT RANDOM_BYTES(1024) FROM seq_1_to_5000;");
            var backup = BukenUtility("CompressionBukenDB", $"\"TaishoBukenInf\":{Project("ARCBIG")}");
            Assert.Equal("Z010_COMPRESSION_BUKEN_DB.STRIKE_ERR_1", backup.Status);
            var path = Encoding.UTF8.GetString(Convert.FromBase64String(backup.Body.Value));
            var zip = new List<byte>();
            var chunks = 0;
            // Each CompressionBukenDBSplit call returns the next piece until endFlg is "true". The
            // counter also increments after the last pass, so chunks counts the calls, and this
            // size takes two.
            for (var end = false; !end; chunks++)
            {
                var chunk = Post("Z010_BukenUtility", "CompressionBukenDBSplit", $"\"{path}\"");
                Assert.Equal("Z010_COMPRESSION_BUKEN_DB.OK", chunk.Status);
                zip.AddRange(Convert.FromBase64String(chunk.Values("splitFile")[0]));
                end = chunk.Values("endFlg")[0] == "true";
            }
            Assert.Equal(2, chunks);
            Assert.Equal(new[] { "F100_ARCBIG.mdf", "F100_ARCBIG.ldf" }, Entries(zip.ToArray()));
            // The pending file is gone once its last piece has been handed over.
            Assert.False(File.Exists(path));
            DropProject("ARCBIG");
        }

        [Fact]
        public void Ver9BackupIsMadeThroughTheF90TemplateAndRestoredAsAProject()
        {
            CreateProject("ARC9");
            WriteTani("ARC9");
            var backup = BukenUtility("CompressionBukenDB", $"\"Ver9CompressionFile\":true,\"FunctionFlg\":true,\"TaishoBukenInf\":{Project("ARC9").TrimEnd('}')},\"BUKEN_KANRI_NO\":\"K9\"}}");
            Assert.Equal("Z010_COMPRESSION_BUKEN_DB.OK", backup.Status);
            var zip = Convert.FromBase64String(backup.Body.Value);
            Assert.Equal(new[] { "F90_ARC9.mdf", "F90_ARC9.ldf", "F90_ARC9.XML" }, Entries(zip));
            Assert.Equal("", Sql("", "SHOW DATABASES LIKE 'F90_%'"));
            Assert.Equal("m2", Sql("F100_ARC9", "SELECT TANI_NM FROM MST_TANI"));

            // the archive uploaded under its own name or under the project prefix
            foreach (var name in new[] { "F90_ARC9.TMP", "F100_ARC9.TMP" })
            {
                // Each pass drops the project first so the restore creates it anew. An upload
                // named F90_ or F100_ must both end up in F100_ARC9, with folder B and number K9
                // in its record.
                DropProject("ARC9");
                Upload(name, zip);
                Assert.Equal("Z010_READ_COMPRESSION.OK", BukenUtility("ReadCompression", $"\"BukenFolderpath\":\"{Folder("B")}\",\"TaishoBukenInf\":{{\"BUKEN_NM\":\"{name}\"}}").Status);
                Assert.Equal("m2", Sql("F100_ARC9", "SELECT TANI_NM FROM MST_TANI"));
                Assert.Equal(Folder("B") + "\tK9", Sql("ＦＮ基本情報", "SELECT BUKEN_FOLDER, BUKEN_KANRI_NO FROM MST_BUKEN_KANRI WHERE BUKEN_NM = 'ARC9'"));
                Assert.Empty(Directory.GetFiles(Folder("D"), "F*_ARC9*"));
            }
        }

        [Fact]
        public void AnUploadedArchiveIsAttachedUnderItsNameBesideANewProject()
        {
            CreateProject("ARCV8");
            WriteTani("ARCV8");
            // A backup without FunctionFlg holds only the .mdf and .ldf entries. Their names are
            // rewritten below to QC1, so the archive names a database that differs from the
            // project's own F100_QC1.
            var backup = Convert.FromBase64String(BukenUtility("CompressionBukenDB", $"\"TaishoBukenInf\":{Project("ARCV8")}").Body.Value);
            var renamed = new MemoryStream();
            using (var source = new ZipArchive(new MemoryStream(backup)))
            using (var zip = new ZipArchive(renamed, ZipArchiveMode.Create))
                foreach (var entry in source.Entries)
                    using (var from = entry.Open())
                    using (var to = zip.CreateEntry(entry.Name.Replace("F100_ARCV8", "QC1")).Open())
                        from.CopyTo(to);
            // Clears any QC1 database or project left over from an earlier run so the attach
            // starts from nothing.
            Sql("", "DROP DATABASE IF EXISTS QC1");
            DropProject("QC1");
            // CreateBukenDBV8 must attach the archive as database QC1, holding the 'm2' row,
            // beside a new, empty F100_QC1 project whose .mdf lands in folder B.
            Assert.Equal("Z010_READ_COMPRESSION.OK", BukenUtility("CreateBukenDBV8", $"\"CompressionFile\":{Json(renamed.ToArray())},\"TaishoBukenInf\":{Project("QC1")}").Status);
            Assert.Equal("m2", Sql("QC1", "SELECT TANI_NM FROM MST_TANI"));
            Assert.Equal("0", Sql("F100_QC1", "SELECT COUNT(*) FROM MST_TANI"));
            Assert.True(File.Exists(Path.Combine(Folder("B"), "F100_QC1.mdf")));
        }

        [Fact]
        public void IfcDataFillsTheProjectTables()
        {
            CreateProject("IFC1");
            var ifc = $"\"TaishoBukenInf\":{Project("IFC1")},\"Gaiyo1Inf\":[{{\"KOJI_NM\":\"工事\"}}]," +
                      "\"ShiageHeyaInf\":[{\"HEYA_NM\":\"事務室\",\"SHIAGE_HEYA_NO\":1},{\"HEYA_NM\":\"廊下\",\"SHIAGE_HEYA_NO\":2}],\"ShiageListInf\":[{\"SHIAGE_CD\":\"A1\"}]";
            Assert.Equal("Z010_CREATE_BUKEN_DB_IFC.OK", BukenUtility("CreateBukenDBIfc", ifc, true).Status);
            Assert.Equal("0", Sql("F100_IFC1", "SELECT COUNT(*) FROM SHIAGE_HEYA"));
            Assert.Equal("Z010_CREATE_BUKEN_DB_IFC.OK", BukenUtility("CreateBukenDBIfc", ifc).Status);
            Assert.Equal("工事", Sql("F100_IFC1", "SELECT KOJI_NM FROM GAIYO1"));
            // Rows returned by Sql are separated by newlines.
            Assert.Equal("事務室\n廊下", Sql("F100_IFC1", "SELECT HEYA_NM FROM SHIAGE_HEYA ORDER BY SHIAGE_HEYA_NO"));
            Assert.Equal("A1", Sql("F100_IFC1", "SELECT SHIAGE_CD FROM SHIAGE_LIST"));

            // IFC0 has no project database, so CreateBukenDBIfc must answer ERR for it.
            DropProject("IFC0");   // 物件DBのない物件
            Assert.Equal("Z010_CREATE_BUKEN_DB_IFC.ERR", BukenUtility("CreateBukenDBIfc", ifc.Replace("IFC1", "IFC0")).Status);
        }

        [Fact]
        public void AFolderIsDownloadedAsAZipWholeOrInChunks()
        {
            var folder = Folder("D/DL");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "a.txt"), "a");
            // SplitCount 0 starts a download from the folder itself; SplitCount 1 continues from
            // the temporary path returned by the previous reply.
            Reply Download(int split, string path) => BukenUtility("downloadBinaryData", $"\"SplitCount\":{split},\"BukenFolderpath\":\"{path}\"");
            var whole = Download(0, folder);
            Assert.Equal("STATUS_OK_NG.OK", whole.Status);
            Assert.Equal(new[] { "a.txt" }, Entries(Convert.FromBase64String(whole.Values("CompressionFile")[0])));
            // A download that fits one reply has already removed its temporary zip.
            Assert.False(File.Exists(whole.Values("BukenFolderpath")[0]));

            // 5 << 20 is 5,242,880 bytes of seeded random data that cannot compress. The first
            // reply is therefore MID, holding part of the zip and its path, and the SplitCount 1
            // call returns the rest with OK.
            var random = new byte[5 << 20];
            new Random(1).NextBytes(random);
            File.WriteAllBytes(Path.Combine(folder, "big.bin"), random);
            var first = Download(0, folder);
            Assert.Equal("STATUS_OK_NG.MID", first.Status);
            var last = Download(1, first.Values("BukenFolderpath")[0]);
            Assert.Equal("STATUS_OK_NG.OK", last.Status);
            // The two parts concatenated form one valid zip. Names are sorted because the order of
            // entries is not checked.
            var zip = Convert.FromBase64String(first.Values("CompressionFile")[0]).Concat(Convert.FromBase64String(last.Values("CompressionFile")[0])).ToArray();
            Assert.Equal(new[] { "a.txt", "big.bin" }, Entries(zip).OrderBy(n => n));
            Directory.Delete(folder, true);
            File.Delete(first.Values("BukenFolderpath")[0]);
        }

        [Fact]
        public void FilesAndFoldersOutsideTheTemporaryFolderAreNeitherHandedOverNorWrittenNorDeleted()
        {
            // Folder N lies outside the temporary folder D. The zip holding a.txt and the KEEP
            // folder are the things that must survive every call below.
            var outside = Path.Combine(Folder("N"), "outside.zip");
            var zip = new MemoryStream();
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true)) archive.CreateEntry("a.txt");
            File.WriteAllBytes(outside, zip.ToArray());
            var keep = Directory.CreateDirectory(Path.Combine(Folder("N"), "KEEP")).FullName;
            File.WriteAllText(Path.Combine(keep, "a.txt"), "a");

            // Reading chunks from a path outside D must be refused.
            Assert.Equal("Z010_COMPRESSION_BUKEN_DB.ERR", Post("Z010_BukenUtility", "CompressionBukenDBSplit", $"\"{outside}\"").Status);
            Assert.Equal("Z010_SEND_BUKEN_BINARY_DATA.ERR", BukenUtility("downloadBinaryData", $"\"SplitCount\":1,\"BukenFolderpath\":\"{outside}\"").Status);
            // Names that climb out with "../" must be refused both for writing an upload and for
            // reading one.
            Assert.Equal("Z010_SEND_BUKEN_BINARY_DATA.ERR", BukenUtility("SendBukenBinaryData",
                "\"SplitCount\":0,\"CompressionFile\":[1,2],\"TaishoBukenInf\":{\"BUKEN_NM\":\"../N/outside.zip\"}").Status);
            Assert.Equal("Z010_READ_COMPRESSION.ERR", BukenUtility("ReadCompression", $"\"BukenFolderpath\":\"{Folder("B")}\",\"TaishoBukenInf\":{{\"BUKEN_NM\":\"../N/outside.zip\"}}").Status);
            // The outside file must be byte for byte as written, so no call overwrote it.
            Assert.Equal(zip.ToArray(), File.ReadAllBytes(outside));
            // An export whose project name points at KEEP must fail without deleting the folder's
            // file.
            Assert.Equal("Z010_COMPRESSION_BUKEN_DB.ERR", BukenUtility("RunBcpOutPutCommand", "\"TaishoBukenInf\":{\"BUKEN_NM\":\"../N/KEEP\"}").Status);
            Assert.True(File.Exists(Path.Combine(keep, "a.txt")));
            Directory.Delete(keep, true);
            File.Delete(outside);
        }
    }
}
