/*
 * Edits a DischargePfs settings object from a tab that picks river results, flood-plain grid or
 * mesh results, a polyline shapefile and one of its columns, a time window and an output file,
 * then saves the settings and starts an external engine. SetDataCore copies Pfs values into the
 * controls and refills the three result lists from Controller.Root. Each control event writes back
 * to Pfs and calls SyncDataChanges, which runs the "DischargePfs.General" sync point with this
 * control as sender. The shapefile refresh fills m_shapeFeatures, which the shapefile selection
 * handler then reads to list name columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LANNOLOR.Discharge.Data;
using LANNOLOR.FloodWorkbenchEditor.Data;
using LANNOLOR.FloodWorkbenchEditor.Gui;
using LANNOLOR.SetupEditorEx.Data;
using LANNOLOR.SetupEditorEx.Gui;

using ThinkGeo.MapSuite.Core;

namespace LANNOLOR.Discharge.GUI
{
    public partial class DischargeControl : TabularControlBase
    {
        /// <summary>
        /// Day-first, 24-hour pattern with seconds, shared by both pickers.
        /// </summary>
        public const string TimeFormat = "dd/MM/yyyy HH:mm:ss";

        public DischargeControl()
        {
            InitializeComponent();

            // Set after InitializeComponent because the pickers are created there; the pattern
            // shows only because their Format is Custom.
            this.dtpStart.CustomFormat = TimeFormat;
            this.dtpEnd.CustomFormat = TimeFormat;
        }

        /// <summary>
        /// Kept out of designer serialization and the property grid. The getter uses an as-cast, so
        /// it yields null when the stored object is not a DischargePfs, and most handlers below
        /// dereference it without a check.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(false), Browsable(false)]
        public DischargePfs Pfs
        {
            get
            {
                return this.GetPfs() as DischargePfs;
            }
            set
            {
                this.SetPfs(value);
            }
        }

        protected override void InitSyncRules(SyncPump syncer)
        {
            // The key must match the one passed to RunSynced in SyncDataChanges, or this control
            // never hears changes made elsewhere.
            syncer.SyncPoints["DischargePfs.General"].Synced += new SyncedDelegate(this.OnSynced);
        }

        private void OnSynced(object sender, SyncContext context)
        {
            // Skipping its own change matters: SetData sets controls, their events write to Pfs
            // and sync again, so reacting to itself would loop.
            if (sender == this)
                return;

            this.SetData();
        }

        /// <summary>
        /// Setting Checked and Value here raises the same change events a user would, so the
        /// handlers run during loading. They write values back into Pfs and sync. They can also
        /// replace a saved file name that is no longer offered.
        /// </summary>
        protected override void SetDataCore()
        {
            base.SetDataCore();

            this.rbGrid.Checked = this.Pfs.IsGridBasedResult;
            this.rbMesh.Checked = !this.Pfs.IsGridBasedResult;
            this.checkRiverResults.Checked = this.Pfs.OneDInclude;
            this.checkFloodPlain.Checked = this.Pfs.TwoDInclude;
            // Mirrors the checkbox handlers, which keep each combo enabled only while its source
            // is included.
            this.cbRiverResults.Enabled = this.Pfs.OneDInclude;
            this.cbFloodPlain.Enabled = this.Pfs.TwoDInclude;
            // Each refresh keeps the saved file if it is still listed, otherwise falls back to the
            // first listed entry or to an empty name, and writes that choice into Pfs.
            this.UpdateOneDFileOptions();
            this.UpdateTwoDFileOptions();
            this.UpdateShapeFileOptions();

            // MinValue marks an unset time. The picker rejects values below MinDate, so MinDate is
            // shown instead; if the picker value changes, its handler then stores MinDate in Pfs.
            this.dtpStart.Value = (this.Pfs.StartTime == DateTime.MinValue) ? this.dtpStart.MinDate : this.Pfs.StartTime;
            this.dtpEnd.Value = (this.Pfs.EndTime == DateTime.MinValue) ? this.dtpEnd.MinDate : this.Pfs.EndTime;
            this.tbFile.Text = this.Pfs.ResultFileName;
            // Puts the caret after the last character of the path.
            this.tbFile.Select(this.tbFile.Text.Length, 0);
        }

        /// <summary>
        /// Offers only buildings entries whose file exists and opens as a polyline shapefile, and
        /// caches each one's column names under its file name. Two entries with the same file name
        /// both appear in the list but share one cache entry.
        /// </summary>
        private void UpdateShapeFileOptions()
        {
            List<BuildingsPfs> list = new List<BuildingsPfs>();
            // Cleared before refilling so that the cache holds exactly the files offered in
            // cbShapeFile; the selection handler indexes it by the chosen file name.
            m_shapeFeatures.Clear();

            List<string> tmpFeatures;
            foreach (BuildingsPfs bldPfs in Controller.Root.Buildings)
            {
                if (IsShapeFilePolyline(bldPfs.FileName, out tmpFeatures))
                {
                    list.Add(bldPfs);
                    m_shapeFeatures[bldPfs.FileName] = tmpFeatures;
                }
            }

            // Read before rebinding, because binding a non-empty list can raise
            // SelectedIndexChanged, whose handler overwrites Pfs.CRSFileName with the first item.
            string fileName = Pfs.CRSFileName;

            this.cbShapeFile.DataSource = null;
            this.cbShapeFile.DataSource = list;

            BuildingsPfs selectedBuildingsPfs = list.Find(g => g.FileName == fileName);
            if (selectedBuildingsPfs != null && !string.IsNullOrEmpty(selectedBuildingsPfs.FileName))
            {
                this.cbShapeFile.SelectedItem = selectedBuildingsPfs;
            }
            else if (list.Count > 0)
            {
                // Written directly because setting SelectedIndex to 0 raises no event when the
                // index is already 0.
                this.cbShapeFile.SelectedIndex = 0;
                Pfs.CRSFileName = list[0].FileName;
            }
            else
            {
                Pfs.CRSFileName = string.Empty;
            }
        }

        private void UpdateOneDFileOptions()
        {
            // Entries whose file is missing on disk are hidden, so a saved file that has since
            // been deleted falls back to the first remaining entry.
            List<RiverResultsPfs> results = Controller.Root.RiverResultsList.FindAll(rr => (!string.IsNullOrEmpty(rr.FileName) && File.Exists(rr.FileName)));
            // Captured before binding for the same reason as in the shapefile refresh: the
            // selection handler fires on binding and overwrites OneDFileName.
            string fileName = this.Pfs.OneDFileName;

            this.cbRiverResults.DataSource = null;
            this.cbRiverResults.DataSource = results;
            this.cbRiverResults.DisplayMember = "DisplayName";

            RiverResultsPfs selectedPfs = results.Find(g => g.FileName == fileName);
            if (selectedPfs != null && !string.IsNullOrEmpty(selectedPfs.FileName))
            {
                this.cbRiverResults.SelectedItem = selectedPfs;
            }
            else if (results.Count > 0)
            {
                this.cbRiverResults.SelectedIndex = 0;
                Pfs.OneDFileName = results[0].FileName;
            }
            else
            {
                Pfs.OneDFileName = string.Empty;
            }
        }

        /// <summary>
        /// Returns true only for Polyline, PolylineM and PolylineZ files. Features is never null
        /// and holds the column names even when the type is not a polyline. RequireIndex set to
        /// false lets the layer open without a spatial index.
        /// </summary>
        private bool IsShapeFilePolyline(string fileName, out List<string> features)
        {
            features = new List<string>();
            ShapeFileFeatureLayer shapeFileLayer = null;

            try
            {
                // A blank or missing path yields false with an empty column list, before any layer
                // is created.
                if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                    return false;
                
                shapeFileLayer = new ShapeFileFeatureLayer(fileName);
                shapeFileLayer.RequireIndex = false;
                shapeFileLayer.Open();

                var columns = shapeFileLayer.FeatureSource.GetColumns();
                var shapefileType = shapeFileLayer.GetShapeFileType();

                foreach (var column in columns)
                {
                    features.Add(column.ColumnName);
                }

                // Closed on the success path before returning; the catch handles the failure
                // paths.
                shapeFileLayer.Close();

                return (shapefileType == ShapeFileType.Polyline || shapefileType == ShapeFileType.PolylineM || shapefileType == ShapeFileType.PolylineZ);
            }
            catch (Exception)
            {
                // Any error while opening or reading counts as not usable. A layer that opened is
                // closed, so its files are not left open. The features list may be partly filled,
                // but callers ignore it when false is returned.
                if (shapeFileLayer != null && shapeFileLayer.IsOpen)
                    shapeFileLayer.Close();
                return false;
            }
        }

        /// <summary>
        /// Shared by both radio buttons, so one switch between grid and mesh can run it for each
        /// button. The 2D refresh reads the current Checked states and changes nothing when neither
        /// is checked.
        /// </summary>
        private void radioButton_CheckChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;
            if (radioButton == null) return;
            this.UpdateTwoDFileOptions();

            SyncDataChanges();
        }

        private void SyncDataChanges()
        {        
            // Passing this as sender lets OnSynced skip the echo while other listeners still
            // receive the updated Pfs.
            Controller.Syncer.RunSynced("DischargePfs.General", this, Pfs);            
        }

        /// <summary>
        /// The grid branch lists Cartesian results and the mesh branch lists flexible-mesh results,
        /// both filtered to existing files. A saved choice is kept only if file name and item
        /// number both match, since one file can be listed once per item.
        /// </summary>
        private void UpdateTwoDFileOptions()
        {
            if (this.rbGrid.Checked)
            {
                this.Pfs.IsGridBasedResult = true;
                List<CartesianFloodPlainResultsPfs> list = Controller.Root.CartesianGridList.FindAll(cg => (!string.IsNullOrEmpty(cg.FileName) && File.Exists(cg.FileName)));
                var fileName = this.Pfs.TwoDFileName;
                // Both values are captured before rebinding, because binding fires
                // cbFloodPlain_SelectedIndexChanged, which overwrites them.
                var item = this.Pfs.ItemNumber;

                this.cbFloodPlain.DataSource = null;
                this.cbFloodPlain.DataSource = list;
                this.cbFloodPlain.DisplayMember = "DisplayName";

                CartesianFloodPlainResultsPfs selectedPfs = list.Find(g => g.FileName == fileName && g.Item == item);
                if (selectedPfs != null && !string.IsNullOrEmpty(selectedPfs.FileName))
                {
                    this.cbFloodPlain.SelectedItem = selectedPfs;
                }
                else if (list.Count > 0)
                {
                    this.cbFloodPlain.SelectedIndex = 0;
                    Pfs.TwoDFileName = list[0].FileName;
                    Pfs.ItemNumber = list[0].Item;
                }
                else
                {
                    Pfs.TwoDFileName = string.Empty;
                    // No file means no item; 0 pairs with the empty name.
                    Pfs.ItemNumber = 0;                    
                }
            }
            else if (this.rbMesh.Checked)
            {
                Pfs.IsGridBasedResult = false;
                List<FlexibleMeshResultsPfs> list = Controller.Root.FlexibleMeshList.FindAll(fm => (!string.IsNullOrEmpty(fm.FileName) && File.Exists(fm.FileName)));
                var fileName = this.Pfs.TwoDFileName;
                var item = this.Pfs.ItemNumber;

                this.cbFloodPlain.DataSource = null;
                this.cbFloodPlain.DataSource = list;
                this.cbFloodPlain.DisplayMember = "DisplayName";

                FlexibleMeshResultsPfs selectedPfs = list.Find(g => g.FileName == fileName && g.Item == item);
                if (selectedPfs != null && !string.IsNullOrEmpty(selectedPfs.FileName))
                {
                    this.cbFloodPlain.SelectedItem = selectedPfs;
                }
                else if (list.Count > 0)
                {
                    this.cbFloodPlain.SelectedIndex = 0;
                    Pfs.TwoDFileName = list[0].FileName;
                    Pfs.ItemNumber = list[0].Item;
                }
                else
                {
                    Pfs.TwoDFileName = string.Empty;
                    Pfs.ItemNumber = 0;
                }
            }
        }

        /// <summary>
        /// Fits the time window to the selected sources that are included. With one source, its
        /// span is used. With both, the overlap is used: the later start and the earlier end. For
        /// example, river 00:00–12:00 and flood plain 06:00–18:00 give 06:00–12:00. With no source,
        /// or no overlap, the pickers are left as they are.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            DateTime? riverStartTime = null;
            DateTime? riverEndTime = null;
            if (Pfs.OneDInclude)
            {
                // get onedfile start time and end time
                RiverResultsPfs selectedResultsPfs = (RiverResultsPfs)this.cbRiverResults.SelectedItem;
                if (selectedResultsPfs != null)
                {
                    riverStartTime = selectedResultsPfs.StartTime;
                    riverEndTime = selectedResultsPfs.EndTime;
                }
            }

            DateTime? floodPlainStartTime = null;
            DateTime? floodPlainEndTime = null;
            if (Pfs.TwoDInclude)
            {
                if (this.rbGrid.Checked)
                {
                    CartesianFloodPlainResultsPfs selectedPfs = (CartesianFloodPlainResultsPfs)this.cbFloodPlain.SelectedItem;
                    if (selectedPfs != null)
                    {
                        floodPlainStartTime = selectedPfs.StartTime;
                        floodPlainEndTime = selectedPfs.EndTime;
                    }
                }
                else
                {
                    FlexibleMeshResultsPfs selectedPfs = (FlexibleMeshResultsPfs)this.cbFloodPlain.SelectedItem;
                    if (selectedPfs != null)
                    {
                        floodPlainStartTime = selectedPfs.StartTime;
                        floodPlainEndTime = selectedPfs.EndTime;
                    }
                }
            }

            // The picker ValueChanged handlers already store each new value in Pfs and sync; the
            // explicit call syncs once more after both values are set.
            if (riverStartTime == null  && floodPlainStartTime != null)
            {
                dtpStart.Value = floodPlainStartTime.Value;
                dtpEnd.Value = floodPlainEndTime.Value;
                SyncDataChanges();
            }
            else if (riverStartTime != null && floodPlainStartTime == null)
            {
                dtpStart.Value = riverStartTime.Value;
                dtpEnd.Value = riverEndTime.Value;
                SyncDataChanges();
            }
            else if (riverStartTime != null && floodPlainStartTime != null)
            {
                var start = riverStartTime.Value > floodPlainStartTime.Value ? riverStartTime.Value : floodPlainStartTime.Value;
                var end = riverEndTime.Value < floodPlainEndTime.Value ? riverEndTime.Value : floodPlainEndTime.Value;

                // Spans that only touch or do not overlap give start >= end, and nothing is
                // applied.
                if (start < end)
                {
                    dtpStart.Value = start;
                    dtpEnd.Value = end;
                    SyncDataChanges();
                }
            }
        }

        /// <summary>
        /// Validate gates everything: on failure nothing is saved or launched. The settings file
        /// takes the result path with its extension replaced, so out\q.dfs0 gives out\q.pfs.
        /// </summary>
        private void btnGenerate_Click(object sender, EventArgs e)
        {
            // check pfs first
            bool result = this.Pfs.Validate(false, DischargePfs.ErrorLevel, DischargePfs.ErrorLevel);
            if (result)
            {
                // save
                var fileName = Path.ChangeExtension(Pfs.ResultFileName, ".pfs");
                Pfs.Save(fileName);

                // Launches only if the save actually left a file on disk.
                result = File.Exists(fileName);
                if (result)
                {
                    this.LaunchEngineWithCommandLine(fileName);
                    // Stays disabled until the engine reports Stopped through
                    // launcher_EngineStatusCB.
                    this.btnGenerate.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Matches EnableButton's signature so the call can be marshalled with Invoke.
        /// </summary>
        private delegate void EnableGenerationButton(bool enable);

        private void LaunchEngineWithCommandLine(string fileName)
        {
            var engineName = "LANNOLOR.Discharge.Engine.exe";
            var launcher = new LannolorEngineSimpleLauncher(fileName, engineName);
            // The callback is attached before Controller.Launch, so a Stopped status is not
            // missed.
            launcher.EngineStatusCB += new LannolorEngineSimpleLauncher.EngineStatusCBDelegate(launcher_EngineStatusCB);
            Controller.Launch(launcher);
        }

        /// <summary>
        /// Only Stopped is handled; every other status is ignored. The callback may arrive on a
        /// non-UI thread, so it goes through EnableButton.
        /// </summary>
        void launcher_EngineStatusCB(LannolorEngineSimpleLauncher.EngineStatusType type)
        {
            switch (type)
            {
                case LannolorEngineSimpleLauncher.EngineStatusType.Stopped:
                    this.EnableButton(true);
                    break;
            }
        }

        private void EnableButton(bool enable)
        {
            if (this.btnGenerate.InvokeRequired)
            {
                EnableGenerationButton d = new EnableGenerationButton(this.EnableButton);
                // Invoke blocks until the UI thread runs EnableButton again, where InvokeRequired
                // is false and the button is set directly.
                this.Invoke(d, new object[] { enable });
            }
            else
            {
                this.btnGenerate.Enabled = enable;
            }
        }

        /// <summary>
        /// The dialog starts from Pfs.FileName when that is set. The chosen path goes into
        /// ResultFileName, which Generate later uses to name the saved settings. Cancelling leaves
        /// Pfs and the text box unchanged.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            SaveFileDialog oDialog = new SaveFileDialog();
            oDialog.Filter = "Output Discharge File(*.dfs0)|*.dfs0";
            if (! string.IsNullOrEmpty(this.Pfs.FileName))
                oDialog.FileName = this.Pfs.FileName;
            if (oDialog.ShowDialog(this) == DialogResult.OK)
            {
                Pfs.ResultFileName = oDialog.FileName;
                this.tbFile.Text = oDialog.FileName;
                this.tbFile.Select(this.tbFile.Text.Length, 0);

                SyncDataChanges();
            }
        }

        /// <summary>
        /// Both checkbox handlers keep the include flag and the combo's Enabled state equal, as
        /// SetDataCore does.
        /// </summary>
        private void checkRiverResults_CheckedChanged(object sender, EventArgs e)
        {
            Pfs.OneDInclude = this.checkRiverResults.Checked;
            this.cbRiverResults.Enabled = this.checkRiverResults.Checked;
            SyncDataChanges();
        }

        private void checkFloodPlain_CheckedChanged(object sender, EventArgs e)
        {
            Pfs.TwoDInclude = this.checkFloodPlain.Checked;
            this.cbFloodPlain.Enabled = this.checkFloodPlain.Checked;
            SyncDataChanges();
        }

        private void cbRiverResults_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Null when the list is empty, and then nothing is written or synced.
            RiverResultsPfs selectedPfs = (RiverResultsPfs)this.cbRiverResults.SelectedItem;
            if (selectedPfs != null)
            {
                Pfs.OneDFileName = selectedPfs.FileName;
                SyncDataChanges();
            }
        }



        /// <summary>
        /// The combo holds either a grid list or a mesh list, so the cast follows rbGrid. File name
        /// and item are stored together so the pair matches how the 2D refresh finds the saved
        /// entry.
        /// </summary>
        private void cbFloodPlain_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbFloodPlain.SelectedItem != null)
            {
                if (this.rbGrid.Checked)
                {
                    CartesianFloodPlainResultsPfs selectedPfs = (CartesianFloodPlainResultsPfs)this.cbFloodPlain.SelectedItem;
                    if (selectedPfs != null)
                    {
                        Pfs.TwoDFileName = selectedPfs.FileName;
                        Pfs.ItemNumber = selectedPfs.Item;
                    }
                }
                else
                {
                    FlexibleMeshResultsPfs selectedPfs = (FlexibleMeshResultsPfs)this.cbFloodPlain.SelectedItem;
                    if (selectedPfs != null)
                    {
                        Pfs.TwoDFileName = selectedPfs.FileName;
                        Pfs.ItemNumber = selectedPfs.Item;
                    }
                }

                SyncDataChanges();
            }
        }

        private void cbShapeFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Null while the combo is being rebound or is empty.
            BuildingsPfs selectedItem = this.cbShapeFile.SelectedItem as BuildingsPfs;
            if (selectedItem == null)
                return;

            Pfs.CRSFileName = selectedItem.FileName;

            // Relies on the shapefile refresh having cached this file's columns; every item it
            // lists gets an entry.
            var features = m_shapeFeatures[selectedItem.FileName];
            // Captured before binding cbNameField, whose selection handler would otherwise replace
            // AttributeName with the first column.
            var selectedFeature = Pfs.AttributeName;

            this.cbNameField.DataSource = null;
            this.cbNameField.DataSource = features;
            // Keeps the saved column if this file has it; otherwise the first column is used, or
            // an empty name when the file has no columns.
            if (features.Contains(selectedFeature))
            {
                this.cbNameField.SelectedItem = selectedFeature;
            }
            else if (features.Count > 0)
            {
                this.cbNameField.SelectedIndex = 0;
                Pfs.AttributeName = features[0];
            }
            else
            {
                Pfs.AttributeName = string.Empty;
            }

            SyncDataChanges();
        }

        private void cbNameField_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedItem = this.cbNameField.SelectedItem;
            if (selectedItem == null)
                return;

            string selectedName = selectedItem.ToString();
            // The comparison avoids a second sync when the value did not change, such as when the
            // shapefile handler has just stored this same name.
            if (Pfs != null && Pfs.AttributeName != selectedName)
            {
                Pfs.AttributeName = selectedName;
                SyncDataChanges();
            }
        }

        private void dtpStart_ValueChanged(object sender, EventArgs e)
        {
            // Fires for programmatic changes too, from SetDataCore and btnApply, so those also
            // write Pfs and sync.
            Pfs.StartTime = this.dtpStart.Value;
            SyncDataChanges();
        }

        private void dtpEnd_ValueChanged(object sender, EventArgs e)
        {
            Pfs.EndTime = this.dtpEnd.Value;
            SyncDataChanges();
        }

        #region Component Designer generated code 

        /// <summary>
        /// This maps a shapefile's file name to its column names. It is refilled on every
        /// shapefile options refresh.
        /// </summary>
        private Dictionary<string, List<string>> m_shapeFeatures = new Dictionary<string, List<string>>();
        
        /// <summary>
        /// Disposes the designer container, when present, before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DischargeControl));
            this.gbModelType = new System.Windows.Forms.GroupBox();
            this.rbMesh = new System.Windows.Forms.RadioButton();
            this.rbGrid = new System.Windows.Forms.RadioButton();
            this.gbOneDResultss = new System.Windows.Forms.GroupBox();
            this.cbRiverResults = new System.Windows.Forms.ComboBox();
            this.checkRiverResults = new System.Windows.Forms.CheckBox();
            this.gbTwoDResults = new System.Windows.Forms.GroupBox();
            this.cbFloodPlain = new System.Windows.Forms.ComboBox();
            this.checkFloodPlain = new System.Windows.Forms.CheckBox();
            this.gbCrossSections = new System.Windows.Forms.GroupBox();
            this.cbNameField = new System.Windows.Forms.ComboBox();
            this.lblNameField = new System.Windows.Forms.Label();
            this.cbShapeFile = new System.Windows.Forms.ComboBox();
            this.lblShapeFile = new System.Windows.Forms.Label();
            this.gbOutput = new System.Windows.Forms.GroupBox();
            this.btnGenerate = new System.Windows.Forms.Button();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.tbFile = new System.Windows.Forms.TextBox();
            this.lblFile = new System.Windows.Forms.Label();
            this.btnApply = new System.Windows.Forms.Button();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.lblEnd = new System.Windows.Forms.Label();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.lblStart = new System.Windows.Forms.Label();
            this.gbModelType.SuspendLayout();
            this.gbOneDResultss.SuspendLayout();
            this.gbTwoDResults.SuspendLayout();
            this.gbCrossSections.SuspendLayout();
            this.gbOutput.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbModelType
            // 
            this.gbModelType.Controls.Add(this.rbMesh);
            this.gbModelType.Controls.Add(this.rbGrid);
            resources.ApplyResources(this.gbModelType, "gbModelType");
            this.gbModelType.Name = "gbModelType";
            this.gbModelType.TabStop = false;
            // 
            // rbMesh
            // 
            resources.ApplyResources(this.rbMesh, "rbMesh");
            this.rbMesh.Name = "rbMesh";
            this.rbMesh.TabStop = true;
            this.rbMesh.UseVisualStyleBackColor = true;
            this.rbMesh.CheckedChanged += new System.EventHandler(this.radioButton_CheckChanged);
            // 
            // rbGrid
            // 
            resources.ApplyResources(this.rbGrid, "rbGrid");
            this.rbGrid.Name = "rbGrid";
            this.rbGrid.TabStop = true;
            this.rbGrid.UseVisualStyleBackColor = true;
            this.rbGrid.CheckedChanged += new System.EventHandler(this.radioButton_CheckChanged);
            // 
            // gbOneDResultss
            // 
            this.gbOneDResultss.Controls.Add(this.cbRiverResults);
            this.gbOneDResultss.Controls.Add(this.checkRiverResults);
            resources.ApplyResources(this.gbOneDResultss, "gbOneDResultss");
            this.gbOneDResultss.Name = "gbOneDResultss";
            this.gbOneDResultss.TabStop = false;
            // 
            // cbRiverResults
            // 
            this.cbRiverResults.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRiverResults.FormattingEnabled = true;
            resources.ApplyResources(this.cbRiverResults, "cbRiverResults");
            this.cbRiverResults.Name = "cbRiverResults";
            this.cbRiverResults.SelectedIndexChanged += new System.EventHandler(this.cbRiverResults_SelectedIndexChanged);
            // 
            // checkRiverResults
            // 
            resources.ApplyResources(this.checkRiverResults, "checkRiverResults");
            this.checkRiverResults.Name = "checkRiverResults";
            this.checkRiverResults.UseVisualStyleBackColor = true;
            this.checkRiverResults.CheckedChanged += new System.EventHandler(this.checkRiverResults_CheckedChanged);
            // 
            // gbTwoDResults
            // 
            this.gbTwoDResults.Controls.Add(this.cbFloodPlain);
            this.gbTwoDResults.Controls.Add(this.checkFloodPlain);
            resources.ApplyResources(this.gbTwoDResults, "gbTwoDResults");
            this.gbTwoDResults.Name = "gbTwoDResults";
            this.gbTwoDResults.TabStop = false;
            // 
            // cbFloodPlain
            // 
            this.cbFloodPlain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFloodPlain.FormattingEnabled = true;
            resources.ApplyResources(this.cbFloodPlain, "cbFloodPlain");
            this.cbFloodPlain.Name = "cbFloodPlain";
            this.cbFloodPlain.SelectedIndexChanged += new System.EventHandler(this.cbFloodPlain_SelectedIndexChanged);
            // 
            // checkFloodPlain
            // 
            resources.ApplyResources(this.checkFloodPlain, "checkFloodPlain");
            this.checkFloodPlain.Name = "checkFloodPlain";
            this.checkFloodPlain.UseVisualStyleBackColor = true;
            this.checkFloodPlain.CheckedChanged += new System.EventHandler(this.checkFloodPlain_CheckedChanged);
            // 
            // gbCrossSections
            // 
            this.gbCrossSections.Controls.Add(this.cbNameField);
            this.gbCrossSections.Controls.Add(this.lblNameField);
            this.gbCrossSections.Controls.Add(this.cbShapeFile);
            this.gbCrossSections.Controls.Add(this.lblShapeFile);
            resources.ApplyResources(this.gbCrossSections, "gbCrossSections");
            this.gbCrossSections.Name = "gbCrossSections";
            this.gbCrossSections.TabStop = false;
            // 
            // cbNameField
            // 
            this.cbNameField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNameField.FormattingEnabled = true;
            resources.ApplyResources(this.cbNameField, "cbNameField");
            this.cbNameField.Name = "cbNameField";
            this.cbNameField.SelectedIndexChanged += new System.EventHandler(this.cbNameField_SelectedIndexChanged);
            // 
            // lblNameField
            // 
            resources.ApplyResources(this.lblNameField, "lblNameField");
            this.lblNameField.Name = "lblNameField";
            // 
            // cbShapeFile
            // 
            this.cbShapeFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbShapeFile.FormattingEnabled = true;
            resources.ApplyResources(this.cbShapeFile, "cbShapeFile");
            this.cbShapeFile.Name = "cbShapeFile";
            this.cbShapeFile.SelectedIndexChanged += new System.EventHandler(this.cbShapeFile_SelectedIndexChanged);
            // 
            // lblShapeFile
            // 
            resources.ApplyResources(this.lblShapeFile, "lblShapeFile");
            this.lblShapeFile.Name = "lblShapeFile";
            // 
            // gbOutput
            // 
            this.gbOutput.Controls.Add(this.btnGenerate);
            this.gbOutput.Controls.Add(this.btnBrowse);
            this.gbOutput.Controls.Add(this.tbFile);
            this.gbOutput.Controls.Add(this.lblFile);
            this.gbOutput.Controls.Add(this.btnApply);
            this.gbOutput.Controls.Add(this.dtpEnd);
            this.gbOutput.Controls.Add(this.lblEnd);
            this.gbOutput.Controls.Add(this.dtpStart);
            this.gbOutput.Controls.Add(this.lblStart);
            resources.ApplyResources(this.gbOutput, "gbOutput");
            this.gbOutput.Name = "gbOutput";
            this.gbOutput.TabStop = false;
            // 
            // btnGenerate
            // 
            resources.ApplyResources(this.btnGenerate, "btnGenerate");
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.UseVisualStyleBackColor = true;
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // tbFile
            // 
            resources.ApplyResources(this.tbFile, "tbFile");
            this.tbFile.Name = "tbFile";
            this.tbFile.ReadOnly = true;
            // 
            // lblFile
            // 
            resources.ApplyResources(this.lblFile, "lblFile");
            this.lblFile.Name = "lblFile";
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // dtpEnd
            // 
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            resources.ApplyResources(this.dtpEnd, "dtpEnd");
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.ValueChanged += new System.EventHandler(this.dtpEnd_ValueChanged);
            // 
            // lblEnd
            // 
            resources.ApplyResources(this.lblEnd, "lblEnd");
            this.lblEnd.Name = "lblEnd";
            // 
            // dtpStart
            // 
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            resources.ApplyResources(this.dtpStart, "dtpStart");
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.ValueChanged += new System.EventHandler(this.dtpStart_ValueChanged);
            // 
            // lblStart
            // 
            resources.ApplyResources(this.lblStart, "lblStart");
            this.lblStart.Name = "lblStart";
            // 
            // DischargeControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbOutput);
            this.Controls.Add(this.gbCrossSections);
            this.Controls.Add(this.gbTwoDResults);
            this.Controls.Add(this.gbOneDResultss);
            this.Controls.Add(this.gbModelType);
            this.Name = "DischargeControl";
            this.gbModelType.ResumeLayout(false);
            this.gbModelType.PerformLayout();
            this.gbOneDResultss.ResumeLayout(false);
            this.gbOneDResultss.PerformLayout();
            this.gbTwoDResults.ResumeLayout(false);
            this.gbTwoDResults.PerformLayout();
            this.gbCrossSections.ResumeLayout(false);
            this.gbCrossSections.PerformLayout();
            this.gbOutput.ResumeLayout(false);
            this.gbOutput.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbModelType;
        private System.Windows.Forms.RadioButton rbMesh;
        private System.Windows.Forms.RadioButton rbGrid;
        private System.Windows.Forms.GroupBox gbOneDResultss;
        private System.Windows.Forms.ComboBox cbRiverResults;
        private System.Windows.Forms.CheckBox checkRiverResults;
        private System.Windows.Forms.GroupBox gbTwoDResults;
        /// <summary>
        /// Bound to either CartesianFloodPlainResultsPfs or FlexibleMeshResultsPfs items, depending
        /// on rbGrid; any cast of SelectedItem must follow that state.
        /// </summary>
        private System.Windows.Forms.ComboBox cbFloodPlain;
        private System.Windows.Forms.CheckBox checkFloodPlain;
        private System.Windows.Forms.GroupBox gbCrossSections;
        private System.Windows.Forms.ComboBox cbNameField;
        private System.Windows.Forms.Label lblNameField;
        private System.Windows.Forms.ComboBox cbShapeFile;
        private System.Windows.Forms.Label lblShapeFile;
        private System.Windows.Forms.GroupBox gbOutput;
        private System.Windows.Forms.Button btnGenerate;
        private System.Windows.Forms.Button btnBrowse;
        /// <summary>
        /// Read-only; its text changes only when loading from Pfs or after a path is picked in the
        /// browse dialog.
        /// </summary>
        private System.Windows.Forms.TextBox tbFile;
        private System.Windows.Forms.Label lblFile;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.DateTimePicker dtpEnd;
        private System.Windows.Forms.Label lblEnd;
        private System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.Label lblStart;
    }
}
