/*
 * Test fixture that builds a throwaway workbench folder and opens the editor controls on it. The
 * constructor writes empty result files, three small shapefiles and a workbench.txt that lists
 * them, including one result file that is never written. It then loads a Controller from that
 * file, runs an optional callback to preset the Pfs, and hands the same Controller and Pfs to both
 * controls in a shown form. Dispose closes the form and removes the folder.
 */
using System;
using System.IO;
using System.Windows.Forms;
using LANNOLOR.Discharge.Data;
using LANNOLOR.Discharge.GUI;
using LANNOLOR.FloodWorkbenchEditor.Data;
using LANNOLOR.FloodWorkbenchEditor.Gui;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.IO.Esri.Shapefiles.Writers;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace LANNOLOR.Discharge.Tests
{
    /// <summary>
    /// A workbench in a temporary folder, opened as the program opens it: a Controller on the
    /// loaded workbench setup, and both controls on one DischargePfs in a shown form.
    /// </summary>
    internal sealed class Workbench : IDisposable
    {
        /// <summary>
        /// Midnight of 2020-01-01, the day the times in workbench.txt refer to; tests build times
        /// as offsets from it.
        /// </summary>
        public static readonly DateTime Day = new DateTime(2020, 1, 1);

        /// <summary>
        /// A new random folder for each Workbench, so tests do not share files.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        public readonly DischargePfs Pfs = new DischargePfs();
        public readonly Controller Controller;
        public readonly DischargeControl Editor = new DischargeControl();
        public readonly DischargePropertyControl Panel = new DischargePropertyControl();
        private readonly Form form = new Form();

        public Workbench(Action<Workbench> setup = null)
        {
            Directory.CreateDirectory(Path.Combine(this.Folder, "sub"));
            foreach (string name in new[] { "river.res1d", "grid.dfs2", "mesh.dfsu" })
                File.WriteAllText(this.FilePath(name), string.Empty);
            WriteShapefile("xs.shp", ShapeType.PolyLine, "NAME", "ID");
            WriteShapefile("sub/xs.shp", ShapeType.PolyLine, "LABEL");
            WriteShapefile("points.shp", ShapeType.Point, "P");
            File.WriteAllLines(this.FilePath("workbench.txt"), new[]
            {
                "[RiverResults]", "FileName = river.res1d", "StartTime = 2020-01-01 01:00:00", "EndTime = 2020-01-01 10:00:00",
                "[RiverResults]", "FileName = missing.res1d", "StartTime = 2020-01-01 01:00:00", "EndTime = 2020-01-01 10:00:00",
                "[CartesianGrid]", "FileName = grid.dfs2", "Item = 1", "StartTime = 2020-01-01 03:00:00", "EndTime = 2020-01-01 12:00:00",
                "[CartesianGrid]", "FileName = grid.dfs2", "Item = 2", "StartTime = 2020-01-02 00:00:00", "EndTime = 2020-01-02 06:00:00",
                "[FlexibleMesh]", "FileName = mesh.dfsu", "Item = 1", "StartTime = 2020-01-01 00:00:00", "EndTime = 2020-01-02 00:00:00",
                "[Buildings]", "FileName = xs.shp", "[Buildings]", "FileName = sub/xs.shp", "[Buildings]", "FileName = points.shp",
            });

            this.Controller = new Controller(WorkbenchRoot.Load(this.FilePath("workbench.txt")));
            // The callback runs after the workbench is loaded but before the controls get the Pfs,
            // so it can preset stored choices.
            if (setup != null)
                setup(this);
            this.form.Controls.Add(this.Panel);
            this.form.Controls.Add(this.Editor);
            // Each control gets the Controller before the shared Pfs; the tests check lists built
            // from the workbench as soon as the Pfs is set.
            this.Editor.Controller = this.Controller;
            this.Panel.Controller = this.Controller;
            this.Editor.Pfs = this.Pfs;
            this.Panel.Pfs = this.Pfs;
            // Showing the form creates the window handles of the controls.
            this.form.Show();
        }

        /// <summary>
        /// The full path of a file of the workbench folder.
        /// </summary>
        public string FilePath(string name)
        {
            // GetFullPath turns names such as "sub/xs.shp" into a full, normalized path, so it can
            // be compared with the paths stored by the code.
            return Path.GetFullPath(Path.Combine(this.Folder, name));
        }

        /// <summary>
        /// A control of the editor, found by name.
        /// </summary>
        public T Get<T>(string name) where T : Control
        {
            // Searches all nested children and takes the first match; a name that matches no
            // control throws IndexOutOfRangeException.
            return (T)this.Editor.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Writes a shapefile with one record of the given shape type and one 10-character text
        /// column for each name.
        /// </summary>
        private void WriteShapefile(string name, ShapeType type, params string[] columns)
        {
            ShapefileWriterOptions options = new ShapefileWriterOptions(type);
            foreach (string column in columns)
                options.AddCharacterField(column, 10);
            using (ShapefileWriter writer = Shapefile.OpenWrite(this.FilePath(name), options))
            {
                // A point file gets a single point at the origin; the others get one line from
                // (0,0) to (1,1).
                writer.Geometry = type == ShapeType.Point
                    ? (Geometry)new Point(0, 0)
                    : new LineString(new[] { new Coordinate(0, 0), new Coordinate(1, 1) });
                writer.Write();
            }
        }

        public void Dispose()
        {
            // The form is disposed before the folder is deleted.
            this.form.Dispose();
            Directory.Delete(this.Folder, true);
        }
    }
}
