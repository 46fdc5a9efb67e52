using System.ComponentModel;
using System.Windows.Forms;
using LANNOLOR.FloodWorkbenchEditor.Gui;
using LANNOLOR.SetupEditorEx.Data;

namespace LANNOLOR.SetupEditorEx.Gui
{
    /// <summary>
    /// A view of one setup within the workbench: it shows the setup once both the setup and the
    /// Controller are given, and follows the changes published through the Controller's SyncPump.
    /// </summary>
    public class SetupControlBase : UserControl
    {
        private Controller controller;
        private PfsBase pfs;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(false), Browsable(false)]
        public Controller Controller
        {
            get
            {
                return this.controller;
            }
            set
            {
                this.controller = value;
                this.InitSyncRules(this.controller.Syncer);
            }
        }

        public PfsBase GetPfs()
        {
            return this.pfs;
        }

        public void SetPfs(PfsBase value)
        {
            this.pfs = value;
            this.SetData();
        }

        /// <summary>
        /// Shows the setup, once both the setup and the Controller are there.
        /// </summary>
        public void SetData()
        {
            if (this.pfs != null && this.controller != null)
                this.SetDataCore();
        }

        /// <summary>
        /// Subscribes the view to the sync points it follows.
        /// </summary>
        protected virtual void InitSyncRules(SyncPump syncer)
        {
        }

        /// <summary>
        /// Fills the view from the setup.
        /// </summary>
        protected virtual void SetDataCore()
        {
        }
    }

    /// <summary>
    /// The base of the tabular editors of a setup.
    /// </summary>
    public class TabularControlBase : SetupControlBase
    {
    }

    /// <summary>
    /// The base of the read-only property panels of a setup, which show it in a property grid.
    /// </summary>
    public class PropertyControlBase : SetupControlBase
    {
        protected LannolorSePropertyGrid lannolorSePropertyGrid;

        public PropertyControlBase()
        {
            this.lannolorSePropertyGrid = new LannolorSePropertyGrid();
            this.lannolorSePropertyGrid.Name = "lannolorSePropertyGrid";
            this.lannolorSePropertyGrid.Dock = DockStyle.Fill;
            this.Controls.Add(this.lannolorSePropertyGrid);
        }
    }
}
