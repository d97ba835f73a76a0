/*
 * Drives the running server over HTTP through the Server helpers, asserts the ServiceStatus header
 * and reply values, then checks the side effects by querying MariaDB with Sql and by looking at
 * the .run/data folders. The tests share the ＦＮ基本情報 registry and the data folders. So each test
 * first drops or recreates the projects it uses, which makes a rerun start from a known state. A
 * test that changes MST_COM_OPTION puts the default row back in a finally block so that later
 * tests see the default masters.
 */
using System;
using System.IO;
using Xunit;
using static K_FN_SERVER.Tests.Server;

namespace K_FN_SERVER.Tests
{
    /// <summary>The project registry and the life cycle of project databases (B010, Z010_BukenUtility, Z010_BukenKanri, R510 name check).</summary>
    public class ProjectTests
    {
        /// <summary>
        /// A null name is written as the JSON literal null, not as a quoted string; the listing
        /// test uses this to ask for every project in the folder.
        /// </summary>
        private static Reply List(string name, string folder) =>
            Post("B010_BukenMenu", "GetBukenList", $"{{{Connection()},\"BukenName\":{(name == null ? "null" : $"\"{name}\"")},\"BukenFolder\":\"{folder}\"}}");
        /// <summary>
        /// Sql trims its output, so an empty string means no database F100_name exists.
        /// </summary>
        private static bool Attached(string name) => Sql("", $"SHOW DATABASES LIKE 'F100_{name}'") != "";
        /// <summary>
        /// Returns "" when the registry has no row for the name, which is how the tests assert that
        /// a project was unregistered; column may be any SQL expression, such as CONCAT_WS or
        /// YEAR(UPDATE_DT).
        /// </summary>
        private static string Registry(string name, string column = "BUKEN_FOLDER") => Sql("ＦＮ基本情報", $"SELECT {column} FROM MST_BUKEN_KANRI WHERE BUKEN_NM = '{name}'");
        /// <summary>Makes the basic database's one common-option row name these master databases.</summary>
        private static void ComOption(string meisho = "F100_名称マスタ基本", string shiage = "F100_仕上リスト基本") => Sql("ＦＮ基本情報",
            $"DELETE FROM MST_COM_OPTION; INSERT INTO MST_COM_OPTION (COM_KIHON_INF_DB, COM_MEISHO_MST_DB, COM_SHIAGE_LIST_DB) VALUES ('ＦＮ基本情報', '{meisho}', '{shiage}');");
        /// <summary>
        /// After WriteTani this returns "m2", so the tests use it as a marker that the project's
        /// own data survived a copy, move, rename, restore or repair.
        /// </summary>
        private static string Tani(string name) => Sql($"F100_{name}", "SELECT TANI_NM FROM MST_TANI");
        /// <summary>
        /// Writes a single row (code 1, name m2) and fails the test unless the service reports a
        /// complete write.
        /// </summary>
        private static void WriteTani(string name) => Assert.Equal("S120_TANI.COMPLETE_WRITE_DATA", Post("S120_TaniMaserMaintenance", "WriteTaniList",
            $"{{{Connection()},\"BukenName\":\"{name}\",\"TaniMasterInf\":[{{\"TANI_CD\":1,\"TANI_NM\":\"m2\"}}]}}").Status);

        [Fact]
        public void ProjectsAreListedWholeAndNarrowedToANameAlsoFromTheRegistry()
        {
            CreateProject("LIST1");
            // With a null name the whole list for folder B comes back, which includes LIST1 among
            // any other projects.
            var all = List(null, Folder("B"));
            Assert.Equal("B010_GET_BUKEN_LIST.OK", all.Status);
            Assert.Contains("LIST1", all.Values("BUKEN_NM"));
            Assert.Equal(new[] { "LIST1" }, List("LIST1", Folder("B")).Values("BUKEN_NM"));
            // Asking in folder N still finds LIST1, and its reported folder is B, so the match
            // comes from the registry row rather than from the folder that was asked about.
            var registryOnly = List("LIST1", Folder("N"));
            Assert.Equal(new[] { "LIST1" }, registryOnly.Values("BUKEN_NM"));
            Assert.Equal(new[] { Folder("B") }, registryOnly.Values("BUKEN_FOLDER"));
        }

        [Fact]
        public void ClearMasterHaitaReleasesOnlyMasterLocksAndNothingInReferenceMode()
        {
            // Seeds one login row with a NULL project and one for project P1.
            Sql("ＦＮ基本情報", "DELETE FROM SYSTEM_LOGIN; INSERT INTO SYSTEM_LOGIN (USER_NM, BUKEN_NM) VALUES ('u1', NULL), ('u1', 'P1');");
            // In reference mode the call still reports OK, but both rows remain.
            Assert.Equal("B010_CLEAR_MASTER_HAITA.OK", Post("B010_BukenMenu", "ClearMasterHaita", $"{{{Connection(true)}}}").Status);
            Assert.Equal("2", Sql("ＦＮ基本情報", "SELECT COUNT(*) FROM SYSTEM_LOGIN"));
            // Outside reference mode only the NULL-project row is removed, leaving the single P1
            // row.
            Assert.Equal("B010_CLEAR_MASTER_HAITA.OK", Post("B010_BukenMenu", "ClearMasterHaita", $"{{{Connection()}}}").Status);
            Assert.Equal("P1", Sql("ＦＮ基本情報", "SELECT BUKEN_NM FROM SYSTEM_LOGIN"));
        }

        [Fact]
        public void ServerEnvironmentIsShownAndAFolderDeleted()
        {
            var folder = Folder("D/DELETE_ME");
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            // The folder is deleted together with its subfolder.
            Assert.Equal("B010_DELETE_FOLDER.OK", Post("B010_BukenMenu", "DeleteFolder", $"\"{folder}\"").Status);
            Assert.False(Directory.Exists(folder));
            // Deleting a folder that no longer exists reports NG.
            Assert.Equal("B010_DELETE_FOLDER.NG", Post("B010_BukenMenu", "DeleteFolder", $"\"{folder}\"").Status);
            var outside = Directory.CreateDirectory(Folder("N/KEEP_ME")).FullName;   // not a project folder or the temporary folder
            // A folder outside the allowed places is refused with NG and is left on disk.
            Assert.Equal("B010_DELETE_FOLDER.NG", Post("B010_BukenMenu", "DeleteFolder", $"\"{outside}\"").Status);
            Assert.True(Directory.Exists(outside));

            // GetDataFolder takes the bare instance string as its body and answers with the CONFIG
            // system folder.
            Assert.Equal(new[] { Folder("CONFIG") }, Post("B010_BukenMenu", "GetDataFolder", $"\"{Instance}\"").Values("SystemDataFolderPath"));
            // ReadHDDVolume takes the connection fields at the top level, not wrapped in
            // DBConnection.
            var volume = Post("B010_BukenMenu", "ReadHDDVolume", $"{{\"InstanceName\":\"{Instance}\",\"UserName\":\"{User}\",\"Password\":\"{Password}\"}}");
            Assert.Equal("B010_READ_HDD_VOLUME.OK", volume.Status);
            Assert.True(decimal.Parse(volume.Values("DATA_CAPACITY")[0]) > 0);
            var version = Post("B010_BukenMenu", "GetSqlServerVersion", $"{{{Connection()}}}");
            Assert.Equal("B010_GET_SQLSERVER_VERSION.OK", version.Status);
            // Connection() points at a MariaDB server, so the version text begins with its name.
            Assert.StartsWith("MariaDB", version.Values("MOJI")[0]);
        }

        [Fact]
        public void CreateAttachesTheTemplateCopyInTheFolderAndRegistersIt()
        {
            CreateProject("CREATE1");
            Assert.True(Attached("CREATE1"));
            // The template copy brings its log file into folder B as well as the data file.
            Assert.True(File.Exists(Path.Combine(Folder("B"), "F100_CREATE1.ldf")));
            Assert.Equal(Folder("B"), Registry("CREATE1"));
            // The attached copy carries the template's version row.
            Assert.Equal("1.0.0", Sql("F100_CREATE1", "SELECT VERSION_NO FROM VERSION"));

            // CREATE2 is removed first so that neither a database nor a registry row from an
            // earlier run can satisfy the checks below.
            DropProject("CREATE2");
            // In reference mode the call reports OK but attaches nothing.
            Assert.Equal("Z010_CREATE_BUKEN_DB.OK", BukenUtility("CreateBukenDB", $"\"TaishoBukenInf\":{Project("CREATE2")}", true).Status);
            Assert.False(Attached("CREATE2"));
            // A folder that does not exist gives ERR, and no database and no registry row are left
            // behind.
            Assert.Equal("Z010_CREATE_BUKEN_DB.ERR", BukenUtility("CreateBukenDB", $"\"TaishoBukenInf\":{Project("CREATE2", Folder("NOWHERE"))}").Status);
            Assert.False(Attached("CREATE2"));
            Assert.Equal("", Registry("CREATE2"));
        }

        [Fact]
        public void CopyMoveAndRenameCarryTheProjectData()
        {
            CreateProject("LC1");
            // The targets are dropped so that the copy and the rename do not collide with
            // leftovers.
            DropProject("LC1COPY");
            DropProject("LC1NEW");
            WriteTani("LC1");
            // Here BukenFolderpath carries the new project name, not a path; the copy is
            // registered in the source's folder B.
            Assert.Equal("Z010_COPY_BUKEN_DB.OK", BukenUtility("CopyBukenDB", $"\"BukenFolderpath\":\"LC1COPY\",\"TaishoBukenInf\":{Project("LC1")}").Status);
            Assert.Equal("m2", Tani("LC1"));
            Assert.Equal("m2", Tani("LC1COPY"));
            Assert.Equal(Folder("B"), Registry("LC1COPY"));

            var sub = Folder("B/LC");
            Directory.CreateDirectory(sub);
            // The move puts the .mdf into the new subfolder and rewrites the registry folder, and
            // the data still reads back.
            Assert.Equal("Z010_MOVE_BUKEN_DB.OK", BukenUtility("MoveBukenDB", $"\"BukenFolderpath\":\"{sub}\",\"TaishoBukenInf\":{Project("LC1COPY")}").Status);
            Assert.True(File.Exists(Path.Combine(sub, "F100_LC1COPY.mdf")));
            Assert.Equal(sub, Registry("LC1COPY"));
            Assert.Equal("m2", Tani("LC1COPY"));

            // Project("LC1COPY", sub) reads LC1COPY's BUKEN_NO before Replace swaps only the
            // quoted name. The request therefore carries the old number and folder with the new
            // name LC1NEW, while BukenFolderpath holds the old name.
            Assert.Equal("Z010_BUKEN_UTILITY_RENAME_BUKEN_DB.OK", BukenUtility("RenameBukenDB",
                $"\"BukenFolderpath\":\"LC1COPY\",\"TaishoBukenInf\":{Project("LC1COPY", sub).Replace("\"LC1COPY\"", "\"LC1NEW\"")}").Status);
            // After the rename, the old database is gone, its data reads back under the new name,
            // and only the new name has a registry row.
            Assert.False(Attached("LC1COPY"));
            Assert.Equal("m2", Tani("LC1NEW"));
            Assert.Equal(sub, Registry("LC1NEW"));
            Assert.Equal("", Registry("LC1COPY"));
        }

        [Fact]
        public void DeleteToTheUndoFolderIsUndoneAndDeletePermanentlyLeavesNothing()
        {
            CreateProject("DEL1");
            WriteTani("DEL1");
            // With FunctionFlg true the files go to folder N, and the project is detached and
            // unregistered.
            Assert.Equal("Z010_DELETE_BUKEN_DB.OK", BukenUtility("DeleteBukenDB", $"\"FunctionFlg\":true,\"TaishoBukenInf\":{Project("DEL1")}").Status);
            Assert.False(Attached("DEL1"));
            Assert.True(File.Exists(Path.Combine(Folder("N"), "F100_DEL1.mdf")));
            Assert.Equal("", Registry("DEL1"));

            // DEL1 is no longer registered, so Project sends BUKEN_NO 0; the restore brings the
            // data back into B, registers it there again and takes the file out of N.
            Assert.Equal("Z010_SAVE_DATA_RESTORE.OK", BukenUtility("SaveDataRestore", $"\"BukenFolderpath\":\"{Folder("B")}\",\"TaishoBukenInf\":{Project("DEL1")}").Status);
            Assert.Equal("m2", Tani("DEL1"));
            Assert.Equal(Folder("B"), Registry("DEL1"));
            Assert.False(File.Exists(Path.Combine(Folder("N"), "F100_DEL1.mdf")));

            // Without FunctionFlg nothing named F100_DEL1.* is left anywhere under the data
            // folders.
            Assert.Equal("Z010_DELETE_BUKEN_DB.OK", BukenUtility("DeleteBukenDB", $"\"TaishoBukenInf\":{Project("DEL1")}").Status);
            Assert.False(Attached("DEL1"));
            Assert.Empty(Directory.GetFiles(Folder(""), "F100_DEL1.*", SearchOption.AllDirectories));
            Assert.Equal("", Registry("DEL1"));
        }

        [Fact]
        public void RepairReattachesAProjectAndTheMastersLeftDetached()
        {
            CreateProject("REP1");
            WriteTani("REP1");
            // an abnormal end: the move detaches the project, then fails
            Assert.Equal("Z010_MOVE_BUKEN_DB.ERR", BukenUtility("MoveBukenDB", $"\"BukenFolderpath\":\"{Folder("NOWHERE")}\",\"TaishoBukenInf\":{Project("REP1")}").Status);
            // Confirms the failed move left REP1 detached.
            Assert.False(Attached("REP1"));
            // Repair reattaches the project with its data, and repeating it on an attached project
            // still reports OK.
            Assert.Equal("Z010_REPAIR_BUKEN.OK", BukenUtility("RepairBuken", $"\"TaishoBukenInf\":{Project("REP1")}").Status);
            Assert.Equal("m2", Tani("REP1"));
            Assert.Equal("Z010_REPAIR_BUKEN.OK", BukenUtility("RepairBuken", $"\"TaishoBukenInf\":{Project("REP1")}").Status);

            // the masters named by the common options, detached, their files in MA and SA
            DropProject("REPMA");
            // The targets are cleared first so that File.Copy, which does not overwrite, cannot
            // meet files from an earlier run.
            DropProject("REPSA");
            // Both the data and the log file of the template in H are copied under the master
            // names into MA and SA.
            foreach (var ext in new[] { ".mdf", ".ldf" })
            {
                File.Copy(Path.Combine(Folder("H"), "F100_新規物件" + ext), Path.Combine(Folder("MA"), "F100_REPMA" + ext));
                File.Copy(Path.Combine(Folder("H"), "F100_新規物件" + ext), Path.Combine(Folder("SA"), "F100_REPSA" + ext));
            }
            try
            {
                ComOption("F100_REPMA", "F100_REPSA");
                // With the common option naming both copies, RepairMaster attaches the two of
                // them.
                Assert.Equal("Z010_REPAIR_BUKEN.OK", BukenUtility("RepairMaster", "\"BukenFolderpath\":null").Status);
                Assert.True(Attached("REPMA") && Attached("REPSA"));
                // When one named master has no files, RepairMaster reports ERR.
                ComOption("F100_REPMA", "F100_REPNONE");
                Assert.Equal("Z010_REPAIR_BUKEN.ERR", BukenUtility("RepairMaster", "\"BukenFolderpath\":null").Status);
            }
            finally
            {
                // Restores the default masters and removes the copies even when an assertion above
                // fails.
                ComOption();
                DropProject("REPMA");
                DropProject("REPSA");
            }
        }

        [Fact]
        public void ProjectsAndDatabaseFilesAreListed()
        {
            CreateProject("LS1");
            // The listing's status header carries this name even though the method is
            // GetBukenKanriInf.
            var kanri = Post("Z010_BukenUtility", "GetBukenKanriInf", $"{{\"InstanceName\":\"{Instance}\",\"UserName\":\"{User}\",\"Password\":\"{Password}\"}}");
            Assert.Equal("Z010_GET_HANYO_NM_INF.OK", kanri.Status);
            Assert.Contains("LS1", kanri.Values("BUKEN_NM"));

            // An empty placeholder .mdf in MA is enough for ReadDBName to list LSMA without its
            // prefix; it is deleted straight after the call, before any assertion can fail.
            File.WriteAllText(Path.Combine(Folder("MA"), "F100_LSMA.mdf"), "");
            var names = Post("Z010_BukenUtility", "ReadDBName", $"\"{Instance}\"");
            File.Delete(Path.Combine(Folder("MA"), "F100_LSMA.mdf"));
            Assert.Equal("Z010_READ_DB_NAME.OK", names.Status);
            Assert.Contains("LSMA", names.Values("Name"));
            Assert.Contains("ＦＮ基本情報", names.Values("Name"));

            // ReadBukenDBName reports each project's name and the folder that holds its files.
            var files = Post("Z010_BukenUtility", "ReadBukenDBName", $"\"{Instance}\"");
            Assert.Contains("LS1", files.Values("Name"));
            Assert.Contains(Folder("B"), files.Values("FolderPath"));

            var mdf = Path.Combine(Folder("B"), "F100_LS1.mdf");
            // The service's reply is compared with the file's last-write time in the default
            // ToString format of the test process.
            Assert.Equal(File.GetLastWriteTime(mdf).ToString(), Post("Z010_BukenUtility", "GetMDFUpdDateTime", $"\"{mdf}\"").Body.Value);
        }

        [Fact]
        public void ManagementInformationIsUpdatedAndTheUpdateDateStamped()
        {
            CreateProject("KANRI1");
            // Resets the common option to the default masters before updating.
            ComOption();
            // TrimEnd drops the closing brace of the project JSON so that the management number,
            // note and colour join the same object; the trailing "}}" closes it again.
            var update = $"\"ShoriKubun\":5,\"UdtMstBukenKanriInf\":{Project("KANRI1").TrimEnd('}')},\"BUKEN_KANRI_NO\":\"K-1\",\"BIKO\":\"備考\",\"BUKEN_COLOR\":3}}";
            Assert.Equal("Z010_GET_BUKEN_KANRI_INF.SUCCESS", Post("Z010_BukenKanri", "UpdateBukenKanriInf", $"{{{Connection(true)},{update}}}").Status);
            // CONCAT_WS skips NULLs, so "" shows that the reference-mode update set none of the
            // three columns.
            Assert.Equal("", Registry("KANRI1", "CONCAT_WS(',', BUKEN_KANRI_NO, BIKO, BUKEN_COLOR)"));
            Assert.Equal("Z010_GET_BUKEN_KANRI_INF.SUCCESS", Post("Z010_BukenKanri", "UpdateBukenKanriInf", $"{{{Connection()},{update}}}").Status);
            Assert.Equal("K-1,備考,3", Registry("KANRI1", "CONCAT_WS(',', BUKEN_KANRI_NO, BIKO, BUKEN_COLOR)"));

            // The update date is set far in the past so that the year check below proves the
            // service stamped it.
            Sql("ＦＮ基本情報", "UPDATE MST_BUKEN_KANRI SET UPDATE_DT = '2000-01-01' WHERE BUKEN_NM = 'KANRI1'");
            Assert.Equal("Z010_BUKEN_UPDATE_DATE.SUCCESS", Post("Z010_BukenKanri", "UpdateBukenUpdateDate",
                $"{{{Connection()},\"BukenName\":\"KANRI1\",\"BUKEN_NO\":{Registry("KANRI1", "BUKEN_NO")}}}").Status);
            Assert.Equal(DateTime.Now.Year.ToString(), Registry("KANRI1", "YEAR(UPDATE_DT)"));
        }

        [Fact]
        public void NewProjectNameIsCheckedAgainstTheRegistryAndTheTyakkoAndRemoveFolders()
        {
            // CHKFREE is dropped so that it is unused anywhere, giving NORMAL.
            DropProject("CHKFREE");
            CreateProject("CHK1");
            // CHK2 and CHK3 sit in the TYAKKO and REMOVE folders, and each folder has its own
            // duplicate status.
            CreateProject("CHK2", Folder("TYAKKO"));
            CreateProject("CHK3", Folder("REMOVE"));
            string Check(string name) => Post("R510_InputBukenFile", "CheckBukenName", $"{{{Connection()},\"BukenName\":\"{name}\"}}").Status;
            Assert.Equal("R510_CHECK_BUKEN_NAME.NORMAL", Check("CHKFREE"));
            Assert.Equal("R510_CHECK_BUKEN_NAME.DUPLICATE", Check("CHK1"));
            Assert.Equal("R510_CHECK_BUKEN_NAME.DUPLICATE_WARNING", Check("CHK2"));
            Assert.Equal("R510_CHECK_BUKEN_NAME.DUPLICATE_REMOVE_BUKEN", Check("CHK3"));
        }
    }
}
