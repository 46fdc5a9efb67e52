using System;
using System.Collections.Generic;
using System.IO;

namespace LANNOLOR.SetupEditorEx.Data
{
    /// <summary>
    /// One section of a setup file: its name and its <c>Key = Value</c> lines.
    /// </summary>
    public class PfsSection
    {
        public PfsSection(string name)
        {
            this.Name = name;
            this.Values = new Dictionary<string, string>();
        }

        public string Name { get; private set; }

        /// <summary>
        /// The values of the section by key, in the order they were added.
        /// </summary>
        public Dictionary<string, string> Values { get; private set; }

        /// <summary>
        /// The value of a key, or an empty string when the section lacks it.
        /// </summary>
        public string this[string key]
        {
            get
            {
                string value;
                return this.Values.TryGetValue(key, out value) ? value : string.Empty;
            }
        }
    }

    /// <summary>
    /// Reads and writes setup files: text files of sections, each a <c>[Name]</c> line followed by
    /// <c>Key = Value</c> lines. Blank lines and lines starting with <c>//</c> are passed over.
    /// </summary>
    public static class PfsFile
    {
        public static List<PfsSection> Read(string fileName)
        {
            List<PfsSection> sections = new List<PfsSection>();
            int lineNumber = 0;
            foreach (string rawLine in File.ReadAllLines(fileName))
            {
                lineNumber++;
                string line = rawLine.Trim();
                if (line.Length == 0 || line.StartsWith("//"))
                    continue;

                int equals = line.IndexOf('=');
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    sections.Add(new PfsSection(line.Substring(1, line.Length - 2).Trim()));
                }
                else if (equals > 0 && sections.Count > 0)
                {
                    sections[sections.Count - 1].Values[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
                }
                else
                {
                    throw new FormatException(string.Format("{0}, line {1}: expected [Section] or Key = Value.", fileName, lineNumber));
                }
            }

            return sections;
        }

        public static void Write(string fileName, IEnumerable<PfsSection> sections)
        {
            using (StreamWriter writer = new StreamWriter(fileName))
            {
                foreach (PfsSection section in sections)
                {
                    writer.WriteLine("[" + section.Name + "]");
                    foreach (KeyValuePair<string, string> pair in section.Values)
                    {
                        writer.WriteLine(pair.Key + " = " + pair.Value);
                    }
                }
            }
        }
    }
}
