/*
 * Shows a discharge setup's settings as a read-only tree of rows in a shared property grid. The
 * Pfs property reads and writes the setup object held by the base control, and InitSyncRules
 * subscribes to the "DischargePfs.General" sync point. When another sender raises that point, the
 * grid is rebuilt. SetDataCore clears the grid and adds a model-type row and four groups (1D
 * results, 2D results, cross sections, output), numbering rows through Tag1 and attaching the
 * setup object through Tag2.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LANNOLOR.Discharge.Data;
using LANNOLOR.FloodWorkbenchEditor.Gui;
using LANNOLOR.SetupEditorEx.Data;
using LANNOLOR.SetupEditorEx.Gui;

namespace LANNOLOR.Discharge.GUI
{
    public class DischargePropertyControl : PropertyControlBase
    {
        /// <summary>
        /// Captions are looked up from DischargeControl's resources once per instance, when the
        /// control is constructed.
        /// </summary>
        string gbModelType = Util.GetResourceString(typeof(DischargeControl), "gbModelType.Text");
        string sUseGrid = Util.GetResourceString(typeof(DischargeControl), "rbGrid.Text");
        string sUseMesh = Util.GetResourceString(typeof(DischargeControl), "rbMesh.Text");

        string gbOneDResultss = Util.GetResourceString(typeof(DischargeControl), "gbOneDResultss.Text");
		string sInclude = "Include";

		string gbTwoDResults = Util.GetResourceString(typeof(DischargeControl), "gbTwoDResults.Text");
		
		string gbCrossSections = Util.GetResourceString(typeof(DischargeControl), "gbCrossSections.Text");
		string lblNameField = Util.GetResourceString(typeof(DischargeControl), "lblNameField.Text");
		
		string gbOutput = Util.GetResourceString(typeof(DischargeControl), "gbOutput.Text");
            
		string lblStart = Util.GetResourceString(typeof(DischargeControl), "lblStart.Text");
		string lblEnd = Util.GetResourceString(typeof(DischargeControl), "lblEnd.Text");
			
		string lblFile = Util.GetResourceString(typeof(DischargeControl), "lblFile.Text");

        /// <summary>
        /// Day first, then a 24-hour clock with seconds. Because this is a custom format, each "/"
        /// is replaced by the current culture's date separator.
        /// </summary>
        public const string TimeFormat = "dd/MM/yyyy HH:mm:ss";

        private System.ComponentModel.IContainer components;
        

        public DischargePropertyControl()
        {
            InitializeComponent();
        }

        [Browsable(false), Bindable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DischargePfs Pfs
        {
            get
            {
                // The as cast yields null rather than throwing when the base holds some other
                // object type.
                return GetPfs() as DischargePfs;
            }
            set
            {
                SetPfs(value);
            }
        }

        protected override void InitSyncRules(SyncPump syncer)
        {
            // Only this named sync point is wired, so changes raised through other points do not
            // rebuild this grid.
            syncer.SyncPoints["DischargePfs.General"].Synced += OnSynced;
        }

        private void OnSynced(object sender, SyncContext context)
        {
            //if the sync point is from me, do nothing. let the owner be notified first
            if (sender == this)
            {
                return;
            }

            SetData();
        }

        protected override void SetDataCore()
        {
            base.SetDataCore();
            // Every row added below is given this same title (the setup's first title) as an
            // argument.
            var title = Pfs.GetTitle(0);

            // Clearing first means a repeated sync replaces the rows instead of appending a second
            // copy.
            lannolorSePropertyGrid.Item.Clear();

            int index = 1;
            // IsGridBasedResult picks between the two localized labels; a false value shows the
            // mesh label.
            var modelType = Pfs.IsGridBasedResult ? sUseGrid : sUseMesh;
            var property = lannolorSePropertyGrid.Item.Add(gbModelType, modelType, true, title, modelType, true);
            // index starts at 1, and the pre-increment makes this first row's Tag1 equal to 2.
            property.Tag1 = ++index;
            property.Tag2 = Pfs;

            //One d results
            var grpA = lannolorSePropertyGrid.Item.Add(gbOneDResultss, Pfs.OneDFileName, true, title, Pfs.OneDFileName, true);
            grpA.IsBrowsable = true;
            // Each group takes the current index without incrementing. Traced through: model type
            // 2, 1D group 2, its children 3 and 4, 2D group 4, children 5 and 6, cross-section
            // group 6, children 7 and 8, output group 8, children 9, 10 and 11.
            grpA.Tag1 = index;
            grpA.Tag2 = Pfs;
			

            // The file name appears twice, once as the group's own value and again as its first
            // child row.
            property = grpA.Children.Add(gbOneDResultss, Pfs.OneDFileName, true, title, Pfs.OneDFileName, true);
            ++index;
            property.Tag1 = index;
            property.Tag2 = Pfs;
            // The child is added through grpA.Children, and Parent is also set explicitly to link
            // it back to the group.
            property.Parent = grpA;

            // The boolean flag is passed as the value and its ToString form ("True" or "False") as
            // the display text.
            property = grpA.Children.Add(sInclude, Pfs.OneDInclude, true, title, Pfs.OneDInclude.ToString(), true);
            ++index;
            property.Tag1 = index;
            property.Tag2 = Pfs;
            property.Parent = grpA;

            //Two d resutls
            grpA = lannolorSePropertyGrid.Item.Add(gbTwoDResults, Pfs.TwoDFileName, true, title, Pfs.TwoDFileName, true);
            grpA.IsBrowsable = true;
            grpA.Tag1 = index;
            grpA.Tag2 = Pfs;
			

            property = grpA.Children.Add(gbTwoDResults, Pfs.TwoDFileName, true, title, Pfs.TwoDFileName, true);
            ++index;
            property.Tag1 = index;
            property.Tag2 = Pfs;
            property.Parent = grpA;

            property = grpA.Children.Add(sInclude, Pfs.TwoDInclude, true, title, Pfs.TwoDInclude.ToString(), true);
            ++index;
            property.Tag1 = index;
            property.Tag2 = Pfs;
            property.Parent = grpA;

            //CRS
            grpA = lannolorSePropertyGrid.Item.Add(gbCrossSections, Pfs.CRSFileName, true, title, Pfs.CRSFileName, true);
            grpA.IsBrowsable = true;
            grpA.Tag1 = index;
            grpA.Tag2 = Pfs;

            property = grpA.Children.Add(gbCrossSections, Pfs.CRSFileName, true, title, Pfs.CRSFileName, true);
            ++index;
            property.Tag1 = index;
            property.Tag2 = Pfs;
            property.Parent = grpA;

            property = grpA.Children.Add(lblNameField, Pfs.AttributeName, true, title, Pfs.AttributeName, true);
            ++index;
            property.Tag1 = index;
            property.Tag2 = Pfs;
            property.Parent = grpA;


            //Output
            grpA = lannolorSePropertyGrid.Item.Add(gbOutput, string.Empty, true, title, gbOutput, true);
            grpA.IsBrowsable = true;
            grpA.Tag1 = index;
            grpA.Tag2 = Pfs;

            property = grpA.Children.Add(lblStart, Pfs.StartTime.ToString(TimeFormat), true, title, Pfs.StartTime.ToString(TimeFormat), true);
            ++index;
            property.Tag1 = index;
            property.Tag2 = Pfs;
            property.Parent = grpA;

            property = grpA.Children.Add(lblEnd, Pfs.EndTime.ToString(TimeFormat), true, title, Pfs.EndTime.ToString(TimeFormat), true);
            ++index;
            property.Tag1 = index;
            property.Tag2 = Pfs;
            property.Parent = grpA;

            //file name
            property = grpA.Children.Add(lblFile, Pfs.FileName, true, title, Pfs.FileName, true);
            ++index;
            property.Tag1 = index;
            property.Tag2 = Pfs;
            property.Parent = grpA;

            // Redraws the grid once, after every row has been added.
            lannolorSePropertyGrid.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent, and the null check covers disposal
            // before that has run.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
