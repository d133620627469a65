/*
 * Models a raster grid that is either read from an ESRI ASCII grid file or held as one constant
 * value, and overloads C# operators so grid algebra reads as ordinary expressions. The public
 * constructor reads the file's six-line header into the nested Header and registers the grid by
 * name with RUN. The private constructor builds constants and null results and records them in
 * VARIBLES. Most binary operators take a fast path when an operand is a constant held in
 * SameValue, pass whole grids to RASTERcal, and return a null raster when an operand is null. A
 * static counter supplies each UniqueID and the default "RASTER" plus number names, and Dispose or
 * the finalizer removes the instance from VARIBLES.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.IO;

namespace NORRARIO
{
    public partial class RASTER : IDisposable
    {
        /// <summary>
        /// Shared by every instance. Each constructor increments it only once its work has
        /// succeeded and copies the new value into rasterId. The operators read it before that
        /// increment to name their results, so a result named "RASTER7" ends up with UniqueID 8.
        /// </summary>
        private static int ID = 0;
        /// <summary>
        /// Per-instance copy of ID, taken at the end of construction and exposed through UniqueID.
        /// </summary>
        private int rasterId;
        /// <summary>
        /// Set by Dispose(bool) so that a second call on the same instance skips VARIBLES.Remove.
        /// </summary>
        private bool IsDisposed = false;
        /// <summary>
        /// Only the public constructor fills this from a file, through ReadHeather; rasters built
        /// by the private constructor get just header.Unit set.
        /// </summary>
        public Header header = new Header();
        /// <summary>
        /// Assigned only after the header of an existing file was read. Constants and null results
        /// keep the empty string, and the string conversion and the string + operators return that
        /// empty string for them.
        /// </summary>
        public string Filepath = "";
        
        #region this will read from file.hdr
        public partial class Header
        {
            /// <summary>
            /// When true, ReadHeather returns before opening the file, so the extent, counts, cell
            /// sizes and no-data value keep whatever values they already had.
            /// </summary>
            public bool ignorFlieheader = false;
            /// <summary>
            /// XMin and YMin take the lower-left coordinates from the file. XMax and YMax are
            /// derived by Extent from the counts, so xllcorner 100 with ncols 4 and cellsize 10
            /// gives XMax 140.
            /// </summary>
            public double XMax;
            public double XMin;
            public double YMax;
            public double YMin;
            public bool AllowEdit;
            /// <summary>
            /// ReadHeather writes the single cellsize value into both CellSizeX and CellSizeY, so
            /// grids read from a file always have square cells.
            /// </summary>
            public double CellSizeX;
            public double CellSizeY;
            /// <summary>
            /// Row count from nrows, cast to int, which drops any fraction. Together with Cols it
            /// drives the extent computed at the end of ReadHeather.
            /// </summary>
            public int Raws;
            /// <summary>
            /// Column count from ncols, truncated toward zero by the int cast, so a value of 4.9
            /// becomes 4.
            /// </summary>
            public int Cols;

            //Raster Options Class
            public bool Checked = false;
            
            public string Coordsys;
            public string Datum;
            public int BandNo;
            public int Bands;
            /// <summary>
            /// Unit text set by the private constructor from UNIT.TEXT. The RASTER.Unit property
            /// works on the byte codes instead and does not update this field.
            /// </summary>
            public string Unit;
            public double ScaleX;
            public double ScaleY;

            public string Table;
            public string TableCol;

            public string User; //Database access
            public string Password;
            public string Protected;

            //MetaData
            public string Summary = "There is no summary for this map.";
            /// <summary>
            /// These default texts stay in place until other code assigns them; ReadHeather never
            /// touches them.
            /// </summary>
            public string Description = "There is no description for this map.";
            public string Credits = "There are no credits for this map.";
            public string AccessLimitations = "There are no access and use limitations";

            public string SpatialReference;
            /// <summary>
            /// Raised when the file gives xllcenter or yllcenter. ReadHeather applies no half-cell
            /// shift, so xllcenter 105 with cellsize 10 and 4 columns gives XMin 105 and XMax 145.
            /// </summary>
            public bool SetCenterAsCorner;
            public bool boolHasTiledTiff;
            public long MaxID;
            public bool TransprantBG;
            public string Formula;

            public bool IsDependent;
            public double DefaultAzimuth;
            public double DefaultAltitude;
            public bool Haslabe;
            public string LabaleFileName;
            public bool HasAtable;
            public string TableName;
            public string IndexField;
            public string DefualtFieldValue;
            public bool IsClassified;
            public bool Stretched;
            public string StretchType;
            public double HighValStretched;
            public double LowValStretched;
            public double GammaStretch;
            public int DefaultMultiBandRGB1 = 1;
            public int DefaultMultiBandRGB2 = 2;
            public int DefaultMultiBandRGB3 = 3;
            public double XminDesplay;
            public double YminDisdplay;
            public double XmaxDisdplay;
            public double YmaxDisdplay;
            public double ZoomFactor;
            public double Scale;
            public string DistanceUnit;
            public string Maprojection;
            public string CordinateSystem;
            public bool Locked;
            public bool MakePyramid;
            public bool HasThumbnail;
            public double Min;
            public double Max;
            public double Mean;
            public double SD;
            public double DesplayUnit;
            public bool Hillshadeefect;
            public bool IsJoined;
            public string JoinedTBlist;

            public int NoOfBands;

            public byte? DataType;
            public string ValueType;
            public bool IsBoolean;
            /// <summary>
            /// Taken from the NODATA_value line. The key matches in any letter case because
            /// ReadHeather lowers each key before the switch.
            /// </summary>
            public double DefualtNoData;
            public string ColorMap;
            public bool IsLinear;
            public bool IsAngular;

            public string FolderAfterWorkDir;

            private bool IsDisposed;

            /// <summary>
            /// Stores the four bounds exactly as given, without reordering them. ReadHeather calls
            /// it last, with bounds computed from the counts and cell sizes.
            /// </summary>
            internal void Extent(double xMin, double yMin, double xMax, double yMax)
            {
                this.XMin = xMin;
                this.XMax = xMax;
                this.YMin = yMin;
                this.YMax = yMax;

            }

            /// <summary>
            /// Reads the 6-line ESRI ASCII header: ncols, nrows, xllcorner or xllcenter, yllcorner or
            /// yllcenter, cellsize and NODATA_value. A center is kept as the corner, with
            /// SetCenterAsCorner set.
            /// </summary>
            internal void ReadHeather(string path)
            {
                // Returning here means the file is never opened and the extent is not recomputed.
                if (ignorFlieheader)
                    return;
                // Lines are read lazily and only the first six are taken, so the grid body after
                // the header is never loaded. A file with fewer lines sets fewer fields, and
                // header lines after the sixth are ignored.
                foreach (string line in File.ReadLines(path).Take(6))
                {
                    // Splitting on runs of spaces or tabs and dropping empty entries turns
                    // "cellsize    10" into the pair "cellsize" and "10".
                    string[] pair = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    // The value is parsed before the key is checked, using the invariant culture
                    // so the dot is always the decimal separator. A non-numeric value throws
                    // FormatException and a line with no second token throws
                    // IndexOutOfRangeException, even when the switch would ignore that key.
                    double value = Convert.ToDouble(pair[1], System.Globalization.CultureInfo.InvariantCulture);
                    // Keys are lowered first, so NCOLS and ncols match alike. Keys not listed fall
                    // through with no effect.
                    switch (pair[0].ToLower())
                    {
                        case "ncols": Cols = (int)value; break;
                        case "nrows": Raws = (int)value; break;
                        // A center key writes the same field as the matching corner key, so if a
                        // file carries both forms the later line wins.
                        case "xllcenter": SetCenterAsCorner = true; XMin = value; break;
                        case "xllcorner": XMin = value; break;
                        case "yllcenter": SetCenterAsCorner = true; YMin = value; break;
                        case "yllcorner": YMin = value; break;
                        case "cellsize": CellSizeX = CellSizeY = value; break;
                        case "nodata_value": DefualtNoData = value; break;
                    }
                }
                // Computed after the loop, so the order of the header lines does not matter. With
                // ncols 4, nrows 3, xllcorner 100, yllcorner 200 and cellsize 10, the extent is
                // 100 to 140 in X and 200 to 230 in Y. Any key missing from the file leaves its
                // field at its earlier value, which is zero for a fresh Header.
                Extent(XMin, YMin, XMin + Cols * CellSizeX, YMin + Raws * CellSizeY);
            }
        }
        #endregion

        /// <summary>
        /// Instantiating the RASTER object from Path refering to Raster Map. 
        /// </summary>
        /// <param name="path">Path to Raster Map.</param>
        public RASTER(string name, string path)
        {
            // Null and empty paths are refused before any file-system call; a path made only of
            // whitespace passes this check and goes on to File.Exists.
            if (string.IsNullOrEmpty(path))
                throw new System.Exception("Cannot create a raster without path, please specify the path of the raster.");
            
            // Only an existing file is read; ReadHeather fills the header before Filepath is set.
            // The grid is registered under its name with the interpreter RUN evaluates on, since
            // RASTERcal and FORMULA put only the name into their expressions.
            if (File.Exists(path))
            {
                // If ReadHeather throws on a malformed header, the exception escapes before
                // Filepath, name, registration or an ID are set on this object.
                header.ReadHeather(path);
                this.Filepath = path;
                this.name = name;
                RUN.Register(name, path);
            }
            else if (Directory.Exists(Path.GetPathRoot(path)))
                throw new System.Exception("Cannot create a raster from a folder path, please specify the path of the raster.");
            else
                throw new System.Exception("Cannot create a raster due path problem, please specify the path of the raster.");

            // Reached only when the file existed, because both other branches throw, so a failed
            // construction uses up no ID. When the file is absent, the branch is chosen by the
            // path's root: if that root exists the folder message is thrown, otherwise the
            // path-problem message.
            ID++;
            this.rasterId = ID;
        }

        /// <summary>
        /// Field initializers run before any constructor body, so name is the empty string until
        /// the public constructor assigns it. Constants and null results keep that empty name,
        /// because their mapname goes only to VARIBLES.
        /// </summary>
        string name = "";
        /// <summary>
        /// Nothing in this file assigns it, so MapType reports "ASCII" for every raster created
        /// here, constants included.
        /// </summary>
        string mapType = "ASCII";
        /// <summary>
        /// A name is just for displaying reasons, since all raster are already havnig unique ID.
        /// </summary>
        public string Name { get { return name; } }

        /// <summary>
        /// String representation of RASTER's mapType
        /// </summary>
        public string MapType { get { return mapType; } }

        /// <summary>
        ///  String representation of RASTER's _Unit
        /// </summary>
        public string Unit
        {
            get 
            {
                // A null code and code 0 both mean no unit, so the text lookup is skipped. The
                // byte casts need values to be present; UnitCat starts at 0, and the private
                // constructor stores a byte in it.
                if (_Unit == null || _Unit == 0)
                    return "UNKOWN";
                // The nullable codes are cast to byte.
                return UNIT.TEXT((byte)UnitCat,(byte) _Unit);            
            }
            set 
            {
                // The unit name is turned back into a code within the current category, so the
                // category has to be right before a unit is set. header.Unit keeps its old text
                // after this setter runs.
                _Unit = UNIT.GETCODE((byte)UnitCat, value);
            }
        }

        /// <summary>
        /// Used if the RASTER is good for DISPLAY. They start at 0 (no unit, no type), which the
        /// operators' null results copy.
        /// </summary>
        private byte? _Unit = 0, UnitCat = 0, RASTERType = 0;

        /// <summary>
        /// Set this value as true, if the RASTER is a NULL
        /// </summary>
        public bool IsNull = false;
        /// <summary>
        /// True only when the private constructor received a non-null value. The file constructor
        /// leaves it false, so grids read from files always take the RASTERcal paths in the
        /// operators.
        /// </summary>
        public bool AreAllTheSame = false;
        /// <summary>
        /// Holds the value of every cell when AreAllTheSame is true and stays null otherwise. The
        /// operators read it only after checking that flag together with IsNull.
        /// </summary>
        private double? SameValue = null;
               

        /// <summary>
        /// Set this value as true, if result from an external file; 
        /// it will not be deleted after opertaion, this can preserve this result name in filename.
        /// </summary>
        public bool KeepMap = false;

        /// <summary>
        /// This Raise an Error, Intended for internal use only!
        /// </summary>
        /// <param name="message">The Message as string</param>
        /// <param name="errorType">ErrorType: #DIV/0!,#N/A,#NAME?, #NULL!, #REF!, #VALUE!, Dataset!</param>
        /// <returns>Error as an Object</returns>
        public ERROR RAISERROR(string message = "", string errorType = "")
        {
            // The ERROR is built first with the caller's message, and its Message is then
            // overwritten for each known code below.
            ERROR error = new ERROR(message);
            
            // Codes are compared exactly and case-sensitively. A known code replaces the text
            // completely, so RAISERROR("x", "#DIV/0!") gives "Division by zero", while an empty or
            // unrecognised code keeps the caller's text, so RAISERROR("x") gives "x".
            if (errorType == "#DIV/0!")
                error.Message = "Division by zero";
            else if (errorType == "#N/A")
	        	error.Message = "The result is not availabl:\n";
            else if (errorType == "#NAME?")
            	error.Message = "Referenced variable is not defined:\n";
            else if (errorType == "#NULL!")            
                error.Message = "Null RASTER";
            else if (errorType == "#REF!")
            	error.Message = "Numerical reference is not valid";
            else if (errorType == "#RASTER!")
            	error.Message = "Numerical reference is not valid";
            else if (errorType == "#NUM!")
                error.Message = "Given RASTER is not valid";
            else
                error.Message = message;
            
            return error;
        }

        /// <summary>
        /// Returns the counter value captured at construction, so IDs grow in creation order across
        /// all rasters.
        /// </summary>
        public int UniqueID { get { return rasterId; } }

        #region Interface
        /// <summary>
        /// A raster converts to true only when RASTERcal.IsAllTrue returns exactly 1.0; any other
        /// number, or null, gives false. This conversion also lets a raster stand directly in an if
        /// condition.
        /// </summary>
        public static implicit operator bool(RASTER raster)
        {
            double? allTrue = RASTERcal.IsAllTrue(raster);
            if (allTrue == 1.0)
                { return true;}
            return false;
        }
        /// <summary>
        /// Builds a non-null constant raster of 1 or 0 with type, category and unit all 0. Its name
        /// uses the counter value from before the constructor increments it.
        /// </summary>
        public static implicit operator RASTER(bool val)
        {
            if (val)
                return new RASTER("RASTER" + ID, 0, 0, 0, false, 1);
            else
                return new RASTER("RASTER" + ID, 0, 0,0, false, 0);
        }
        /// <summary>
        /// Gives the constant for a uniform raster and null for a grid. IsNull is not checked here,
        /// but null rasters are built without a value, so they also give null.
        /// </summary>
        public static implicit operator double? (RASTER rster)
        {
            if (rster.AreAllTheSame) // Single value, not map
                return rster.SameValue;
            return null;
        }
        /// <summary>
        /// A non-null number becomes a constant raster. Null becomes a null raster, because the
        /// four-argument constructor call keeps the default isNull of true.
        /// </summary>
        public static implicit operator RASTER(double? val)
        {
            if (val != null)
                return new RASTER("RASTER" + ID, 0, 0, 0, false, val);
            return new RASTER("RASTER" + ID, 0, 0, 0);
        }
        /// <summary>
        /// Same rule as the double? conversion. The double? in SameValue becomes a VALUE through
        /// the conversion that VALUE provides, and a non-uniform grid gives null.
        /// </summary>
        public static implicit operator VALUE(RASTER rster)
        {
            if (rster.AreAllTheSame)
                return rster.SameValue;
            return null;
        }
        /// <summary>
        /// A VALUE that is not null becomes a constant through its double? cast; a null VALUE gives
        /// a null raster.
        /// </summary>
        public static implicit operator RASTER(VALUE val)
        {
            if (!val.IsNull)
                return new RASTER("RASTER" + ID, 0, 0, 0, false, (double?)val);
            return new RASTER("RASTER" + ID, 0, 0, 0);
        }
        /// <summary>
        /// Returns Filepath, so a file grid converts to its path and a constant or null raster
        /// converts to the empty string.
        /// </summary>
        public static implicit operator string(RASTER raster)
        {
            return raster.Filepath;
        }
        /// <summary>
        /// Both branches create a null raster, because the four-argument call keeps isNull true,
        /// and the null path of the private constructor passes VARIBLES a null name. The text
        /// itself is therefore never stored. A null string throws NullReferenceException at Trim.
        /// </summary>
        public static implicit operator RASTER(string text)
        {
            if (string.IsNullOrEmpty(text.Trim()))
                return new RASTER(text, 0, 0, 0);
            return new RASTER("RASTER" + ID, 0, 0, 0);
        }
        /// <summary>
        /// Keeps the base hashing so that it agrees with Equals below.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Turns away null and otherwise defers to the base Equals. Because == is overloaded to
        /// build a cell-by-cell comparison raster, this method is how two RASTER objects are
        /// compared as objects.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (base.Equals(obj))
                return true;
            return false;
        }
        #endregion

        #region mothermap Equation

        /// <summary>
        /// Overwrite of the Tostring method
        /// </summary>
        /// <returns>Mother-map note use this to preview mothermap/rasterType for debugging. </returns>
        public override string ToString()
        {
            // The variable text is fetched before the switch, so VARIBLES is queried even when the
            // result is "NULL". A null result from GetVariable becomes the empty string through
            // Convert.ToString.
            string baseText = Convert.ToString(VARIBLES.GetVariable(this, (byte)13));

            switch (RASTERType)
            {
                // A null raster type prints "NULL" whatever the stored text is.
                case null:
                    return "NULL";
                // Only text that is exactly the lower-case "true" prints TRUE, so "True" or "1"
                // prints FALSE.
                case 12:
                    //TRUE or FALSE will display on screen, TRUE and FALSE Map will be sinificantly reduse display traffic
                    if (baseText == "true")
                        return "TRUE";
                    else
                        return "FALSE";
                // Every other type, including the 0 that constants and null results start with,
                // prints the stored text unchanged.
                default:
                    return baseText;
            }
        }
        #endregion

        #region mathematic algebra
        //+            
        public static RASTER operator +(RASTER raster)
        {
            // Returns the same instance, not a copy, so disposing the result also removes the
            // operand from VARIBLES.
            return raster;
        }
        /// <summary>
        /// The outcomes are tried in order. A non-null constant plus a number adds directly, so a
        /// constant 3 plus 2 gives a constant 5. A grid goes to RASTERcal.AddMapValue, and a null
        /// operand yields a null raster. The constant built here gets type, category and unit 0, so
        /// the operand's codes are not carried over.
        /// </summary>
        public static RASTER operator +(RASTER raster, double? secondVal)
        {
            if (!raster.IsNull && raster.AreAllTheSame && secondVal != null)
            {
                double? val = raster.SameValue + secondVal;
                return new RASTER("RASTER" + ID, 0, 0, 0, false, val);
            }
            if (!raster.IsNull && secondVal != null)
                return RASTERcal.AddMapValue(raster, secondVal);

            // A null raster or a null number yields a null raster.
            return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit);
        }
        /// <summary>
        /// Addition commutes, so a grid reuses AddMapValue with the operands swapped. Unlike the
        /// form above, the constant result here copies the raster's type and unit codes.
        /// </summary>
        public static RASTER operator +(double? val, RASTER raster)
        {
            if (!raster.IsNull && raster.AreAllTheSame && val != null)
            {
                double? value = raster.SameValue + val;
                return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit, false, value);
            }
            if (!raster.IsNull && val != null)
                return RASTERcal.AddMapValue(raster, val);
            return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit);
        }
        /// <summary>
        /// Returns a string, not a raster. A non-null constant contributes its value formatted with
        /// the current culture, and anything else contributes its Filepath. A constant 2.5 plus "m"
        /// gives "2.5m", while a null raster contributes only its Filepath, which is empty for
        /// rasters not read from a file.
        /// </summary>
        public static string operator +(RASTER raster, string second)
        {
            if (!raster.IsNull && raster.AreAllTheSame)
                return raster.SameValue + second;
            return raster.Filepath + second;
        }
        /// <summary>
        /// Same rule as above, with the string in front.
        /// </summary>
        public static string operator +(string first, RASTER raster)
        {
            if (!raster.IsNull && raster.AreAllTheSame)
                return first + raster.SameValue;
            return first + raster.Filepath;
        }
        /// <summary>
        /// Both constants add directly and keep the first operand's codes. A constant first with a
        /// grid second reroutes to the double? + raster operator. Two non-null grids, including a
        /// grid first with a constant second, go to AddMapMap. If only one side is null, the result
        /// is a null raster with the other side's codes; if both are null, it uses the first side's
        /// codes.
        /// </summary>
        public static RASTER operator +(RASTER first, RASTER second)
        {
            if (!first.IsNull && first.AreAllTheSame && !second.IsNull && second.AreAllTheSame)
            {
                double? val = first.SameValue + second.SameValue;
                return new RASTER("RASTER" + ID, (byte?)first.RASTERType, (byte)first.UnitCat, (byte)first._Unit, false, val);
            }
            if (!first.IsNull && first.AreAllTheSame && !second.IsNull)
            {
                return first.SameValue + second;
            }
            if (!first.IsNull && !second.IsNull)
            {
                return RASTERcal.AddMapMap(first, second);
            }
            if (!first.IsNull)
            {
                return new RASTER("RASTER" + ID, first.RASTERType, (byte)first.UnitCat, (byte)first._Unit);
            }
            if (!second.IsNull)
            {
                return new RASTER("RASTER" + ID, second.RASTERType, (byte)second.UnitCat, (byte)second._Unit);
            }
            return new RASTER("RASTER" + ID, first.RASTERType, (byte)first.UnitCat, (byte)first._Unit);
        }

        //-
        public static RASTER operator -(RASTER raster)
        {
            // Negation always calls RASTERcal, even for a constant, by multiplying by -1 as the
            // value operand; the int literal is widened to double?.
            return RASTERcal.MultipyValueMap(-1, raster);
        }
        /// <summary>
        /// Subtraction does not commute, so each operand order has its own RASTERcal routine. Here
        /// the raster is the minuend: a constant 10 minus 4 gives 6.
        /// </summary>
        public static RASTER operator -(RASTER raster, double? secondVal)
        {
            if (!raster.IsNull && raster.AreAllTheSame && secondVal != null)
            {
                double? val = raster.SameValue - secondVal;
                return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit, false, val);
            }
            if (!raster.IsNull && secondVal != null)
                return RASTERcal.MinusMapValue(raster, secondVal);
            return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit);
        }
        /// <summary>
        /// Here the number is the minuend: 10 minus a constant 4 gives 6, and a grid goes to
        /// MinusValueMap with the number first.
        /// </summary>
        public static RASTER operator -(double? val, RASTER raster)
        {
            if (!raster.IsNull && raster.AreAllTheSame && val != null)
            {
                double? value = val - raster.SameValue;
                return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit, false, value);
            }
            if (!raster.IsNull && val != null)
                return RASTERcal.MinusValueMap(val, raster);
            return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit);
        }
        /// <summary>
        /// A constant first operand reaches the double? minus raster operator, which keeps the
        /// order first minus second. When both sides are null, the result has the default codes of
        /// 0.
        /// </summary>
        public static RASTER operator -(RASTER first, RASTER second)
        {
            if (!first.IsNull && first.AreAllTheSame && !second.IsNull && second.AreAllTheSame)
            {
                double? val = first.SameValue - second.SameValue;
                return new RASTER("RASTER" + ID, (byte?)first.RASTERType, (byte)first.UnitCat, (byte)first._Unit, false, val);
            }
            if (!first.IsNull && first.AreAllTheSame && !second.IsNull)
                return first.SameValue - second;
            if (!first.IsNull && !second.IsNull)
                return RASTERcal.MinusMapMap(first, second);
            if (!first.IsNull)
                return new RASTER("RASTER" + ID, first.RASTERType, (byte)first.UnitCat, (byte)first._Unit);
            if (!second.IsNull)
                return new RASTER("RASTER" + ID, second.RASTERType, (byte)second.UnitCat, (byte)second._Unit);
            return new RASTER("RASTER" + ID);
        }
        //*
        public static RASTER operator *(RASTER raster, double? secondVal)
        {
            // A constant 2.5 times 4 gives a constant 10 with the raster's codes. A null number or
            // a null raster gives a null raster with those same codes.
            if (!raster.IsNull && raster.AreAllTheSame && secondVal != null)
            {
                double? val = raster.SameValue * secondVal;
                return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit, false, val);
            }
            if (!raster.IsNull && secondVal != null)
                return RASTERcal.MultipyMapValue(raster, secondVal);
            return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit);
        }
        /// <summary>
        /// Multiplication commutes, but this order has its own MultipyValueMap, the routine that
        /// unary minus also relies on.
        /// </summary>
        public static RASTER operator *(double? val, RASTER raster)
        {
            if (!raster.IsNull && raster.AreAllTheSame && val != null)
            {
                double? value = val * raster.SameValue;
                return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit, false, value);
            }
            if (!raster.IsNull && val != null)
                return RASTERcal.MultipyValueMap(val, raster);
            return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit);
        }
        /// <summary>
        /// A constant first with a grid second reroutes to the double? * raster operator; otherwise
        /// this follows the same case order as raster + raster.
        /// </summary>
        public static RASTER operator *(RASTER first, RASTER second)
        {
            if (!first.IsNull && first.AreAllTheSame && !second.IsNull && second.AreAllTheSame)
            {
                double? val = first.SameValue * second.SameValue;
                return new RASTER("RASTER" + ID, (byte?)first.RASTERType, (byte)first.UnitCat, (byte)first._Unit, false, val);
            }
            if (!first.IsNull && first.AreAllTheSame && !second.IsNull)
                return first.SameValue * second;
            if (!first.IsNull && !second.IsNull)
                return RASTERcal.MultipyMapMap(first, second);
            if (!first.IsNull)
                return new RASTER("RASTER" + ID, first.RASTERType, (byte)first.UnitCat, (byte)first._Unit);
            if (!second.IsNull)
                return new RASTER("RASTER" + ID, second.RASTERType, (byte)second.UnitCat, (byte)second._Unit);
            return new RASTER("RASTER" + ID);
        }
        //  /
        public static RASTER operator /(RASTER raster, double? secondVal)
        {
            // The fast path follows IEEE double rules, so a constant 5 divided by 0 gives positive
            // infinity and 0 divided by 0 gives NaN, with no exception. A null operand gives a
            // null raster with default codes of 0, not the raster's codes.
            if (!raster.IsNull && raster.AreAllTheSame && secondVal != null)
            {
                double? val = raster.SameValue / secondVal;
                return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit, false, val);
            }
            if (!raster.IsNull && secondVal != null)
                return RASTERcal.DividMapValue(raster, secondVal);
            return new RASTER("RASTER" + ID);
        }
        /// <summary>
        /// Here the number is the dividend: 1 divided by a constant 4 gives 0.25, and a grid goes
        /// to DividValueMap.
        /// </summary>
        public static RASTER operator /(double? val, RASTER raster)
        {
            if (!raster.IsNull && raster.AreAllTheSame && val != null)
            {
                double? value = val / raster.SameValue;
                return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit, false, value);
            }
            if (!raster.IsNull && val != null)
                return RASTERcal.DividValueMap(val, raster);
            return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit);
        }
        /// <summary>
        /// A constant first operand reaches the double? / raster operator, which keeps it as the
        /// dividend.
        /// </summary>
        public static RASTER operator /(RASTER first, RASTER second)
        {
            if (!first.IsNull && first.AreAllTheSame && !second.IsNull && second.AreAllTheSame)
            {
                double? val = first.SameValue / second.SameValue;
                return new RASTER("RASTER" + ID, (byte?)first.RASTERType, (byte)first.UnitCat, (byte)first._Unit, false, val);
            }
            if (!first.IsNull && first.AreAllTheSame && !second.IsNull)
                return first.SameValue / second;
            if (!first.IsNull && !second.IsNull)
                return RASTERcal.DividMapMap(first, second);
            if (!first.IsNull)
                return new RASTER("RASTER" + ID, first.RASTERType, (byte)first.UnitCat, (byte)first._Unit);
            if (!second.IsNull)
                return new RASTER("RASTER" + ID, second.RASTERType, (byte)second.UnitCat, (byte)second._Unit);
            return new RASTER("RASTER" + ID);
        }
        //	^
        public static RASTER operator ^(RASTER raster, double? secondVal)
        {
            // ^ is overloaded as power, not exclusive or: constant 2 ^ 3 gives 8, and -8 ^ (1/3.0)
            // gives NaN. C# still ranks ^ below + and *, so 2 * r ^ 2 parses as (2 * r) ^ 2.
            if (!raster.IsNull && raster.AreAllTheSame && secondVal != null)
            {
                double? val = Math.Pow((double)(raster.SameValue), (double)(secondVal));
                return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit, false, val);
            }
            if (!raster.IsNull && secondVal != null)
                return RASTERcal.PowerMapValue(raster, secondVal);
            return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit);
        }
        /// <summary>
        /// Here the number is the base, so 2 ^ a constant 10 gives 1024. A null operand gives a
        /// null raster with default codes.
        /// </summary>
        public static RASTER operator ^(double? val, RASTER raster)
        {
            if (!raster.IsNull && raster.AreAllTheSame && val != null)
            {
                double? value = Math.Pow((double)(val), (double)(raster.SameValue));
                return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit, false, value);

            }
            if (!raster.IsNull && val != null)
                return RASTERcal.PowerValueMap(val, raster);
            return new RASTER("RASTER" + ID);
        }
        /// <summary>
        /// A constant base with a grid exponent reaches the double? ^ raster operator; two grids go
        /// to PowerMapMap.
        /// </summary>
        public static RASTER operator ^(RASTER first, RASTER second)
        {
            if (!first.IsNull && first.AreAllTheSame && !second.IsNull && second.AreAllTheSame)
            {
                double? val = Math.Pow((double)(first.SameValue), (double)(second.SameValue));
                return new RASTER("RASTER" + ID, (byte?)first.RASTERType, (byte)first.UnitCat, (byte)first._Unit, false, val);
            }
            if (!first.IsNull && first.AreAllTheSame && !second.IsNull)
                return first.SameValue ^ second;
            if (!first.IsNull && !second.IsNull)
                return RASTERcal.PowerMapMap(first, second);
            if (!first.IsNull)
                return new RASTER("RASTER" + ID, first.RASTERType, (byte)first.UnitCat, (byte)first._Unit);
            if (!second.IsNull)
                return new RASTER("RASTER" + ID, second.RASTERType, (byte)second.UnitCat, (byte)second._Unit);
            return new RASTER("RASTER" + ID, first.RASTERType, (byte)first.UnitCat, (byte)first._Unit);
        }

        //	%
        public static RASTER operator %(RASTER raster, double? secondVal)
        {
            // Uses the C# floating remainder, whose sign follows the dividend, so a constant -7 %
            // 3 gives -1 and a zero divisor gives NaN. Constant results in this form are built
            // with type, category and unit 0.
            if (!raster.IsNull && raster.AreAllTheSame && secondVal != null)
            {
                double? val = raster.SameValue % secondVal;
                return new RASTER("RASTER" + ID, 0, 0, 0, false, val);
            }
            if (!raster.IsNull && secondVal != null)
                return RASTERcal.RemainderMapValue(raster, secondVal);
            return new RASTER("RASTER" + ID);
        }
        /// <summary>
        /// Here the number is the dividend, so 7 % a constant 3 gives 1; a grid goes to
        /// RemainderValueMap.
        /// </summary>
        public static RASTER operator %(double? val, RASTER raster)
        {
            if (!raster.IsNull && raster.AreAllTheSame && val != null)
            {
                double? value = val % raster.SameValue;
                return new RASTER("RASTER" + ID, 0, 0, 0, false, value);
            }
            if (!raster.IsNull && val != null)
                return RASTERcal.RemainderValueMap(val, raster);
            return new RASTER("RASTER" + ID);
        }
        /// <summary>
        /// Two constants give a result with codes 0. A constant dividend with a grid divisor
        /// reaches the double? % raster operator, and a single null side gives a null raster with
        /// the other side's codes.
        /// </summary>
        public static RASTER operator %(RASTER first, RASTER second)
        {
            if (!first.IsNull && first.AreAllTheSame && !second.IsNull && second.AreAllTheSame)
            {
                double? val = first.SameValue % second.SameValue;
                return new RASTER("RASTER" + ID, 0, 0, 0, false, val);
            }
            if (!first.IsNull && first.AreAllTheSame && !second.IsNull)
                return first.SameValue % second;
            if (!first.IsNull && !second.IsNull)
                return RASTERcal.RemainderMapMap(first, second);
            if (!first.IsNull)
                return new RASTER("RASTER" + ID, first.RASTERType, (byte)first.UnitCat, (byte)first._Unit);
            if (!second.IsNull)
                return new RASTER("RASTER" + ID, second.RASTERType, (byte)second.UnitCat, (byte)second._Unit);
            return new RASTER("RASTER" + ID);
        }
        //	%
        #endregion

        #region Boolean Equation
        //	&
		public static RASTER operator &(RASTER raster, double? secondVal)
        {
            // Values act as truth values around 0.5, and the result is a constant 0 or 1 with the
            // raster's codes. In this form 0.5 or more counts as true, so 0.5 & 0.5 gives 1.
            if (!raster.IsNull && raster.AreAllTheSame && secondVal != null)
            {
                
                double? val;
                if (raster.SameValue >= 0.5 &&  secondVal >= 0.5)
                    val = 1;
                else
                    val = 0;
                return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit, false, val);
            }
            if (!raster.IsNull && secondVal != null)
                return RASTERcal.AndMapValue(raster, secondVal);
            return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit);
        }
        /// <summary>
        /// In this form a value must be strictly above 0.5 to count as true, so 0.5 &amp; 0.5 gives
        /// 0 while 0.6 &amp; 0.7 gives 1.
        /// </summary>
        public static RASTER operator &(double? val, RASTER raster)
        {
            if (!raster.IsNull && raster.AreAllTheSame && val != null)
            {
                double? value;
                if (val > 0.5 && raster.SameValue > 0.5)
                    value = 1;
                else
                    value = 0;

                return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit, false, value);
            }
            if (!raster.IsNull && val != null)
                return RASTERcal.AndValueMap(val, raster);
            return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit);
        }
        /// <summary>
        /// Two constants use the strict threshold above 0.5. C# binds relational operators tighter
        /// than &amp;, so r1 &gt; 2 &amp; r2 &lt; 5 combines the two comparison rasters cell by
        /// cell.
        /// </summary>
        public static RASTER operator &(RASTER first, RASTER second)
        {
            if (!first.IsNull && first.AreAllTheSame && !second.IsNull && second.AreAllTheSame)
            {
                double? val;
                if (first.SameValue > 0.5 && second.SameValue > 0.5)
                    val = 1;
                else
                    val = 0;
                return new RASTER("RASTER" + ID, first.RASTERType, (byte)first.UnitCat, (byte)first._Unit, false, val);
            }
            if (!first.IsNull && first.AreAllTheSame && !second.IsNull)
                return first.SameValue & second;
            if (!first.IsNull && !second.IsNull)
                return RASTERcal.AndMapMap(first, second);
            if (!first.IsNull)
                return new RASTER("RASTER" + ID, first.RASTERType, (byte)first.UnitCat, (byte)first._Unit);
            if (!second.IsNull)
                return new RASTER("RASTER" + ID, second.RASTERType, (byte)second.UnitCat, (byte)second._Unit);
            return new RASTER("RASTER" + ID);
        }
        //	&

        //	|
        public static RASTER operator |(bool? first, RASTER raster)
        {
            // The left operand is a bool?, so true on its own makes the result 1. Otherwise the
            // constant counts as true at 0.5 or more, so false | 0.5 gives 1. For a grid, the
            // bool? itself is passed to OrMapValue.
            if (!raster.IsNull && raster.AreAllTheSame && first != null)
            {
                double? val;
                if (first == true || raster.SameValue >= 0.5)
                    val = 1;
                else
                    val = 0;

                return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit, false, val);
            }
            if (!raster.IsNull && first != null)
                return RASTERcal.OrMapValue(raster, first);
            return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit);
        }
        /// <summary>
        /// With a number on the left, a side counts as true only when it is strictly above 0.5, so
        /// 0.5 | 0.5 gives 0 and 0.2 | 0.9 gives 1.
        /// </summary>
        public static RASTER operator |(double? val, RASTER raster)
        {
            if (!raster.IsNull && raster.AreAllTheSame && val != null)
            {
                double? value;
                if (val > 0.5 || raster.SameValue > 0.5)
                    value = 1;
                else
                    value = 0;
                return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit, false, value);
            }
            if (!raster.IsNull && val != null)
                return RASTERcal.OrValueMap(val, raster);
            return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit);
        }
        /// <summary>
        /// A constant first with a grid second reroutes to the double? | raster operator, because
        /// SameValue is a double?.
        /// </summary>
        public static RASTER operator |(RASTER first, RASTER second)
        {
            if (!first.IsNull && first.AreAllTheSame && !second.IsNull && second.AreAllTheSame)
            {
                double? val;
                if (first.SameValue > 0.5 || second.SameValue > 0.5)
                    val = 1;
                else
                    val = 0;
                return new RASTER("RASTER" + ID, first.RASTERType, (byte)first.UnitCat, (byte)first._Unit, false, val);
            }
            if (!first.IsNull && first.AreAllTheSame && !second.IsNull)
                return first.SameValue | second;
            if (!first.IsNull && !second.IsNull)
                return RASTERcal.OrMapMap(first, second);
            if (!first.IsNull)
                return new RASTER("RASTER" + ID, first.RASTERType, (byte)first.UnitCat, (byte)first._Unit);
            if (!second.IsNull)
                return new RASTER("RASTER" + ID, second.RASTERType, (byte)second.UnitCat, (byte)second._Unit);
            return new RASTER("RASTER" + ID);
        }
        //	|

        //	==
        public static RASTER operator ==(RASTER raster, double? secondVal)
        {
            // Returns a raster of 0 or 1 rather than a bool, using exact double equality, so a
            // constant holding 0.1 + 0.2 compared with 0.3 gives 0.
            if (!raster.IsNull && raster.AreAllTheSame && secondVal != null)
            {
                double? val;
                if (raster.SameValue == secondVal)
                    val = 1;
                else
                    val = 0;
                return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit, false, val);
            }
            if (!raster.IsNull && secondVal != null)
                return RASTERcal.EqualityMapValue(raster, secondVal);
            return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit);
        }
        /// <summary>
        /// Mirror of the form above; a grid goes to EqualityValueMap with the number first.
        /// </summary>
        public static RASTER operator ==(double? val, RASTER raster)
        {
            if (!raster.IsNull && raster.AreAllTheSame && val != null)
            {
                double? value;
                if (val == raster.SameValue)
                    value = 1;
                else
                    value = 0;
                return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit, false, value);
            }
            if (!raster.IsNull && val != null)
                return RASTERcal.EqualityValueMap(val, raster);
            return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit);
        }
        /// <summary>
        /// A constant first with a grid second calls EqualityValueMap directly with the constant. A
        /// grid first with a constant second goes to EqualityMapMap.
        /// </summary>
        public static RASTER operator ==(RASTER first, RASTER second)
        {
            double? secondVal;
            if (!first.IsNull && first.AreAllTheSame && !second.IsNull && second.AreAllTheSame)
            {
                double? val;
                if (first.SameValue == second.SameValue)
                    val = 1;
                else
                    val = 0;
                return new RASTER("RASTER" + ID, first.RASTERType, (byte)first.UnitCat, (byte)first._Unit, false, val);
            }
            if (!first.IsNull && first.AreAllTheSame && !second.IsNull)
            {
                secondVal = first.SameValue;
                return RASTERcal.EqualityValueMap(secondVal, second);
            }
            if (!first.IsNull && !second.IsNull)
                return RASTERcal.EqualityMapMap(first, second);
            if (!first.IsNull)
                return new RASTER("RASTER" + ID, first.RASTERType, (byte)first.UnitCat, (byte)first._Unit);
            if (!second.IsNull)
                return new RASTER("RASTER" + ID, second.RASTERType, (byte)second.UnitCat, (byte)second._Unit);
            return new RASTER("RASTER" + ID);
        }
        /// <summary>
        /// Comparing with a bool? gives a bool? answer about the whole raster. A constant matches
        /// true only when it is exactly 1 and false only when exactly 0, so 0.7 == true gives
        /// false. A grid asks AreAllTrue or AreAllFalse, and a null raster or a null check gives
        /// null.
        /// </summary>
        public static bool? operator ==(RASTER raster, bool? check)
        {
            if (!raster.IsNull && raster.AreAllTheSame && check != null)
            {
                if (raster.SameValue == 1 && check == true)
                    return true;
                else if (raster.SameValue == 0 && check == false)
                    return true;
                else
                    return false;
            }
            if (!raster.IsNull && check != null)
            {
                if (check == true)
                    return RASTERcal.AreAllTrue(raster);
                else
                    return RASTERcal.AreAllFalse(raster);
            }
            return null;
        }
        /// <summary>
        /// Same rule as above, with the bool? on the left.
        /// </summary>
        public static bool? operator ==(bool? check, RASTER raster)
        {
            if (!raster.IsNull && raster.AreAllTheSame && check != null)
            {
                if (raster.SameValue == 1 && check == true)
                    return true;
                else if (raster.SameValue == 0 && check == false)
                    return true;
                else
                    return false;
            }
            if (!raster.IsNull && check != null)
            {
                if (check == true)
                    return RASTERcal.AreAllTrue(raster);
                else
                    return RASTERcal.AreAllFalse(raster);
            }
            return null;
        }
        //	==

        //	!=
        public static RASTER operator !=(RASTER raster, double? secondVal)
        {
            // C# requires == and != overloads to come in pairs with matching operand types, so
            // each form here mirrors an == form. The result is 1 where the values differ, so a
            // constant 3 != 4 gives 1.
            if (!raster.IsNull && raster.AreAllTheSame && secondVal != null)
            {
                double? val;
                if (raster.SameValue != secondVal)
                    val = 1;
                else
                    val = 0;
                return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit, false, val);
            }
            if (!raster.IsNull && secondVal != null)
                return RASTERcal.InequalityMapValue(raster, secondVal);
            return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit);
        }
        /// <summary>
        /// Mirror of the form above; a grid goes to InequalityValueMap with the number first.
        /// </summary>
        public static RASTER operator !=(double? val, RASTER raster)
        {
            if (!raster.IsNull && raster.AreAllTheSame && val != null)
            {
                double? value;
                if (val != raster.SameValue)
                    value = 1;
                else
                    value = 0;
                return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit, false, value);
            }
            if (!raster.IsNull && val != null)
                return RASTERcal.InequalityValueMap(val, raster);
            return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit);
        }
        /// <summary>
        /// A constant first with a grid second calls InequalityValueMap with the constant; other
        /// grid pairs go to InequalityMapMap.
        /// </summary>
        public static RASTER operator !=(RASTER first, RASTER second)
        {
            double? secondVal;
            if (!first.IsNull && first.AreAllTheSame && !second.IsNull && second.AreAllTheSame)
            {
                double? val;
                if (first.SameValue != second.SameValue)
                    val = 1;
                else
                    val = 0;
                return new RASTER("RASTER" + ID, first.RASTERType, (byte)first.UnitCat, (byte)first._Unit, false, val);
            }
            if (!first.IsNull && first.AreAllTheSame && !second.IsNull)
            {
                secondVal = first.SameValue;
                return RASTERcal.InequalityValueMap(secondVal, second);
            }
            if (!first.IsNull && !second.IsNull)
                return RASTERcal.InequalityMapMap(first, second);
            if (!first.IsNull)
                return new RASTER("RASTER" + ID, first.RASTERType, (byte)first.UnitCat, (byte)first._Unit);
            if (!second.IsNull)
                return new RASTER("RASTER" + ID, second.RASTERType, (byte)second.UnitCat, (byte)second._Unit);
            return new RASTER("RASTER" + ID);
        }
        /// <summary>
        /// A constant 0 compared with true gives true, and a constant 1 compared with false gives
        /// true. Any other constant, such as 0.7, gives false for both checks. A grid compared with
        /// true asks AreAllFalse, and compared with false asks AreAllTrue.
        /// </summary>
        public static bool? operator !=(RASTER raster, bool? check)
        {
            if (!raster.IsNull && raster.AreAllTheSame && check != null)
            {
                if (raster.SameValue == 0 && check == true)
                    return true;
                else if (raster.SameValue == 1 && check == false)
                    return true;
                else
                    return false;
            }
            if (!raster.IsNull && check != null)
            {
                if (check == true)
                    return RASTERcal.AreAllFalse(raster);
                else
                    return RASTERcal.AreAllTrue(raster);
            }
            return null;
        }
        /// <summary>
        /// Same rule as above, with the bool? on the left.
        /// </summary>
        public static bool? operator !=(bool? check, RASTER raster)
        {
            if (!raster.IsNull && raster.AreAllTheSame && check != null)
            {
                if (raster.SameValue == 0 && check == true)
                    return true;
                else if (raster.SameValue == 1 && check == false)
                    return true;
                else
                    return false;
            }
            if (!raster.IsNull && check != null)
            {
                if (check == true)
                    return RASTERcal.AreAllFalse(raster);
                else
                    return RASTERcal.AreAllTrue(raster);
            }
            return null;
        }
        //	!=

        //	>
        public static RASTER operator >(RASTER raster, double? secondVal)
        {
            // C# requires > and < to be declared as a pair, and likewise >= and <=. The result is
            // 1 only where the raster is strictly greater, so a constant 5 > 5 gives 0.
            if (!raster.IsNull && raster.AreAllTheSame && secondVal != null)
            {
                double? val;
                if (raster.SameValue > secondVal)
                    val = 1;
                else
                    val = 0;
                return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit, false, val);
            }
            if (!raster.IsNull && secondVal != null)
                return RASTERcal.GreaterMapValue(raster, secondVal);
            return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit);
        }
        /// <summary>
        /// With the number first, a grid goes to GreaterValueMap, which keeps the number on the
        /// left of the comparison.
        /// </summary>
        public static RASTER operator >(double? val, RASTER raster)
        {
            if (!raster.IsNull && raster.AreAllTheSame && val != null)
            {
                double? value;
                if (val > raster.SameValue)
                    value = 1;
                else
                    value = 0;
                return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit, false, value);
            }
            if (!raster.IsNull && val != null)
                return RASTERcal.GreaterValueMap(val, raster);
            return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit);
        }
        /// <summary>
        /// A constant first with a grid second calls GreaterValueMap with the constant as the left
        /// side, so the order is kept. Two grids, or a grid first with a constant second, go to
        /// GreaterMapMap.
        /// </summary>
        public static RASTER operator >(RASTER first, RASTER second)
        {
            double? secondVal;
            if (!first.IsNull && first.AreAllTheSame && !second.IsNull && second.AreAllTheSame)
            {
                double? val;
                if (first.SameValue > second.SameValue)
                    val = 1;
                else
                    val = 0;
                return new RASTER("RASTER" + ID, first.RASTERType, (byte)first.UnitCat, (byte)first._Unit, false, val);
            }
            if (!first.IsNull && first.AreAllTheSame && !second.IsNull)
            {
                secondVal = first.SameValue;
                return RASTERcal.GreaterValueMap(secondVal, second);
            }
            if (!first.IsNull && !second.IsNull)
                return RASTERcal.GreaterMapMap(first, second);
            if (!first.IsNull)
                return new RASTER("RASTER" + ID, first.RASTERType, (byte)first.UnitCat, (byte)first._Unit);
            if (!second.IsNull)
                return new RASTER("RASTER" + ID, second.RASTERType, (byte)second.UnitCat, (byte)second._Unit);
            return new RASTER("RASTER" + ID);
        }
        //	>

        //	>=
        public static RASTER operator >=(RASTER raster, double? secondVal)
        {
            // This comparison includes equality, so a constant 5 >= 5 gives 1.
            if (!raster.IsNull && raster.AreAllTheSame && secondVal != null)
            {
                double? val;
                if (raster.SameValue >= secondVal)
                    val = 1;
                else
                    val = 0;
                return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit, false, val);
            }
            if (!raster.IsNull && secondVal != null)
                return RASTERcal.GreaterOrEqualMapValue(raster, secondVal);
            return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit);
        }
        /// <summary>
        /// A grid goes to GreaterOrEqualValueMap with the number kept on the left.
        /// </summary>
        public static RASTER operator >=(double? val, RASTER raster)
        {
            if (!raster.IsNull && raster.AreAllTheSame && val != null)
            {
                double? value;
                if (val >= raster.SameValue)
                    value = 1;
                else
                    value = 0;
                return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit, false, value);
            }
            if (!raster.IsNull && val != null)
                return RASTERcal.GreaterOrEqualValueMap(val, raster);
            return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit);
        }
        /// <summary>
        /// A constant first with a grid second calls GreaterOrEqualValueMap with the constant as
        /// the left side.
        /// </summary>
        public static RASTER operator >=(RASTER first, RASTER second)
        {
            double? secondVal;
            if (!first.IsNull && first.AreAllTheSame && !second.IsNull && second.AreAllTheSame)
            {
                double? val;
                if (first.SameValue >= second.SameValue)
                    val = 1;
                else
                    val = 0;
                return new RASTER("RASTER" + ID, first.RASTERType, (byte)first.UnitCat, (byte)first._Unit, false, val);
            }
            if (!first.IsNull && first.AreAllTheSame && !second.IsNull)
            {
                secondVal = first.SameValue;
                return RASTERcal.GreaterOrEqualValueMap(secondVal, second);
            }
            if (!first.IsNull && !second.IsNull)
                return RASTERcal.GreaterOrEqualMapMap(first, second);
            if (!first.IsNull)
                return new RASTER("RASTER" + ID, first.RASTERType, (byte)first.UnitCat, (byte)first._Unit);
            if (!second.IsNull)
                return new RASTER("RASTER" + ID, second.RASTERType, (byte)second.UnitCat, (byte)second._Unit);
            return new RASTER("RASTER" + ID);
        }
        //	>=

        //	<
        public static RASTER operator <(RASTER raster, double? secondVal)
        {
            // Strict comparison: a constant 4 < 5 gives 1 and 5 < 5 gives 0.
            if (!raster.IsNull && raster.AreAllTheSame && secondVal != null)
            {
                double? val;
                if (raster.SameValue < secondVal)
                    val = 1;
                else
                    val = 0;
                return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit, false, val);
            }
            if (!raster.IsNull && secondVal != null)
                return RASTERcal.LessMapValue(raster, secondVal);
            return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit);
        }
        /// <summary>
        /// A grid goes to LessValueMap with the number kept on the left.
        /// </summary>
        public static RASTER operator <(double? val, RASTER raster)
        {
            if (!raster.IsNull && raster.AreAllTheSame && val != null)
            {
                double? value;
                if (val < raster.SameValue)
                    value = 1;
                else
                    value = 0;
                return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit, false, value);
            }
            if (!raster.IsNull && val != null)
                return RASTERcal.LessValueMap(val, raster);
            return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit);
        }
        /// <summary>
        /// A constant first with a grid second calls LessValueMap with the constant as the left
        /// side; other grid pairs go to LessMapMap.
        /// </summary>
        public static RASTER operator <(RASTER first, RASTER second)
        {
            double? secondVal;
            if (!first.IsNull && first.AreAllTheSame && !second.IsNull && second.AreAllTheSame)
            {
                double? val;
                if (first.SameValue < second.SameValue)
                    val = 1;
                else
                    val = 0;
                return new RASTER("RASTER" + ID, first.RASTERType, (byte)first.UnitCat, (byte)first._Unit, false, val);
            }
            if (!first.IsNull && first.AreAllTheSame && !second.IsNull)
            {
                secondVal = first.SameValue;
                return RASTERcal.LessValueMap(secondVal, second);
            }
            if (!first.IsNull && !second.IsNull)
                return RASTERcal.LessMapMap(first, second);
            if (!first.IsNull)
                return new RASTER("RASTER" + ID, first.RASTERType, (byte)first.UnitCat, (byte)first._Unit);
            if (!second.IsNull)
                return new RASTER("RASTER" + ID, second.RASTERType, (byte)second.UnitCat, (byte)second._Unit);
            return new RASTER("RASTER" + ID);
        }
        //	<

        //	<=
        public static RASTER operator <=(RASTER raster, double? secondVal)
        {
            // Includes equality, so a constant 5 <= 5 gives 1.
            if (!raster.IsNull && raster.AreAllTheSame && secondVal != null)
            {
                double? val;
                if (raster.SameValue <= secondVal)
                    val = 1;
                else
                    val = 0;
                return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit, false, val);
            }
            if (!raster.IsNull && secondVal != null)
                return RASTERcal.LessOrEqualMapValue(raster, secondVal);
            return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit);
        }
        /// <summary>
        /// A grid goes to LessOrEqualValueMap with the number kept on the left.
        /// </summary>
        public static RASTER operator <=(double? val, RASTER raster)
        {
            if (!raster.IsNull && raster.AreAllTheSame && val != null)
            {
                double? value;
                if (val <= raster.SameValue)
                    value = 1;
                else
                    value = 0;
                return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit, false, value);
            }
            if (!raster.IsNull && val != null)
                return RASTERcal.LessOrEqualValueMap(val, raster);
            return new RASTER("RASTER" + ID, raster.RASTERType, (byte)raster.UnitCat, (byte)raster._Unit);
        }
        /// <summary>
        /// A constant first with a grid second calls LessOrEqualValueMap with the constant as the
        /// left side; other grid pairs go to LessOrEqualMapMap.
        /// </summary>
        public static RASTER operator <=(RASTER first, RASTER second)
        {
            double? secondVal;
            if (!first.IsNull && first.AreAllTheSame && !second.IsNull && second.AreAllTheSame)
            {
                double? val;
                if (first.SameValue <= second.SameValue)
                    val = 1;
                else
                    val = 0;
                return new RASTER("RASTER" + ID, first.RASTERType, (byte)first.UnitCat, (byte)first._Unit, false, val);
            }
            if (!first.IsNull && first.AreAllTheSame && !second.IsNull)
            {
                secondVal = first.SameValue;
                return RASTERcal.LessOrEqualValueMap(secondVal, second);
            }
            if (!first.IsNull && !second.IsNull)
                return RASTERcal.LessOrEqualMapMap(first, second);
            if (!first.IsNull)
                return new RASTER("RASTER" + ID, first.RASTERType, (byte)first.UnitCat, (byte)first._Unit);
            if (!second.IsNull)
                return new RASTER("RASTER" + ID, second.RASTERType, (byte)second.UnitCat, (byte)second._Unit);
            return new RASTER("RASTER" + ID);
        }
        //	<=
        #endregion

        #region Memory Management/ Garbage Collection/ Dispose

        /// <summary>
        /// This Dispose method IMP for when Doing Raster Cal and Geoproccessing
        /// </summary>
        public void Dispose()
        {
            // Removes the raster from VARIBLES through Dispose(true), then stops the finalizer
            // from running the same removal again.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Dispose when recycled
        /// </summary>
        /// <param name="Diposing"></param>
        protected void Dispose(bool Diposing)
        {
            // The guard makes a second call skip the removal. The disposing flag is never read, so
            // the finalizer path also calls VARIBLES.Remove.
            if (!this.IsDisposed)
            {

                VARIBLES.Remove(this);
            }
            this.IsDisposed = true;
        }

        /// <summary>
        /// C# Destructor 
        /// </summary>
        ~RASTER()
        {
            // Runs only for rasters that were never disposed explicitly, because Dispose
            // suppresses finalization; it then calls VARIBLES.Remove on the finalizer thread.
            this.Dispose(false);
        }

        #endregion

        #region  Raster Building :

        /// <summary>
        /// Creating a Raster object from an RASTER
        /// </summary>
        private RASTER(string mapname, byte? RasterType = 0, byte unitcat = 0, byte unit = 0, bool isNull = true,
            double? Same_Value = null)
        {
            
            // header.Unit receives the text for the given category and code straight away, even
            // for null results.
            this.header.Unit = UNIT.TEXT(unitcat, unit);
            // RASTERType may be null, which ToString prints as "NULL"; UnitCat and _Unit always
            // receive non-null bytes here.
            this.RASTERType = RasterType;
            this.UnitCat = unitcat;
            this._Unit = unit;

            this.IsNull = isNull;

            // Any non-null value makes the raster uniform, 0 included, so the false constant from
            // the bool conversion is a uniform 0 rather than a grid.
            if (Same_Value == null)
            {
                this.AreAllTheSame = false;
            }
            else
            {
                this.AreAllTheSame = true;
                this.SameValue = Same_Value;
            }

            // ex is passed by reference to VARIBLES.Add and then to SaveVariable, so if Add
            // replaces it, SaveVariable receives the replacement.
            object ex = new object();


            // The raster joins VARIBLES before its value is saved; Dispose later undoes this
            // through VARIBLES.Remove.
            VARIBLES.Add(this, ref ex);


            // Only a non-null raster passes its mapname to SaveVariable; a null result is saved
            // with a null name, although its type is still passed.
            if (!isNull)
            {
                this.IsNull = false;
                VARIBLES.SaveVariable(this, mapname, RASTERType, ref ex);
            }
            else
            {
                this.IsNull = true;
                VARIBLES.SaveVariable(this, (string)null, RASTERType, ref ex);
            }
            // The counter moves only after registration, so the name the caller built from ID is
            // one less than this raster's UniqueID.
            ID++;
            rasterId = ID;

        }
        #endregion
    }
}
