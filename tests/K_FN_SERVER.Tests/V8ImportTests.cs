/*
 * Tests the server's import of an uploaded V8 project archive into a V9 project. Lzh builds the
 * archive in memory, and Import posts the request naming it. The first fact checks the new
 * project's rows and management fields, and that the V8 database and uploaded files are gone
 * afterwards. The second checks rejected paths, truncated archives and reference mode.
 */
using System.IO;
using System.Linq;
using System.Text;
using Xunit;
using static K_FN_SERVER.Tests.Server;

namespace K_FN_SERVER.Tests
{
    /// <summary>Import of a V8 project file into V9 (R510_InputBukenFile ImportV8Buken).</summary>
    public class V8ImportTests
    {
        /// <summary>An LHA archive of the files as a Windows LHA program stores them: level-0 headers, names in CP932, stored ("-lh0-"), CRC-16 of the data.</summary>
        private static byte[] Lzh(params (string Name, byte[] Data)[] files)
        {
            var archive = new MemoryStream();
            foreach (var (name, data) in files)
            {
                // CRC-16 with the reflected polynomial 0xA001, processed least significant bit
                // first, as LHA checks the stored data.
                var crc = 0;
                foreach (var b in data)
                {
                    crc ^= b;
                    for (var i = 0; i < 8; i++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
                }
                var header = new MemoryStream();
                var writer = new BinaryWriter(header);
                writer.Write(Encoding.ASCII.GetBytes("-lh0-"));
                // Compressed and original size are both the data length, since the data is stored
                // uncompressed; BinaryWriter writes each as four little-endian bytes.
                writer.Write(data.Length);
                writer.Write(data.Length);
                writer.Write(0);
                // Attribute 0x20, header level 0, then the name length as one byte, so names
                // longer than 255 CP932 bytes would not fit.
                writer.Write(new byte[] { 0x20, 0, (byte)Encoding.GetEncoding(932).GetByteCount(name) });
                writer.Write(Encoding.GetEncoding(932).GetBytes(name));
                writer.Write((ushort)crc);
                var bytes = header.ToArray();
                // A level-0 header is prefixed by its length and a checksum that is the byte sum
                // modulo 256. For "F80_V8TEST東京.001" the name is 18 bytes, so the header is
                // 5+4+4+4+3+18+2 = 40 bytes.
                archive.Write(new[] { (byte)bytes.Length, (byte)bytes.Sum(b => b) }, 0, 2);
                archive.Write(bytes, 0, bytes.Length);
                archive.Write(data, 0, data.Length);
            }
            // A zero length byte marks the end of the archive.
            archive.WriteByte(0);
            return archive.ToArray();
        }

        /// <summary>
        /// The version 10.1.2 sent here is what the first test expects in the new project's VERSION
        /// table.
        /// </summary>
        private static Reply Import(string tempFileName, bool referenceMode = false, string v8FileName = "F80_V8TEST東京.lzh") => Post("R510_InputBukenFile", "ImportV8Buken",
            $"{{{Connection(referenceMode)},\"BukenFolder\":\"{Folder("B")}\",\"MajorVersion\":10,\"MinorVersion\":1,\"Revision\":2,\"V8FileName\":\"{v8FileName}\",\"V8TempFileName\":\"{tempFileName}\"}}");

        [Fact]
        public void AV8ProjectBecomesAV9ProjectWithItsRowsAndItsManagementFiles()
        {
            // Clears databases left by an earlier run, so each import starts from nothing.
            Sql("", "DROP DATABASE IF EXISTS F80_V8TEST東京; DROP DATABASE IF EXISTS V8TEST東京");
            // a V8 database file as the stand-in holds it: the database as SQL, under a name that lha would lower-case (.001-.003) and not decode
            var mdf = string.Concat(Directory.GetFiles(Path.Combine(Root, "db", "v8"), "*.sql").OrderBy(f => f).Select(File.ReadAllText)) + @"
INSERT INTO GAIYO1 VALUES ('V8工事');
INSERT INTO SHIAGE_HEYA VALUES (1, '事務室', '1F', NULL, NULL, NULL), (2, '会議室', '1F', 1, NULL, NULL);
INSERT INTO TATEGU_HONTAI VALUES (1, 'AD1', NULL);
INSERT INTO SHIAGE_LIST VALUES (1, 1, 'A1', '塗装', 'm2', 0);
INSERT INTO MST_SHIAGE_NM VALUES ('A1', '塗装', 1);
INSERT INTO MST_TANI VALUES (1, 'm2');";
            var sjis = Encoding.GetEncoding(932);
            // a V8 file named with the V8 prefix or without it: the V8 database (F80_V8TEST東京 or V8TEST東京) is detached after the import
            foreach (var v8 in new[] { "F80_V8TEST東京", "V8TEST東京" })
            {
                DropProject("V8TEST東京");
                // The .001, .002 and .003 entries carry the management number, colour and remark,
                // in CP932. The .ldf entry is empty.
                File.WriteAllBytes(Path.Combine(Folder("V8_BUKEN"), "up.lzh"), Lzh((v8 + ".mdf", Encoding.UTF8.GetBytes(mdf)), (v8 + ".ldf", new byte[0]),
                    (v8 + ".001", sjis.GetBytes("K-V8")), (v8 + ".002", sjis.GetBytes("5")), (v8 + ".003", sjis.GetBytes("備考"))));

                Assert.Equal("R510_IMPORT_V8_BUKEN.MOVE", Import("up.lzh", false, v8 + ".lzh").Status);
                // The management row's columns come back tab-joined, and they must match the three
                // small files.
                Assert.Equal($"{Folder("B")}\tK-V8\t5\t備考", Sql("ＦＮ基本情報", "SELECT BUKEN_FOLDER, BUKEN_KANRI_NO, BUKEN_COLOR, BIKO FROM MST_BUKEN_KANRI WHERE BUKEN_NM = 'V8TEST東京'"));
                Assert.Equal("V8工事|事務室,会議室|塗装|塗装|m2|10.1.2", Sql("F100_V8TEST東京", "SELECT CONCAT_WS('|', (SELECT KOJI_NM FROM GAIYO1), " +
                    "(SELECT GROUP_CONCAT(HEYA_NM ORDER BY SHIAGE_HEYA_NO) FROM SHIAGE_HEYA), (SELECT SHIAGE_NM_JODAN FROM SHIAGE_LIST), " +
                    "(SELECT SHIAGE_NM FROM MST_SHIAGE_NM), (SELECT TANI_NM FROM MST_TANI), (SELECT VERSION_NO FROM VERSION))"));
                // An empty result means the V8 database is no longer attached.
                Assert.Equal("", Sql("", $"SHOW DATABASES LIKE '{v8}'"));
                Assert.Empty(Directory.GetFiles(Folder("V8_BUKEN"), "*東京*").Concat(Directory.GetFiles(Folder("V8_BUKEN"), "up.lzh")));
            }
        }

        [Fact]
        public void AnArchiveOutsideTheV8FolderOrBrokenFailsAndReferenceModeDoesNothing()
        {
            Assert.Equal("R510_IMPORT_V8_BUKEN.FAILUR", Import("../D/outside.lzh").Status);
            var broken = Path.Combine(Folder("V8_BUKEN"), "broken.lzh");
            // Cut to 60 bytes, the archive keeps its 42-byte header but only 18 of the 100 data
            // bytes.
            File.WriteAllBytes(broken, Lzh(("F80_V8TEST東京.001", new byte[100])).Take(60).ToArray());
            // Reference mode returns no status and leaves the upload in place.
            Assert.Null(Import("broken.lzh", true).Status);
            Assert.True(File.Exists(broken));
            Assert.Equal("R510_IMPORT_V8_BUKEN.FAILUR", Import("broken.lzh").Status);
            foreach (var file in Directory.GetFiles(Folder("V8_BUKEN"))) File.Delete(file);
        }
    }
}
