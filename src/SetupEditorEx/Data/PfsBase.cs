using System;
using System.Globalization;

namespace LANNOLOR.SetupEditorEx.Data
{
    /// <summary>
    /// The base of every setup that an editor control shows: its titles and the file it is saved
    /// to as one section of a setup file.
    /// </summary>
    public abstract class PfsBase
    {
        /// <summary>
        /// The format of times in setup files.
        /// </summary>
        public const string FileTimeFormat = "yyyy-MM-dd HH:mm:ss";

        private readonly string[] titles;

        protected PfsBase(params string[] titles)
        {
            this.titles = titles;
        }

        /// <summary>
        /// The file the setup was last saved to, or null before the first save.
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        /// One of the titles the setup is shown under; title 0 is its main title.
        /// </summary>
        public string GetTitle(int index)
        {
            return this.titles[index];
        }

        /// <summary>
        /// Writes the setup to a setup file, as one section named after the setup's type.
        /// </summary>
        public void Save(string fileName)
        {
            PfsSection section = new PfsSection(this.GetType().Name);
            this.Write(section);
            PfsFile.Write(fileName, new[] { section });
            this.FileName = fileName;
        }

        /// <summary>
        /// Puts every value of the setup into its section.
        /// </summary>
        protected abstract void Write(PfsSection section);

        /// <summary>
        /// A time as setup files hold it.
        /// </summary>
        public static string FormatTime(DateTime time)
        {
            return time.ToString(FileTimeFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A time read from a setup file.
        /// </summary>
        public static DateTime ParseTime(string text)
        {
            return DateTime.ParseExact(text, FileTimeFormat, CultureInfo.InvariantCulture);
        }
    }
}
