using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;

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
        /// Receives the engine's status. Running and Stopped come off the calling thread.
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
        /// Starts the engine with the setup file as its argument, off the calling thread. Running
        /// follows once it runs, and Stopped when it exits or can't be started.
        /// </summary>
        public void Start()
        {
            this.Report(EngineStatusType.Starting);
            ThreadPool.QueueUserWorkItem(state => this.Run());
        }

        private void Run()
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, this.engineName), "\"" + this.setupFile + "\"");
            startInfo.UseShellExecute = false;
            try
            {
                using (Process process = Process.Start(startInfo))
                {
                    this.Report(EngineStatusType.Running);
                    process.WaitForExit();
                }
            }
            catch (Win32Exception)
            {
                // The engine could not be started; it is reported stopped all the same.
            }

            this.Report(EngineStatusType.Stopped);
        }

        private void Report(EngineStatusType type)
        {
            EngineStatusCBDelegate statusCB = this.EngineStatusCB;
            if (statusCB != null)
                statusCB(type);
        }
    }
}
