using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;

namespace LANNOLOR.SetupEditorEx.Gui
{
    /// <summary>
    /// Runs an engine from the program's own folder on a setup file and reports its status.
    /// </summary>
    public class LannolorEngineSimpleLauncher
    {
        public enum EngineStatusType
        {
            Starting,
            Running,
            Stopped
        }

        /// <summary>
        /// Receives the engine's status. Running and Stopped come off the UI thread.
        /// </summary>
        public delegate void EngineStatusCBDelegate(EngineStatusType type);

        public event EngineStatusCBDelegate EngineStatusCB;

        private readonly string setupFile;
        private readonly string engineName;

        public LannolorEngineSimpleLauncher(string setupFile, string engineName)
        {
            this.setupFile = setupFile;
            this.engineName = engineName;
        }

        /// <summary>
        /// Starts the engine with the setup file as its argument. Stopped follows when the engine
        /// exits or can't be started.
        /// </summary>
        public void Start()
        {
            this.Report(EngineStatusType.Starting);
            Process process = new Process();
            process.StartInfo.FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, this.engineName);
            process.StartInfo.Arguments = "\"" + this.setupFile + "\"";
            process.StartInfo.UseShellExecute = false;
            process.EnableRaisingEvents = true;
            process.Exited += (sender, e) =>
            {
                process.Dispose();
                this.Report(EngineStatusType.Stopped);
            };

            try
            {
                process.Start();
            }
            catch (Win32Exception)
            {
                this.Report(EngineStatusType.Stopped);
                return;
            }

            this.Report(EngineStatusType.Running);
        }

        private void Report(EngineStatusType type)
        {
            EngineStatusCBDelegate statusCB = this.EngineStatusCB;
            if (statusCB != null)
                statusCB(type);
        }
    }
}
