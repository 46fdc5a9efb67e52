/*
 * Tests of the rules beneath the editor, without any form. ValidSetup builds the smallest setup
 * that validates, and the Breaks theory data spoils it with one change at a time. Further tests
 * write a setup with Save and read it back with PfsFile, load a workbench file from a temporary
 * folder, and start the engine launcher to record the sequence of statuses it reports.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using LANNOLOR.Discharge.Data;
using LANNOLOR.FloodWorkbenchEditor.Data;
using LANNOLOR.SetupEditorEx.Data;
using LANNOLOR.SetupEditorEx.Gui;
using Xunit;

namespace LANNOLOR.Discharge.Tests
{
    /// <summary>
    /// The rules that the jobs rest on: validation, the setup file, the workbench loader and the
    /// engine launcher.
    /// </summary>
    public class RulesTests
    {
        /// <summary>
        /// A river-only setup with a shapefile, an attribute, a one-hour period and an output file;
        /// every field shown is needed for Validate to pass.
        /// </summary>
        private static DischargePfs ValidSetup()
        {
            return new DischargePfs
            {
                OneDInclude = true,
                OneDFileName = "river.res1d",
                CRSFileName = "xs.shp",
                AttributeName = "NAME",
                StartTime = Workbench.Day,
                EndTime = Workbench.Day.AddHours(1),
                ResultFileName = "out.dfs0",
            };
        }

        /// <summary>
        /// Each entry spoils one field of ValidSetup. Turning on TwoDInclude breaks it because no
        /// 2D file is set, and an end time equal to the start time is refused.
        /// </summary>
        public static IEnumerable<object[]> Breaks()
        {
            yield return new object[] { (Action<DischargePfs>)(p => p.ResultFileName = string.Empty) };
            yield return new object[] { (Action<DischargePfs>)(p => p.OneDInclude = false) };
            yield return new object[] { (Action<DischargePfs>)(p => p.OneDFileName = string.Empty) };
            yield return new object[] { (Action<DischargePfs>)(p => p.TwoDInclude = true) };
            yield return new object[] { (Action<DischargePfs>)(p => p.CRSFileName = string.Empty) };
            yield return new object[] { (Action<DischargePfs>)(p => p.AttributeName = string.Empty) };
            yield return new object[] { (Action<DischargePfs>)(p => p.EndTime = p.StartTime) };
        }

        [Theory]
        [MemberData(nameof(Breaks))]
        public void ValidateRefusesASetupTheEngineCantRun(Action<DischargePfs> breakSetup)
        {
            DischargePfs pfs = ValidSetup();
            Assert.True(pfs.Validate(false, 2, 2));
            breakSetup(pfs);
            Assert.False(pfs.Validate(false, 2, 2));
            // With the third argument one above DischargePfs.ErrorLevel, the same broken setup is
            // accepted.
            Assert.True(pfs.Validate(false, 2, DischargePfs.ErrorLevel + 1));
        }

        [Fact]
        public void SaveWritesEveryFieldAndRemembersTheFile()
        {
            string fileName = Path.GetTempFileName();
            DischargePfs pfs = ValidSetup();
            pfs.IsGridBasedResult = true;
            pfs.TwoDFileName = "grid.dfs2";
            pfs.ItemNumber = 3;
            pfs.Save(fileName);
            // The file is read before it is deleted; the assertions below use only the parsed
            // section.
            PfsSection section = Assert.Single(PfsFile.Read(fileName));
            File.Delete(fileName);

            // Save also records the path it wrote to in FileName.
            Assert.Equal(fileName, pfs.FileName);
            Assert.Equal("DischargePfs", section.Name);
            // Booleans are written as "True" and "False" and integers as plain digits; times are
            // checked by parsing them back with PfsBase.ParseTime.
            Assert.Equal("True", section["IsGridBasedResult"]);
            Assert.Equal("True", section["OneDInclude"]);
            Assert.Equal("False", section["TwoDInclude"]);
            Assert.Equal("river.res1d", section["OneDFileName"]);
            Assert.Equal("grid.dfs2", section["TwoDFileName"]);
            Assert.Equal("3", section["ItemNumber"]);
            Assert.Equal("xs.shp", section["CRSFileName"]);
            Assert.Equal("NAME", section["AttributeName"]);
            Assert.Equal(pfs.StartTime, PfsBase.ParseTime(section["StartTime"]));
            Assert.Equal(pfs.EndTime, PfsBase.ParseTime(section["EndTime"]));
            Assert.Equal("out.dfs0", section["ResultFileName"]);
        }

        [Fact]
        public void LoaderResolvesRelativeFileNamesAgainstTheSetupFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string absolute = Path.Combine(Path.GetTempPath(), "elsewhere.shp");
            Directory.CreateDirectory(folder);
            // The file has a comment line, a blank line and one absolute path, so the test also
            // shows that the loader skips comments and blanks and keeps absolute names as they
            // are.
            File.WriteAllLines(Path.Combine(folder, "workbench.txt"), new[]
            {
                "// a comment", "[Buildings]", "FileName = sub/xs.shp", "", "[Buildings]", "FileName = " + absolute,
                "[FlexibleMesh]", "FileName = mesh.dfsu", "Item = 4", "StartTime = 2020-01-01 00:00:00", "EndTime = 2020-01-01 06:00:00",
            });
            WorkbenchRoot root = WorkbenchRoot.Load(Path.Combine(folder, "workbench.txt"));
            // The folder can go right after Load, because the assertions only read values already
            // loaded.
            Directory.Delete(folder, true);

            Assert.Equal(new[] { Path.Combine(folder, "sub/xs.shp"), absolute }, root.Buildings.ConvertAll(b => b.FileName));
            FlexibleMeshResultsPfs mesh = Assert.Single(root.FlexibleMeshList);
            Assert.Equal(Path.Combine(folder, "mesh.dfsu"), mesh.FileName);
            Assert.Equal(4, mesh.Item);
            // "2020-01-01 06:00:00" parses to Day plus six hours.
            Assert.Equal(Workbench.Day.AddHours(6), mesh.EndTime);
            // The display name is the bare file name followed by the item number.
            Assert.Equal("mesh.dfsu (item 4)", mesh.DisplayName);
        }

        [Fact]
        public void LauncherReportsRunningOnlyForAnEngineThatStarts()
        {
            string setupFile = Path.GetTempFileName();
            // The same empty setup file is passed to both runs; an engine that starts reports
            // Running between Starting and Stopped.
            Assert.Equal(new[] { "Starting", "Running", "Stopped" }, Launch(setupFile, "LANNOLOR.Discharge.Engine.exe"));
            // When the executable cannot be found, the launcher goes straight from Starting to
            // Stopped.
            Assert.Equal(new[] { "Starting", "Stopped" }, Launch(setupFile, "missing.exe"));
            File.Delete(setupFile);
        }

        /// <summary>
        /// Starts a launcher and collects every status name it reports until Stopped arrives.
        /// </summary>
        private static List<string> Launch(string setupFile, string engineName)
        {
            List<string> statuses = new List<string>();
            using (ManualResetEvent stopped = new ManualResetEvent(false))
            {
                LannolorEngineSimpleLauncher launcher = new LannolorEngineSimpleLauncher(setupFile, engineName);
                launcher.EngineStatusCB += type =>
                {
                    statuses.Add(type.ToString());
                    // Stopped sets the event so that the waiting thread below can return the list.
                    if (type == LannolorEngineSimpleLauncher.EngineStatusType.Stopped)
                        stopped.Set();
                };
                launcher.Start();
                // The wait fails the test if no Stopped status arrives within 60 seconds.
                Assert.True(stopped.WaitOne(TimeSpan.FromSeconds(60)));
            }

            return statuses;
        }
    }
}
