/*
 * Starts the discharge editor. It loads the workbench named by its single argument and opens a
 * form with the editor on the left and the property panel beside it. It returns 1 on wrong usage
 * and 0 once the form closes.
 */
using System;
using System.Windows.Forms;
using LANNOLOR.Discharge.Data;
using LANNOLOR.FloodWorkbenchEditor.Data;
using LANNOLOR.FloodWorkbenchEditor.Gui;

namespace LANNOLOR.Discharge.GUI
{
    internal static class Program
    {
        /// <summary>
        /// Opens the discharge editor and its property panel side by side on a new discharge setup
        /// of the workbench that the workbench setup file args[0] describes.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("Usage: LANNOLOR.Discharge.exe <workbench setup file>");
                return 1;
            }

            Application.EnableVisualStyles();
            Controller controller = new Controller(WorkbenchRoot.Load(args[0]));
            DischargePfs pfs = new DischargePfs();

            Form form = new Form();
            form.Text = "Discharge";
            DischargeControl editor = new DischargeControl();
            // The extra 400 pixels of width leave room for the panel beside the editor.
            form.ClientSize = new System.Drawing.Size(editor.Width + 400, editor.Height);
            editor.Dock = DockStyle.Left;
            DischargePropertyControl panel = new DischargePropertyControl();
            panel.Dock = DockStyle.Fill;
            // The panel is added before the editor so that the editor docks first and the panel
            // fills the space that is left.
            form.Controls.Add(panel);
            form.Controls.Add(editor);

            // Both views share one Controller and so one SyncPump, which lets a change published
            // by one view reach the other.
            editor.Controller = controller;
            panel.Controller = controller;
            editor.Pfs = pfs;
            panel.Pfs = pfs;

            Application.Run(form);
            return 0;
        }
    }
}
