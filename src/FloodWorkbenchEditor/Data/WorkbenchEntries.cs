using System;
using System.IO;

namespace LANNOLOR.FloodWorkbenchEditor.Data
{
    /// <summary>
    /// A file of the workbench, listed by its name without the folder.
    /// </summary>
    public abstract class WorkbenchEntry
    {
        public string FileName { get; set; }

        public virtual string DisplayName
        {
            get { return Path.GetFileName(this.FileName); }
        }

        public override string ToString()
        {
            return this.DisplayName;
        }
    }

    /// <summary>
    /// A result file of the workbench and the period it covers.
    /// </summary>
    public abstract class ResultsEntry : WorkbenchEntry
    {
        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }
    }

    /// <summary>
    /// One item of a floodplain result file. One file may appear once per item.
    /// </summary>
    public abstract class FloodPlainResultsEntry : ResultsEntry
    {
        public int Item { get; set; }

        public override string DisplayName
        {
            get { return base.DisplayName + " (item " + this.Item + ")"; }
        }
    }

    /// <summary>
    /// A river (1D) result file.
    /// </summary>
    public class RiverResultsPfs : ResultsEntry
    {
    }

    /// <summary>
    /// A floodplain result on a cartesian grid.
    /// </summary>
    public class CartesianFloodPlainResultsPfs : FloodPlainResultsEntry
    {
    }

    /// <summary>
    /// A floodplain result on a flexible mesh.
    /// </summary>
    public class FlexibleMeshResultsPfs : FloodPlainResultsEntry
    {
    }

    /// <summary>
    /// A shapefile of the workbench.
    /// </summary>
    public class BuildingsPfs : WorkbenchEntry
    {
    }
}
