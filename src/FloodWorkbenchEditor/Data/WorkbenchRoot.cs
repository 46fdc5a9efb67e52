/*
 * Reads a workbench setup file through PfsFile.Read into four lists, one for each section kind,
 * and resolves each entry's FileName against the folder of the setup file. Load turns each section
 * into an entry. ReadFloodPlain reads Item and then passes on to ReadResults, which sets the file
 * and the period. An unknown section name, or a time or Item that won't parse, ends the load with
 * an exception, and no root is returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LANNOLOR.SetupEditorEx.Data;

namespace LANNOLOR.FloodWorkbenchEditor.Data
{
    /// <summary>
    /// The workbench: its result files and shapefiles, loaded from a workbench setup file.
    /// </summary>
    public class WorkbenchRoot
    {
        public WorkbenchRoot()
        {
            this.RiverResultsList = new List<RiverResultsPfs>();
            this.CartesianGridList = new List<CartesianFloodPlainResultsPfs>();
            this.FlexibleMeshList = new List<FlexibleMeshResultsPfs>();
            this.Buildings = new List<BuildingsPfs>();
        }

        public List<RiverResultsPfs> RiverResultsList { get; private set; }

        public List<CartesianFloodPlainResultsPfs> CartesianGridList { get; private set; }

        public List<FlexibleMeshResultsPfs> FlexibleMeshList { get; private set; }

        public List<BuildingsPfs> Buildings { get; private set; }

        /// <summary>
        /// Loads a workbench setup file: one section an entry, [RiverResults], [CartesianGrid],
        /// [FlexibleMesh] or [Buildings], with its FileName and, for results, StartTime and EndTime
        /// (floodplain results also Item). A relative file name resolves against the setup file's
        /// folder.
        /// </summary>
        public static WorkbenchRoot Load(string fileName)
        {
            WorkbenchRoot root = new WorkbenchRoot();
            // GetFullPath comes first so that a bare name such as wb.pfs still yields the current
            // folder rather than an empty directory name.
            string folder = Path.GetDirectoryName(Path.GetFullPath(fileName));
            foreach (PfsSection section in PfsFile.Read(fileName))
            {
                // Path.Combine returns a rooted FileName unchanged, so absolute paths stay as they
                // are. This path is built before the switch, so Buildings entries get it too.
                string entryFile = Path.Combine(folder, section["FileName"]);
                switch (section.Name)
                {
                    case "RiverResults":
                        root.RiverResultsList.Add(ReadResults(new RiverResultsPfs(), section, entryFile));
                        break;
                    case "CartesianGrid":
                        root.CartesianGridList.Add(ReadFloodPlain(new CartesianFloodPlainResultsPfs(), section, entryFile));
                        break;
                    case "FlexibleMesh":
                        root.FlexibleMeshList.Add(ReadFloodPlain(new FlexibleMeshResultsPfs(), section, entryFile));
                        break;
                    case "Buildings":
                        root.Buildings.Add(new BuildingsPfs { FileName = entryFile });
                        break;
                    default:
                        throw new FormatException(fileName + ": unknown section [" + section.Name + "].");
                }
            }

            return root;
        }

        /// <summary>
        /// Returns the same entry it was given, so the caller can add it directly to the list of
        /// its concrete type.
        /// </summary>
        private static T ReadResults<T>(T entry, PfsSection section, string entryFile) where T : ResultsEntry
        {
            entry.FileName = entryFile;
            // ParseExact throws FormatException unless the value matches FileTimeFormat, so a
            // results section without StartTime or EndTime stops the load.
            entry.StartTime = PfsBase.ParseTime(section["StartTime"]);
            entry.EndTime = PfsBase.ParseTime(section["EndTime"]);
            return entry;
        }

        private static T ReadFloodPlain<T>(T entry, PfsSection section, string entryFile) where T : FloodPlainResultsEntry
        {
            // A missing or non-numeric Item throws here, before ReadResults sets anything.
            entry.Item = int.Parse(section["Item"]);
            return ReadResults(entry, section, entryFile);
        }
    }
}
