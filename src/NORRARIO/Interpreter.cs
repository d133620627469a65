/*
 * Keeps the variable store of a script interpreter, with one typed dictionary per value kind,
 * filled with built-in names when the interpreter is constructed. Scripts read a value through
 * GetVariable, which returns it as a VAR holding a string value and a type. They write one back
 * through SaveVariable or DefineVariable, which convert the string into the matching dictionary
 * and raise UpdatVarValues so listeners can refresh. ResultType picks the type of a combined or
 * conditional result from its operand types. Eval is the entry point for one line: it pads the
 * line with '#' terminators, then runs Shuntingyard and Parse under the invariant culture, and
 * turns an Error result into an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NORRARIO;
using System.Diagnostics;
using Microsoft.Scripting.Hosting;
using Microsoft.Scripting;
using Microsoft.Scripting.Utils;
using IronPython;
using System.Collections;
using System.IO;
using System.Security;
using System.Reflection.Emit;
using System.Resources;
using System.Diagnostics.SymbolStore;

namespace NORRARIO
{
    public partial class Interpreter 
    {
        /// <summary>
        /// Type of a script value. Parse pushes identifiers as Unknown, which PrepareforApply
        /// resolves as Variable: the two are the same.
        /// </summary>
        public enum TYPE
        {
            Unknown, Variable = Unknown, Bool, Integer, Double, Constant, String, Raster, Vector, List, ListIndex,
            Null, Void, Error, FlowControl, GotoLine, Pause
        }

        public enum MathMode
        {
            Void
        }

        internal enum ProgressSatus
        {
            CancelbyUser,
            Error,
            Inprogress,
            None,
            Finished
        }

        #region -- Defination --
        public delegate void CalcVariableDelegate(object sender, EventArgs e); 
        /// <summary>
        /// Each value kind has its own dictionary keyed by name. Lookups probe these dictionaries
        /// in a fixed order, so a name stored in two of them resolves to whichever is checked
        /// first.
        /// </summary>
        private Dictionary<string, bool> bools;
        private Dictionary<string, Dictionary<string, VAR>> dictionary;
        private Dictionary<string, double> doubles;
        private Dictionary<string, double> constants;
        private Dictionary<string, int> integers;
        private Dictionary<string, List<VAR>> lists;
        private Dictionary<string, string> strings;
        private Dictionary<string, string> rasters;
        private Dictionary<string, UnitInfo> units;
        private Dictionary<string, List<double>> vectors;
        public bool canceledbefor = false;
        const double SQTPI = 2.5066282746310007;
        public string workingdir = "";
        public string ResultMapName = "";
        public bool AvoidAutoDefine;
        public bool CaseSensitive;
        public bool Showtokens;
        public bool ShowPRNstring;
        public bool ShowPRNstages;
        internal RunNORRARIO Runner;

        public event CalcVariableDelegate UpdatVarValues;

        void LoadConstants()
        {
            // Each store is replaced with a new empty dictionary before seeding. Calling this
            // again therefore drops every script variable and leaves only the built-in names.
            bools = new Dictionary<string, bool>();
            dictionary = new Dictionary<string, Dictionary<string, VAR>>();
            lists = new Dictionary<string, List<VAR>>();
            doubles = new Dictionary<string, double>();
            constants = new Dictionary<string, double>();
            integers = new Dictionary<string, int>();
            strings = new Dictionary<string, string>();
            // Raster names are matched with OrdinalIgnoreCase, unlike the other dictionaries,
            // which use the default case-sensitive comparer. A raster saved as "Dem" is therefore
            // found as "DEM".
            rasters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            units = new Dictionary<string, UnitInfo>();
            vectors = new Dictionary<string, List<double>>();
            // Each unit entry is a default UnitInfo with only Abbr set. It is keyed by the
            // lowercase abbreviation, which is what IsUnit compares against after lowercasing its
            // argument.
            UnitInfo definition = default(UnitInfo);
            UnitInfo definition2 = default(UnitInfo);
            definition.Abbr = "cm";
            definition2.Abbr = "mm";
            units.Add("cm", definition);
            units.Add("mm", definition2);
            bools.Add("FALSE", false);
            bools.Add("TRUE", true);
            bools.Add("YES", true);
            bools.Add("NO", false);
            // The type keywords are also stored as ordinary variables with zero or empty values.
            // IsDefualt matches them case-insensitively, so SaveVariable silently ignores any
            // write to "DOUBLE", "Integer" and the like.
            doubles.Add("DOUBLE", 0.0);
            integers.Add("PRECISION", 10);
            integers.Add("INTEGER", 0);
            strings.Add("STRING", string.Empty);
            rasters.Add("RASTER", string.Empty);
            strings.Add("About", "This computer program has been written by Jan Peeters: jan.peeters@university.example");
            constants.Add("PI", Math.PI);
            constants.Add("EULER", 0.5772156649015329);
            constants.Add("E", Math.E);

            strings.Add("str1", "jan");
            strings.Add("str2", "peeters");
            integers.Add("testintegers", -256);
            if (UpdatVarValues != null)
                UpdatVarValues(this, new EventArgs());
        }

        /// <summary>
        /// These properties hand out the live dictionaries rather than copies. Edits made through
        /// them change interpreter state directly and skip the checks in SaveVariable and
        /// DefineVariable.
        /// </summary>
        public Dictionary<string, bool> Bools
        {
            get
            {
                return bools;
            }
        }
        public Dictionary<string, double> Doubles
        {
            get
            {
                return doubles;
            }
        }
        public Dictionary<string, double> Constants
        {
            get
            {
                return constants;
            }
        }
        public Dictionary<string, int> Integers
        {
            get
            {
                return integers;
            }
        }
        public Dictionary<string, string> Strings
        {
            get
            {
                return strings;
            }
        }
        public Dictionary<string, string> Rasters
        {
            get
            {
                return rasters;
            }
        }
        public Dictionary<string, List<double>> Vectors
        {
            get
            {
                return vectors;
            }
        }
        /// <summary>
        /// Index parsing works like this: "v[2]" becomes "v[2" once ']' is removed, and splitting
        /// on '[' gives name "v" and indexes {2}. "m[1,3]" gives indexes {1,3}. A non-numeric index
        /// makes int.Parse throw before the try block, so that exception reaches the caller
        /// directly.
        /// </summary>
        public void SaveVariable(string name, string val, TYPE TYPE, int CurLine, int CurCol)
        {
            int[] array = null;
            bool hasindex = false;
            if (name.EndsWith("]"))
            {
                // check for index
                string[] array2 = name.Replace("]", "").Split(new char[]
                {
                    '['
                });
                name = array2[0];
                if (array2.Length > 1)
                {
                    array = System.Array.ConvertAll<string, int>(
                        array2[1].Split(new char[]{','}),
                        delegate(string s){ return int.Parse(s);}
                    );
                    hasindex = true;
                }
            }
            if(name.Length == 0)
                ThrowError("can not save variable with empty name!", "Save Variable", CurLine, CurCol, "");
            
            try
            {
                // Reserved names such as "true" or "Pi" return here without any error, so
                // assigning to them has no effect.
                if (IsDefualt(name))
                {
                    return;
                }
                else
                {
                    switch (TYPE)
                    {
                        case TYPE.Bool:
                            bool temp = false;
                            // Only the exact strings "1", "True", "T" and "Yes" count as true.
                            // Lowercase "true" or "yes" stores false.
                            if (val == "1" || val == "True" || val == "T" || val == "Yes")
                                temp = true;
                            bools[name] = temp;
                            break;
                        case TYPE.Integer:
                            // A value such as "3.5" makes Convert.ToInt32 throw a FormatException.
                            // The outer catch reports that through ThrowError together with the
                            // stack trace.
                            integers[name] = Convert.ToInt32(val);
                            break;
                        case TYPE.Double:
                            doubles[name] = Convert.ToDouble(val);
                            break;
                        case TYPE.String:
                            strings[name] = val;
                            break;
                        case TYPE.Raster:
                            rasters[name] = val;
                            break;
                        case TYPE.Vector:
                            // SaveVector returns the list to store. For an indexed write it
                            // returns the same list it changed in place, so this assignment leaves
                            // the dictionary entry pointing at the same object.
                            vectors[name] = SaveVector(name,val, array, hasindex);
                            break;
                        case TYPE.Constant:
                            ThrowError("Can not change  value of '" + name + "', it is defined as constant!", "Save Variable", CurLine, CurCol, "");
                            break;
                        case TYPE.Unknown:
                            ThrowError("can not save variable [" + name + "], type is undefined!", "Save Variable", CurLine, CurCol,"");
                            break;
                    } // end - Switch
                    // The event is raised without a null check. The surrounding try lets the save
                    // succeed even when nothing is subscribed or a handler throws.
                    try
                    {
                        UpdatVarValues(this, new EventArgs());//update value list
                    }
                    catch { }
                }
            }
            catch (Exception e)
            {
                ThrowError("can not save variable [" + name + "]!"+e.StackTrace, "Save Variable", CurLine, CurCol, "");
            }
        }

        /// <summary>
        /// Without an index, the data must be tab-separated numbers: "1\t2.5\t3" becomes [1, 2.5,
        /// 3], the same format GetVariable produces when it joins a vector. Parsing follows the
        /// current culture, which Eval sets to invariant.
        /// </summary>
        List<double> SaveVector(string name,string data, int[] indexes, bool hasindex)
        {
            List<double> val = new List<double>();
            if (!hasindex)
            {
                val.AddRange(
                    Array.ConvertAll<string, double>(
                    data.Split('\t'),
                    delegate(string s) { return double.Parse(s); }));
                return val;
            }
            // Only the first index is used. The named vector must already exist and the index must
            // lie inside its bounds. Otherwise the lookup or the assignment throws, and
            // SaveVariable's catch reports it.
            val = vectors[name];
            val[indexes[0]] = double.Parse(data);
            return val;            
        }
        /// <summary>
        /// Dictionary.Add throws ArgumentException when the name already exists in that store. That
        /// exception is not caught here, so redefining a name fails in the caller.
        /// </summary>
        public void DefineVariable(string name, TYPE TYPE, int CurLine, int CurCol, int noofcols = 1,int noofrows = 1)
        {

            bool flag = false;
            if (name.Length > 0)
            {
                switch (TYPE)
                {
                    // List and Null leave the flag false, as do Constant, Unknown and every other
                    // kind without a case. All of them end in the "can not define" error.
                    case TYPE.List:
                        break;
                    case TYPE.Null:
                        break;
                    case TYPE.Bool:
                        bools.Add(name, false);
                        flag = true;
                        break;
                    case TYPE.Integer:
                        integers.Add(name, 0);
                        flag = true;
                        break;
                    case TYPE.Double:
                        doubles.Add(name, 0.0);
                        flag = true;
                        break;
                    case TYPE.String:
                        strings.Add(name, "");
                        flag = true;
                        break;
                    case TYPE.Vector:
                        vectors.Add(name, new List<double>());
                        flag = true;
                        break;
                    case TYPE.Raster:
                        rasters.Add(name, "");
                        flag = true;
                        break;
                } // end-switch
            }
            if (!flag)
            {
                ThrowError("can not define variable [" + name + "]!", "Define Variable", CurLine, CurCol, "");
            }
            else if (UpdatVarValues != null)
            {
                UpdatVarValues(this, new EventArgs()); //update value list
            }
        }

        /// <summary>
        /// This is the type of a conditional result. When the condition value reads as true (the
        /// same strings SaveVariable accepts for Bool) the second type is chosen, otherwise the
        /// third. For example, "1" with Integer and String gives Integer.
        /// </summary>
        public TYPE ResultType(string Var1Value,TYPE TYPE2, TYPE TYPE3)
        {
            if (Var1Value == "1" || Var1Value == "True" || Var1Value == "True" || Var1Value == "T" || Var1Value == "Yes")
                return TYPE2;
            else
                return TYPE3;
        }

        /// <summary>
        /// A promotion table checked from top to bottom, where the first matching rule wins.
        /// Integer with Double gives Double in either order, Integer with Integer stays Integer,
        /// and a Bool first operand keeps Bool against any numeric type. Raster with String gives
        /// String, but String with Raster gives Raster. Pairs with no rule fall back to the first
        /// operand's type, so Vector with Integer gives Vector.
        /// </summary>
        public TYPE ResultType(TYPE TYPE1, TYPE TYPE2, int CurLine, int CurCol)
        {
            // Bool x Expr
            if (TYPE1 == TYPE.Bool && TYPE2 == TYPE.Bool)
                return TYPE.Bool;
            // The nested if falls through to the following rules when the inner test fails, so a
            // Double or Constant first operand is tested again under each later heading.
            if (TYPE1 == TYPE.Double || TYPE1 == TYPE.Constant)
                if (TYPE2 == TYPE.Bool) return TYPE.Bool;
            if (TYPE1 == TYPE.Integer && TYPE2 == TYPE.Bool)
                return TYPE.Bool;
            if (TYPE1 == TYPE.Raster && TYPE2 == TYPE.Bool)
                return TYPE.Raster;
            if (TYPE1 == TYPE.String && TYPE2 == TYPE.Bool)
                return TYPE.String;
            // Double x Expr
            if (TYPE1 == TYPE.Bool && TYPE2 == TYPE.Double)
                return TYPE.Bool;
            if (TYPE1 == TYPE.Double || TYPE1 == TYPE.Constant)
                if (TYPE2 == TYPE.Double) return TYPE.Double;
            if (TYPE1 == TYPE.Integer && TYPE2 == TYPE.Double)
                return TYPE.Double;
            if (TYPE1 == TYPE.Raster && TYPE2 == TYPE.Double)
                return TYPE.Raster;
            if (TYPE1 == TYPE.String && TYPE2 == TYPE.Double)
                return TYPE.String;
            // Integer x Expr
            if (TYPE1 == TYPE.Bool && TYPE2 == TYPE.Integer)
                return TYPE.Bool;
            if (TYPE1 == TYPE.Double || TYPE1 == TYPE.Constant)
                if (TYPE2 == TYPE.Integer) return TYPE.Double;
            if (TYPE1 == TYPE.Integer && TYPE2 == TYPE.Integer)
                return TYPE.Integer;
            if (TYPE1 == TYPE.Raster && TYPE2 == TYPE.Integer)
                return TYPE.Raster;
            if (TYPE1 == TYPE.String && TYPE2 == TYPE.Integer)
                return TYPE.String;
            // Raster x Expr
            if (TYPE1 == TYPE.Bool && TYPE2 == TYPE.Raster)
                return TYPE.Raster;
            if (TYPE1 == TYPE.Double || TYPE1 == TYPE.Constant)
                if (TYPE2 == TYPE.Raster) return TYPE.Raster;
            if (TYPE1 == TYPE.Integer && TYPE2 == TYPE.Raster)
                return TYPE.Raster;
            if (TYPE1 == TYPE.Raster && TYPE2 == TYPE.Raster)
                return TYPE.Raster;
            if (TYPE1 == TYPE.String && TYPE2 == TYPE.Raster)
                return TYPE.Raster;
            // String x Expr
            if (TYPE1 == TYPE.Bool && TYPE2 == TYPE.String)
                return TYPE.String;
            if (TYPE1 == TYPE.Double || TYPE1 == TYPE.Constant)
                if (TYPE2 == TYPE.String) return TYPE.String;
            if (TYPE1 == TYPE.Integer && TYPE2 == TYPE.String)
                return TYPE.String;
            if (TYPE1 == TYPE.Raster && TYPE2 == TYPE.String)
                return TYPE.String;
            if (TYPE1 == TYPE.String && TYPE2 == TYPE.String)
                return TYPE.String;
            // Vector x Expr
            if (TYPE1 == TYPE.Bool && TYPE2 == TYPE.Vector)
                return TYPE.Vector;
            if (TYPE1 == TYPE.Double || TYPE1 == TYPE.Constant)
                if (TYPE2 == TYPE.Vector) return TYPE.Vector;
            if (TYPE1 == TYPE.Vector && TYPE2 == TYPE.Vector)
                return TYPE.Vector;
            if (TYPE1 == TYPE.Integer && TYPE2 == TYPE.Vector)
                return TYPE.Vector;
            // Raster combined with Vector is the only pair that yields Error. It is reported
            // through ThrowError first.
            if (TYPE1 == TYPE.Raster && TYPE2 == TYPE.Vector)
            {
                ThrowError("Combination of vector and raster is not possible", "GetVariable", CurLine, CurCol, "");
                return TYPE.Error;
            }

            if (TYPE1 == TYPE.String && TYPE2 == TYPE.Vector)
                return TYPE.String;
            return TYPE1;
        }

        /// <summary>
        /// Constants report as TYPE.Constant, as in GetVariable, so SaveVariable refuses to change
        /// them. Any index suffix is stripped before lookup.
        /// </summary>
        public TYPE GetVariableType(string name)
        {
            if (name.EndsWith("]"))
            {
                string[] array = name.Replace("]", "").Split(new char[]
				{
					'['
				});
                name = array[0];
            }

            if (bools.ContainsKey(name))
                return TYPE.Bool;
            if (doubles.ContainsKey(name))
                return TYPE.Double;
            if (constants.ContainsKey(name))
                return TYPE.Constant;
            if (strings.ContainsKey(name))
                return TYPE.String;
            if (integers.ContainsKey(name))
                return TYPE.Integer;
            if (rasters.ContainsKey(name))
                return TYPE.Raster;
            if (vectors.ContainsKey(name))
                return TYPE.Vector;
            return TYPE.Unknown; //undefined
        }
        /// <summary>
        /// A bracketed name on a non-vector store loses its index and returns the plain scalar.
        /// Values always come back as strings: bools as "1" or "0", numbers formatted in the
        /// current culture.
        /// </summary>
        public VAR GetVariable(string name, int CurLine, int CurCol, bool isString = false)
        {
            VAR result;
            result = default(VAR);
            string[] array = null;
            bool flag = false;

            if (name.EndsWith("]"))
            {
                array = name.Replace("]", "").Split(new char[]
				{
					'['
				});
                name = array[0];
                if (array.Length > 1)
                    flag = true;
            }
            else
                if (isString)
                {
                    if (rasters.ContainsKey(name))
                    {
                        result.type = TYPE.Raster;
                        result.value = name;
                    }
                    else
                    {
                        result.type = TYPE.String;
                        result.value = name;
                    }
                    return result;
                }

            if (bools.ContainsKey(name))
            {
                result.type = TYPE.Bool;
                // Convert.ToInt16 turns the bool into 1 or 0, so a stored true reads back as "1".
                // SaveVariable also accepts "1" as true, so a bool written back keeps its value.
                result.value = ((!bools.ContainsKey(name)) ? "null" : Convert.ToInt16(bools[name]).ToString());
                result.Isnubberic = true;
                return result;
            }
            if (doubles.ContainsKey(name))
            {
                result.type = TYPE.Double;
                result.value = ((!doubles.ContainsKey(name)) ? "null" : doubles[name].ToString());
                result.Isnubberic = true;
                return result;
            }
            if (constants.ContainsKey(name))
            {
                result.type = TYPE.Constant;
                result.value = ((!constants.ContainsKey(name)) ? "null" : constants[name].ToString());
                result.Isnubberic = true;
                return result;
            }
            if (integers.ContainsKey(name))
            {
                result.type = TYPE.Integer;
                result.value = ((!integers.ContainsKey(name)) ? "null" : integers[name].ToString());
                result.Isnubberic = true;
                return result;
            }
            if (strings.ContainsKey(name))
            {
                result.type = TYPE.String;
                string temp = ((!strings.ContainsKey(name)) ? "null" : strings[name].ToString());
                if (temp == null)
                    temp = "";
                result.value = temp;
                result.Isstring = true;
                return result;
            }
            if (rasters.ContainsKey(name))
            {
                result.type = TYPE.Raster;
                // Temporary raster names of the form "$Temp_...$" are not looked up. They map to a
                // file in the working directory, for example "$Temp_3$" becomes workingdir +
                // "$Temp_3$.tmp". This relies on the separator the constructor appends to
                // workingdir.
                if (name.StartsWith("$Temp_") && name.EndsWith("$"))
                {
                    result.value = workingdir + name + ".tmp";
                }
                else
                {
                    result.value = ((!rasters.ContainsKey(name)) ? "null" : rasters[name].ToString());
                }
                result.Isstring = true;
                return result;
            }
            if (vectors.ContainsKey(name))
            {
                if (flag)
                {
                    int index = 0;
                    // A numeric index is used as written. Otherwise the index names an integer, or
                    // a double rounded by Convert.ToInt32 (2.5 becomes 2), and falls back to 0
                    // when neither exists. An index outside the list makes the element access
                    // throw.
                    if (Char.IsDigit(array[1][0]))
                        index = Convert.ToInt32(array[1]);
                    else
                        index = integers.ContainsKey(array[1]) ? integers[array[1]] : (doubles.ContainsKey(array[1]) ? Convert.ToInt32(doubles[array[1]]) : 0);
                    result.value = ((!vectors.ContainsKey(name)) ? "null" : vectors[name][index].ToString());
                    result.type = TYPE.Double;
                    result.Isnubberic = true;
                    return result;
                }
                // The whole vector is joined with tabs, which is the exact text SaveVector splits
                // when it is stored again without an index.
                result.type = TYPE.Vector;
                result.value = ((!vectors.ContainsKey(name)) ? "null" : string.Join("\t", (from p in vectors[name]
                                                                                           select p.ToString()).ToArray<string>()));  //Join with tab
                result.Isnubberic = true;
                return result;
            }
            // The throw after ThrowError means this method never returns a default VAR for a name
            // that is not in any store.
            ThrowError("[" + name + "] is undefined!", "GetVariable", CurLine, CurCol, "");
            throw new Exception("Can not get undefined variable named [" + name + "]!");
        }
        public bool IsRaster(string name)
        {
            return rasters.ContainsKey(name);
        }
        /// <summary>
        /// Reserved words are matched after lowercasing. YES, NO, EULER and PRECISION are seeded in
        /// LoadConstants but are not in this list.
        /// </summary>
        public bool IsDefualt(string name)
        {
            // not case sensitive
            switch (name.ToLower())
            {
                case "bool":
                    return true;
                case "double":
                    return true;
                case "integer":
                    return true;
                case "raster":
                    return true;
                case "string":
                    return true;
                case "vector":
                    return true;
                case "e": //euler 
                    return true;
                case "pi":
                    return true;
                case "false":
                    return true;
                case "true":
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Unlike the one-argument overload, this does not strip an index suffix, so "v[2]" is only
        /// found if stored under that full text. Listeners are notified before the check.
        /// </summary>
        public bool IsVarDefined(string name, TYPE TYPE)
        {
            if (UpdatVarValues != null)
                UpdatVarValues(this, new EventArgs());
            switch (TYPE)
            {
                case TYPE.Unknown:
                    return false;
                case TYPE.Bool:
                    return bools.ContainsKey(name);
                case TYPE.Constant:
                    return constants.ContainsKey(name);
                case TYPE.Double:
                    return doubles.ContainsKey(name);
                case TYPE.Integer:
                    return integers.ContainsKey(name);
                case TYPE.Raster:
                    return rasters.ContainsKey(name);
                case TYPE.String:
                    return strings.ContainsKey(name);
                case TYPE.Vector:
                    return vectors.ContainsKey(name);
                default:
                    return false;
            }
        }
        /// <summary>
        /// Unit keys are stored lowercase, so lowercasing the argument makes "CM" and "cm" both
        /// match.
        /// </summary>
        public bool IsUnit(string name)
        {
            return units.ContainsKey(name.ToLower());
        }
        public bool IsVarDefined(string name)
        {
            if (name.EndsWith("]"))
            {
                string[] names = name.Replace("]", "").Split('[');
                name = names[0];
            }
            if (bools.ContainsKey(name))
                return true;
            if (constants.ContainsKey(name))
                return true;
            if (doubles.ContainsKey(name))
                return true;
            if (integers.ContainsKey(name))
                return true;
            if (rasters.ContainsKey(name))
                return true;
            if (strings.ContainsKey(name))
                return true;
            if (vectors.ContainsKey(name))
                return true;
            return false;
        }
        
        #endregion

        /// <summary>
        /// Arguments are joined with a leading comma each, so values 3 and 4 give ",3,4". A name
        /// starting with '.' gets the type of the top operand as a prefix, for example ".len" over
        /// a Vector becomes "Vector.len". Peek throws InvalidOperationException when the operand
        /// stack is empty. The returned VAR is empty.
        /// </summary>
        internal VAR DoProperties(string funcoprate, List<VAR> anyarguments, ref Stack<VAR> operands,int lastOperandNo)
        {
            VAR result = new VAR();
            string arguments = "";
            foreach (VAR d in anyarguments)
                arguments += "," + d.value;

            if (funcoprate[0] == '.')
                funcoprate = operands.Peek().type + funcoprate;
            MessageBox.Show(">>>" + funcoprate + ">>>" + arguments);
            return result;
        }
        public Interpreter()
        {
            CaseSensitive = true;
            // Works in .NET and Mono.
            workingdir = System.IO.Path.GetDirectoryName(
                System.Windows.Forms.Application.ExecutablePath);
            
            // workingdir must end with a path separator.
            if (!workingdir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                workingdir += Path.DirectorySeparatorChar;
            }
            ResultMapName = "ResultMap";
            LoadConstants();
            Start();
        }
        public void Start()
        {
        }

        public VAR Eval(string inputexpress, ref List<string> TempVariables, int CurrentLine = 0)
        {
            // Blank lines are not expressions; they come back as FlowControl with an empty value so
            // callers can skip them.
            string temp = inputexpress.Trim();
            if(string.IsNullOrEmpty(temp))
            {
                // something wrong with the input express.
                return new VAR() { type = TYPE.FlowControl, value = "" };
            }
            // Terminators are padded as follows: "a=1" becomes "a=1##" and "a=1#" becomes "a=1##".
            // Text already ending in "##" also ends in '#', so it gains a third one. The padding
            // is applied to the untrimmed input, not to the trimmed copy used for the blank check.
            if (!inputexpress.EndsWith("##") && !inputexpress.EndsWith("#"))
            {
                temp = inputexpress + "##";
            }
            else
                if (inputexpress.EndsWith("#"))
                {
                    temp = inputexpress + "#";
                }
            VAR result = default(VAR);
            // Literals, variables and grids hold numbers with a '.' decimal point, so the line is
            // worked out in the invariant culture; the caller's culture comes back afterwards.
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            try
            {
                // The output of Shuntingyard is passed straight to Parse with the same line
                // number. TempVariables is passed by reference, so names added during the call
                // stay visible to the caller.
                result = Parse(
                    Shuntingyard(temp, ref TempVariables, CurrentLine), CurrentLine);
            }
            finally
            {
                // Restoring the culture in finally keeps the caller's culture even when
                // Shuntingyard or Parse throws.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
            // An Error result becomes an exception carrying the original input text, so callers
            // never receive a VAR typed Error from this method.
            if (result.type == TYPE.Error)
            {
                throw new Exception("Error in line ... '" + inputexpress + "'");
            }
            return result;
        }
    }   
}
