// Replacement for the parts of ThinkGeo.MapSuite.Core that the discharge editor calls, which no
// registry here serves. The shapefile is read by NetTopologySuite.IO.Esri.Shapefile: the shape
// type from the .shp file and the column names from its .dbf file.
using System.Collections.ObjectModel;
using System.IO;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.IO.Esri.Dbf.Fields;
using NetTopologySuite.IO.Esri.Shapefiles.Readers;

namespace ThinkGeo.MapSuite.Core
{
    /// <summary>
    /// The shape types of a shapefile, numbered as in the .shp file header.
    /// </summary>
    public enum ShapeFileType
    {
        Null = 0,
        Point = 1,
        Polyline = 3,
        Polygon = 5,
        Multipoint = 8,
        PointZ = 11,
        PolylineZ = 13,
        PolygonZ = 15,
        MultipointZ = 18,
        PointM = 21,
        PolylineM = 23,
        PolygonM = 25,
        MultipointM = 28,
        Multipatch = 31
    }

    /// <summary>
    /// One attribute column of a feature source.
    /// </summary>
    public class FeatureSourceColumn
    {
        public FeatureSourceColumn(string columnName)
        {
            this.ColumnName = columnName;
        }

        public string ColumnName { get; private set; }
    }

    /// <summary>
    /// The features of an open shapefile layer.
    /// </summary>
    public class ShapeFileFeatureSource
    {
        private readonly ShapefileReader reader;

        internal ShapeFileFeatureSource(ShapefileReader reader)
        {
            this.reader = reader;
        }

        /// <summary>
        /// The columns of the .dbf file, in file order.
        /// </summary>
        public Collection<FeatureSourceColumn> GetColumns()
        {
            Collection<FeatureSourceColumn> columns = new Collection<FeatureSourceColumn>();
            foreach (DbfField field in this.reader.Fields)
            {
                columns.Add(new FeatureSourceColumn(field.Name));
            }

            return columns;
        }
    }

    /// <summary>
    /// A layer over one shapefile, read once it is opened.
    /// </summary>
    public class ShapeFileFeatureLayer
    {
        private readonly string shapePathFileName;
        private ShapefileReader reader;

        public ShapeFileFeatureLayer(string shapePathFileName)
        {
            this.shapePathFileName = shapePathFileName;
            this.RequireIndex = true;
        }

        /// <summary>
        /// Whether Open needs the spatial index file (.idx) beside the shapefile. The index itself
        /// is not read: the layer only reads the shape type and the columns.
        /// </summary>
        public bool RequireIndex { get; set; }

        public ShapeFileFeatureSource FeatureSource { get; private set; }

        /// <summary>
        /// Whether the layer is open: from a successful Open until Close.
        /// </summary>
        public bool IsOpen
        {
            get { return this.reader != null; }
        }

        public void Open()
        {
            if (this.RequireIndex && !File.Exists(Path.ChangeExtension(this.shapePathFileName, ".idx")))
                throw new FileNotFoundException("The shapefile has no index file.", this.shapePathFileName);

            this.reader = Shapefile.OpenRead(this.shapePathFileName);
            this.FeatureSource = new ShapeFileFeatureSource(this.reader);
        }

        public ShapeFileType GetShapeFileType()
        {
            return (ShapeFileType)this.reader.ShapeType;
        }

        public void Close()
        {
            this.reader.Dispose();
            this.reader = null;
            this.FeatureSource = null;
        }
    }
}
