using LANNOLOR.FloodWorkbenchEditor.Data;
using LANNOLOR.SetupEditorEx.Data;
using LANNOLOR.SetupEditorEx.Gui;

namespace LANNOLOR.FloodWorkbenchEditor.Gui
{
    /// <summary>
    /// Joins the views of one workbench: its root, the SyncPump they share, and the engines they
    /// start.
    /// </summary>
    public class Controller
    {
        public Controller(WorkbenchRoot root)
        {
            this.Root = root;
            this.Syncer = new SyncPump();
        }

        public WorkbenchRoot Root { get; private set; }

        public SyncPump Syncer { get; private set; }

        /// <summary>
        /// Starts an engine.
        /// </summary>
        public void Launch(LannolorEngineSimpleLauncher launcher)
        {
            launcher.Start();
        }
    }
}
