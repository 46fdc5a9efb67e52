/*
 * UI tests that drive the discharge editor through its named child controls, as a user would, and
 * check the shared DischargePfs after each step. Each test opens a fresh Workbench, which supplies
 * the temporary data files, the loaded workbench setup and a shown form holding both controls.
 * Setting a combo box index, a check box, a radio button or a picker value fires the control's own
 * handlers, so each assertion checks what those handlers wrote into the setup or into other
 * controls. Buttons are pressed with PerformClick.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LANNOLOR.FloodWorkbenchEditor.Data;
using LANNOLOR.SetupEditorEx.Gui;
using Xunit;

namespace LANNOLOR.Discharge.Tests
{
    /// <summary>
    /// The jobs of the tabular editor and the property panel, done as a user does them.
    /// </summary>
    public class DischargeControlTests
    {
        [Fact]
        public void OpeningListsUsableFilesAndSelectsTheStoredChoices()
        {
            // The setup callback runs before the controls receive the Pfs, so these values are
            // what the editor finds when it opens.
            using (Workbench bench = new Workbench(b =>
            {
                b.Pfs.IsGridBasedResult = true;
                b.Pfs.TwoDFileName = b.FilePath("grid.dfs2");
                b.Pfs.ItemNumber = 2;
                b.Pfs.CRSFileName = b.FilePath("sub/xs.shp");
                b.Pfs.AttributeName = "LABEL";
            }))
            {
                // The workbench names two river result files but only river.res1d exists on disk,
                // so missing.res1d is not listed.
                Assert.Equal(new[] { bench.FilePath("river.res1d") }, bench.Get<ComboBox>("cbRiverResults").Items.Cast<RiverResultsPfs>().Select(r => r.FileName));
                ComboBox shapeFiles = bench.Get<ComboBox>("cbShapeFile");
                // Only the two polyline shapefiles are offered; points.shp, written as a point
                // shapefile, is left out.
                Assert.Equal(new[] { bench.FilePath("xs.shp"), bench.FilePath("sub/xs.shp") }, shapeFiles.Items.Cast<BuildingsPfs>().Select(s => s.FileName));
                // The stored CRSFileName points at sub/xs.shp, the second entry, so opening
                // selects that item rather than the first.
                Assert.Same(shapeFiles.Items[1], shapeFiles.SelectedItem);
                Assert.Equal("LABEL", bench.Get<ComboBox>("cbNameField").SelectedItem);
                Assert.Equal(2, ((CartesianFloodPlainResultsPfs)bench.Get<ComboBox>("cbFloodPlain").SelectedItem).Item);
                // Opening must leave the stored choices as they were: filling the lists does not
                // overwrite the file name or the item number.
                Assert.Equal(bench.FilePath("sub/xs.shp"), bench.Pfs.CRSFileName);
                Assert.Equal(2, bench.Pfs.ItemNumber);
            }
        }

        [Fact]
        public void ModelTypeSwitchesTheFloodplainList()
        {
            using (Workbench bench = new Workbench())
            {
                ComboBox floodPlain = bench.Get<ComboBox>("cbFloodPlain");
                // Grid mode offers both CartesianGrid entries of grid.dfs2 (items 1 and 2), but
                // not the mesh.
                bench.Get<RadioButton>("rbGrid").Checked = true;
                Assert.True(bench.Pfs.IsGridBasedResult);
                Assert.Equal(2, floodPlain.Items.OfType<CartesianFloodPlainResultsPfs>().Count());

                bench.Get<RadioButton>("rbMesh").Checked = true;
                Assert.False(bench.Pfs.IsGridBasedResult);
                // Mesh mode leaves one entry, and that entry's file becomes the setup's 2D file
                // without a separate pick.
                Assert.IsType<FlexibleMeshResultsPfs>(floodPlain.Items.Cast<object>().Single());
                Assert.Equal(bench.FilePath("mesh.dfsu"), bench.Pfs.TwoDFileName);
            }
        }

        [Fact]
        public void IncludingAndPickingResultsSetsTheSetup()
        {
            using (Workbench bench = new Workbench())
            {
                bench.Get<RadioButton>("rbGrid").Checked = true;
                // Checking an include box enables its combo box; unchecking disables it again.
                bench.Get<CheckBox>("checkRiverResults").Checked = true;
                bench.Get<CheckBox>("checkFloodPlain").Checked = true;
                // Index 1 is the second grid entry, item 2 of grid.dfs2, so ItemNumber becomes 2.
                bench.Get<ComboBox>("cbFloodPlain").SelectedIndex = 1;
                Assert.True(bench.Pfs.OneDInclude && bench.Pfs.TwoDInclude);
                Assert.True(bench.Get<ComboBox>("cbRiverResults").Enabled && bench.Get<ComboBox>("cbFloodPlain").Enabled);
                // The river file is set even though no river entry was picked, because river.res1d
                // is the only entry listed.
                Assert.Equal(bench.FilePath("river.res1d"), bench.Pfs.OneDFileName);
                Assert.Equal(bench.FilePath("grid.dfs2"), bench.Pfs.TwoDFileName);
                Assert.Equal(2, bench.Pfs.ItemNumber);

                bench.Get<CheckBox>("checkRiverResults").Checked = false;
                Assert.False(bench.Pfs.OneDInclude);
                Assert.False(bench.Get<ComboBox>("cbRiverResults").Enabled);
            }
        }

        [Fact]
        public void PickingAShapefileOffersItsColumns()
        {
            using (Workbench bench = new Workbench())
            {
                ComboBox nameField = bench.Get<ComboBox>("cbNameField");
                // Picking sub/xs.shp fills the name field with its single column, LABEL, and that
                // first column becomes the attribute name.
                bench.Get<ComboBox>("cbShapeFile").SelectedIndex = 1;
                Assert.Equal(bench.FilePath("sub/xs.shp"), bench.Pfs.CRSFileName);
                Assert.Equal(new[] { "LABEL" }, nameField.Items.Cast<string>());
                Assert.Equal("LABEL", bench.Pfs.AttributeName);

                // Going back to xs.shp replaces the columns with NAME and ID; picking index 1 then
                // stores ID.
                bench.Get<ComboBox>("cbShapeFile").SelectedIndex = 0;
                Assert.Equal(new[] { "NAME", "ID" }, nameField.Items.Cast<string>());
                nameField.SelectedIndex = 1;
                Assert.Equal("ID", bench.Pfs.AttributeName);
            }
        }

        [Fact]
        public void PickersSetThePeriod()
        {
            using (Workbench bench = new Workbench())
            {
                // Times are offsets from Workbench.Day, so 2 and 5 hours mean 02:00 and 05:00 on
                // the day the workbench data uses.
                bench.Get<DateTimePicker>("dtpStart").Value = Workbench.Day.AddHours(2);
                bench.Get<DateTimePicker>("dtpEnd").Value = Workbench.Day.AddHours(5);
                Assert.Equal(Workbench.Day.AddHours(2), bench.Pfs.StartTime);
                Assert.Equal(Workbench.Day.AddHours(5), bench.Pfs.EndTime);
            }
        }

        [Fact]
        public void ApplyTakesTheOverlapOfTheChosenPeriods()
        {
            using (Workbench bench = new Workbench())
            {
                Button apply = bench.Get<Button>("btnApply");
                bench.Get<RadioButton>("rbGrid").Checked = true;
                bench.Get<CheckBox>("checkRiverResults").Checked = true;
                // With only river results included, Apply copies the river period, 01:00 to 10:00.
                apply.PerformClick();
                Assert.Equal(Workbench.Day.AddHours(1), bench.Pfs.StartTime);
                Assert.Equal(Workbench.Day.AddHours(10), bench.Pfs.EndTime);

                bench.Get<CheckBox>("checkFloodPlain").Checked = true;
                // The default floodplain entry, grid item 1, runs 03:00 to 12:00; the overlap with
                // 01:00 to 10:00 is 03:00 to 10:00.
                apply.PerformClick();
                Assert.Equal(Workbench.Day.AddHours(3), bench.Pfs.StartTime);
                Assert.Equal(Workbench.Day.AddHours(10), bench.Pfs.EndTime);

                // Grid item 2 runs on the next day, 00:00 to 06:00, and does not overlap the river
                // period, so after Apply the pickers still show 03:00 to 10:00.
                bench.Get<ComboBox>("cbFloodPlain").SelectedIndex = 1;
                apply.PerformClick();
                Assert.Equal(Workbench.Day.AddHours(3), bench.Get<DateTimePicker>("dtpStart").Value);
                Assert.Equal(Workbench.Day.AddHours(10), bench.Get<DateTimePicker>("dtpEnd").Value);
            }
        }

        [Fact]
        public void GenerateSavesTheSetupAndRunsTheEngine()
        {
            using (Workbench bench = new Workbench(b => b.Pfs.ResultFileName = b.FilePath("out.dfs0")))
            {
                Button generate = bench.Get<Button>("btnGenerate");
                // Nothing is included yet, so the setup fails validation: no out.pfs is written
                // and the button stays enabled.
                generate.PerformClick();
                // The setup file takes the name of ResultFileName with the extension .pfs,
                // out.dfs0 giving out.pfs.
                Assert.False(File.Exists(bench.FilePath("out.pfs")));
                Assert.True(generate.Enabled);

                bench.Get<CheckBox>("checkRiverResults").Checked = true;
                // Apply fills in the river period, 01:00 to 10:00; without it the start and end
                // time would be equal and the setup would be refused.
                bench.Get<Button>("btnApply").PerformClick();
                generate.PerformClick();
                Assert.True(File.Exists(bench.FilePath("out.pfs")));
                // The button is disabled while the engine runs and is enabled again when the run
                // ends.
                Assert.False(generate.Enabled);
                Stopwatch watch = Stopwatch.StartNew();
                // Application.DoEvents lets the form handle queued messages while the test thread
                // waits; the loop gives up after 60 seconds.
                while (!generate.Enabled && watch.Elapsed < TimeSpan.FromSeconds(60))
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }

                Assert.True(generate.Enabled);
            }
        }

        [Fact]
        public void ViewsFollowChangesOfOtherViewsOnly()
        {
            using (Workbench bench = new Workbench())
            {
                // The property grid lives in the panel, not in the editor, so it is found through
                // Panel.Controls rather than through Get.
                LannolorSePropertyGrid grid = (LannolorSePropertyGrid)bench.Panel.Controls.Find("lannolorSePropertyGrid", true)[0];
                Func<string, string> include = group => grid.Item.Single(p => p.Name == group).Children.Single(p => p.Name == "Include").Text;
                // The grid has five top-level groups in this order, each with an Include child
                // whose text is "True" or "False".
                Assert.Equal(new[] { "Model type", "River results", "Floodplain results", "Cross sections", "Output" }, grid.Item.Select(p => p.Name));
                Assert.Equal("False", include("River results"));

                bench.Get<CheckBox>("checkRiverResults").Checked = true;
                // A change made in the editor reaches the property grid at once.
                Assert.Equal("True", include("River results"));

                bench.Pfs.TwoDInclude = true;
                // Run with the editor as sender, the sync does not touch the editor, so its check
                // box stays unchecked although the Pfs now says TwoDInclude.
                bench.Controller.Syncer.RunSynced("DischargePfs.General", bench.Editor, bench.Pfs);
                Assert.False(bench.Get<CheckBox>("checkFloodPlain").Checked);
                // Run with another sender, here the test object, the same key makes the editor and
                // the grid pick up the change.
                bench.Controller.Syncer.RunSynced("DischargePfs.General", this, bench.Pfs);
                Assert.True(bench.Get<CheckBox>("checkFloodPlain").Checked);
                Assert.Equal("True", include("Floodplain results"));
            }
        }
    }
}
