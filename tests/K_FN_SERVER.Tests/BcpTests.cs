/*
 * Exports a project with RunBcpOutPutCommand and decrypts the returned bytes into a zip of
 * per-table .csv files. The zip is then imported back through SendBukenBinaryData and
 * RunBcpInPutCommand. The round trip checks NULL, empty strings, embedded newlines, non-ASCII
 * text, a sequence's position and the management record. A second test forces the chunked path for
 * a large export.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Xunit;
using static K_FN_SERVER.Tests.Server;

namespace K_FN_SERVER.Tests
{
    /// <summary>Project export and import through bcp (Z010_BukenUtility RunBcpOutPutCommand, RunBcpInPutCommand).</summary>
    public class BcpTests
    {
        /// <summary>The zip inside an export, decrypted as the client does (the library's AES key, the IV first).</summary>
        private static byte[] Decrypt(byte[] export)
        {
            // The key comes from Rfc2898DeriveBytes, PBKDF2 with 10000 iterations. The first 16
            // bytes of the export are the IV and the rest is ciphertext, decrypted with the Aes
            // defaults of CBC mode and PKCS7 padding.
            using (var aes = Aes.Create())
            using (var key = new Rfc2898DeriveBytes("K_FN file encryption", Encoding.ASCII.GetBytes("SYMETEC_COMMON_LIB.FileUtility"), 10000))
            {
                aes.Key = key.GetBytes(32);
                aes.IV = export.Take(16).ToArray();
                return aes.CreateDecryptor().TransformFinalBlock(export, 16, export.Length - 16);
            }
        }

        private static void Import(byte[] zip)
        {
            // Sends the whole zip as one chunk, SplitCount 0, under the name that
            // RunBcpInPutCommand then reads.
            Assert.Equal("Z010_SEND_BUKEN_BINARY_DATA.OK", BukenUtility("SendBukenBinaryData",
                $"\"SplitCount\":0,\"CompressionFile\":[{string.Join(",", zip)}],\"TaishoBukenInf\":{{\"BUKEN_NM\":\"F100_BCP1.zip\"}}").Status);
            Assert.Equal("Z010_READ_COMPRESSION.OK", BukenUtility("RunBcpInPutCommand",
                $"\"BukenFolderpath\":\"{Folder("B")}\",\"TaishoBukenInf\":{{\"BUKEN_NM\":\"F100_BCP1.zip\",\"BUKEN_FOLDER\":\"{Folder("B")}\"}}").Status);
        }

        [Fact]
        public void AnExportedProjectIsImportedWithItsRowsAndSequencesAsANewProjectAndOverItself()
        {
            CreateProject("BCP1");
            // The rows test the bcp character format: a bare newline inside a value, since rows
            // end with \r\n, an empty string, written as \0, and a NULL, written as an empty
            // field. The sequence is advanced twice so its position can be checked.
            Sql("F100_BCP1", "INSERT INTO MST_TANI VALUES (1, 'm2'), (2, CONCAT('line1', CHAR(10), 'line2')), (3, ''), (4, NULL); INSERT INTO GAIYO1 (KOJI_NM) VALUES ('工事名');" +
                             "CREATE SEQUENCE SEQ_BCP NOCACHE; DO NEXTVAL(SEQ_BCP); DO NEXTVAL(SEQ_BCP);");
            var export = BukenUtility("RunBcpOutPutCommand", $"\"FunctionFlg\":true,\"TaishoBukenInf\":{Project("BCP1").TrimEnd('}')},\"BUKEN_KANRI_NO\":\"K5\"}}");
            Assert.Equal("Z010_COMPRESSION_BUKEN_DB.OK", export.Status);
            var zip = Decrypt(Convert.FromBase64String(export.Body.Value));
            Assert.Contains("MST_TANI.csv", Entries(zip));
            Assert.Contains("SEQUENCE_INF.csv", Entries(zip));
            // The export leaves nothing named BCP1 in the temporary folder.
            Assert.Empty(Directory.GetFileSystemEntries(Folder("D"), "BCP1*"));

            // Deletes the project so that the first import creates it new and the second
            // overwrites it.
            Assert.Equal("Z010_DELETE_BUKEN_DB.OK", BukenUtility("DeleteBukenDB", $"\"TaishoBukenInf\":{Project("BCP1")}").Status);
            for (var i = 0; i < 2; i++)
            {
                Import(zip);
                // All four rows must match exactly, so the count is 4 only if the newline, the
                // empty string and the NULL all survive.
                Assert.Equal("4", Sql("F100_BCP1", "SELECT COUNT(*) FROM MST_TANI WHERE (TANI_CD = 1 AND TANI_NM = 'm2') OR (TANI_CD = 2 AND TANI_NM = CONCAT('line1', CHAR(10), 'line2'))" +
                                                  " OR (TANI_CD = 3 AND TANI_NM = '') OR (TANI_CD = 4 AND TANI_NM IS NULL)"));
                Assert.Equal("工事名", Sql("F100_BCP1", "SELECT KOJI_NM FROM GAIYO1"));
                Assert.Equal("1.0.0", Sql("F100_BCP1", "SELECT VERSION_NO FROM VERSION"));
                Assert.Equal("K5", Sql("ＦＮ基本情報", "SELECT BUKEN_KANRI_NO FROM MST_BUKEN_KANRI WHERE BUKEN_NM = 'BCP1'"));
                // NEXTVAL was taken twice before the export, so the next value is 3. Getting 3
                // again on the second pass shows that re-import resets the sequence instead of
                // keeping the first pass's advance.
                Assert.Equal("3", Sql("F100_BCP1", "SELECT NEXTVAL(SEQ_BCP)"));
            }
            // Neither the uploaded zip nor any working file or folder is left in D.
            Assert.Empty(Directory.GetFileSystemEntries(Folder("D"), "*BCP1*"));
        }

        [Fact]
        public void ALargeExportIsHandedOverInChunks()
        {
            CreateProject("BCPBIG");
            // 5000 rows of base64 text from 1 KB of random bytes each make an export too large for
            // one reply, so the server answers STRIKE_ERR_1 with a path.
            Sql("F100_BCPBIG", "CREATE TABLE BIG (DATA LONGTEXT); INSERT INTO BIG SELECT TO_BASE64(RANDOM_BYTES(1024)) FROM seq_1_to_5000;");
            var export = BukenUtility("RunBcpOutPutCommand", $"\"TaishoBukenInf\":{Project("BCPBIG")}");
            Assert.Equal("Z010_COMPRESSION_BUKEN_DB.STRIKE_ERR_1", export.Status);
            var path = Encoding.UTF8.GetString(Convert.FromBase64String(export.Body.Value));
            // The pending file is the encrypted export itself, so its pieces are joined and
            // decrypted as a whole.
            Assert.EndsWith(".f20exp2", path);
            var bytes = new List<byte>();
            for (var end = false; !end;)
            {
                var chunk = Post("Z010_BukenUtility", "CompressionBukenDBSplit", $"\"{path}\"");
                bytes.AddRange(Convert.FromBase64String(chunk.Values("splitFile")[0]));
                end = chunk.Values("endFlg")[0] == "true";
            }
            Assert.Contains("BIG.csv", Entries(Decrypt(bytes.ToArray())));
            DropProject("BCPBIG");
        }
    }
}
