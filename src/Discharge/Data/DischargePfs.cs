using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using LANNOLOR.SetupEditorEx.Data;

namespace LANNOLOR.Discharge.Data
{
    /// <summary>
    /// The setup of one discharge computation: the results it reads, the cross-sections it
    /// computes through, its period and the .dfs0 file it writes.
    /// </summary>
    public class DischargePfs : PfsBase
    {
        /// <summary>
        /// The level of a problem that Validate finds: one the engine can't run with.
        /// </summary>
        public const int ErrorLevel = 2;

        public DischargePfs()
            : base("Discharge")
        {
            this.OneDFileName = string.Empty;
            this.TwoDFileName = string.Empty;
            this.CRSFileName = string.Empty;
            this.AttributeName = string.Empty;
            this.ResultFileName = string.Empty;
        }

        /// <summary>
        /// True for floodplain results on a cartesian grid, false for a flexible mesh.
        /// </summary>
        public bool IsGridBasedResult { get; set; }

        public bool OneDInclude { get; set; }

        public bool TwoDInclude { get; set; }

        public string OneDFileName { get; set; }

        public string TwoDFileName { get; set; }

        /// <summary>
        /// The item of the floodplain result file.
        /// </summary>
        public int ItemNumber { get; set; }

        /// <summary>
        /// The cross-section shapefile.
        /// </summary>
        public string CRSFileName { get; set; }

        /// <summary>
        /// The column of the cross-section shapefile that names each cross-section.
        /// </summary>
        public string AttributeName { get; set; }

        /// <summary>
        /// The start of the period; DateTime.MinValue while unset.
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// The end of the period; DateTime.MinValue while unset.
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// The .dfs0 file the engine writes.
        /// </summary>
        public string ResultFileName { get; set; }

        /// <summary>
        /// Checks that the engine can run the setup. Every problem found is of ErrorLevel.
        /// </summary>
        /// <param name="showMessages">Show the problems found in a message box.</param>
        /// <param name="showLevel">The lowest level of problem that is shown.</param>
        /// <param name="failLevel">The lowest level of problem that makes the setup invalid.</param>
        /// <returns>False when a problem of failLevel or above is found.</returns>
        public bool Validate(bool showMessages, int showLevel, int failLevel)
        {
            List<string> problems = new List<string>();
            if (string.IsNullOrEmpty(this.ResultFileName))
                problems.Add("No output file is given.");
            if (!this.OneDInclude && !this.TwoDInclude)
                problems.Add("Neither river nor floodplain results are included.");
            if (this.OneDInclude && string.IsNullOrEmpty(this.OneDFileName))
                problems.Add("The river results are included but no river result file is chosen.");
            if (this.TwoDInclude && string.IsNullOrEmpty(this.TwoDFileName))
                problems.Add("The floodplain results are included but no floodplain result file is chosen.");
            if (string.IsNullOrEmpty(this.CRSFileName) || string.IsNullOrEmpty(this.AttributeName))
                problems.Add("No cross-section shapefile and name field are chosen.");
            if (this.StartTime >= this.EndTime)
                problems.Add("The start time is not before the end time.");

            if (showMessages && problems.Count > 0 && ErrorLevel >= showLevel)
                MessageBox.Show(string.Join(Environment.NewLine, problems), this.GetTitle(0), MessageBoxButtons.OK, MessageBoxIcon.Error);

            return problems.Count == 0 || ErrorLevel < failLevel;
        }

        protected override void Write(PfsSection section)
        {
            section.Values["IsGridBasedResult"] = this.IsGridBasedResult.ToString();
            section.Values["OneDInclude"] = this.OneDInclude.ToString();
            section.Values["TwoDInclude"] = this.TwoDInclude.ToString();
            section.Values["OneDFileName"] = this.OneDFileName;
            section.Values["TwoDFileName"] = this.TwoDFileName;
            section.Values["ItemNumber"] = this.ItemNumber.ToString(CultureInfo.InvariantCulture);
            section.Values["CRSFileName"] = this.CRSFileName;
            section.Values["AttributeName"] = this.AttributeName;
            section.Values["StartTime"] = FormatTime(this.StartTime);
            section.Values["EndTime"] = FormatTime(this.EndTime);
            section.Values["ResultFileName"] = this.ResultFileName;
        }
    }
}
