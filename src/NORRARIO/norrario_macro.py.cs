/*
 * Exposes NORRARIO operations as static calls for Python macros. It shares one Interpreter in the
 * public calc field, which the static constructor creates. Map operations such as routing, lookup,
 * classification, registering a raster and deleting one go through calc, and their outputs are
 * registered there as variables. The working directory and result name set on calc shape later
 * calls. Other members open forms, load embedded images or icons, or append lines to a text file.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Reflection;
using IronPython.Compiler;
using NORRARIO;

namespace norrario
{
    // Python macro class
    public static class macro
    {
        /// <summary>
        /// Python pages added through loadtoolbox. showeditor hands this same list to the editor it
        /// opens.
        /// </summary>
        private static System.Collections.Generic.List<Editortoolbox.code> _pythonpages;
        public static  NORRARIO.Interpreter calc;

        static macro()
        {
            _pythonpages = new List<Editortoolbox.code>();
            // calc is public, so callers may replace it later; every method uses whatever instance
            // the field holds at the time of the call.
            if (calc == null)
            {
                calc = new NORRARIO.Interpreter();
            }
        }
        // list of open python pages
        static internal List<Editortoolbox.code> toolbox
        {
            get { return _pythonpages; }
        }
        // loading user tools in the python page in the workspace
        public static void loadtoolbox(Editortoolbox.code pythonpage)
        {
            _pythonpages.Add(pythonpage);
        }
        public static Bitmap resourcesimage(string ImageName)
        {
            // Each call builds a new Bitmaps, which decodes every image resource in the assembly,
            // and looks the name up case-insensitively. It returns null when no resource has that
            // short name.
            Bitmaps _bitmaps = new Bitmaps(Assembly.GetExecutingAssembly());
            return _bitmaps[ImageName];
        }
        // Get icon picture from resource
        public static System.Drawing.Icon resourcesicon(string ImageName)
        {
            Bitmaps _bitmaps = new Bitmaps(Assembly.GetExecutingAssembly());
            // Both indexer calls read the same Bitmaps instance and so return the same Bitmap
            // object. White is therefore made transparent on the exact bitmap that GetHicon
            // converts. An unknown name gives null here and throws NullReferenceException.
            _bitmaps[ImageName].MakeTransparent(Color.White);
            IntPtr intPtr = _bitmaps[ImageName].GetHicon();
            return System.Drawing.Icon.FromHandle(intPtr);
        }
        /// <summary>
        /// Reuses the calculator of an open RunNORRARIO form, found by its exact Text and Tag values,
        /// and otherwise returns a fresh Interpreter.
        /// </summary>
        private static Interpreter getcalc()
        {
            try
            {
                RunNORRARIO getparentform = null;
                // The loop does not stop at a match, so if several forms match, the last one found
                // wins.
                foreach (Form frm in Application.OpenForms)
                {
                    if (frm.Text == "Loading..." && frm.Tag != null && frm.Tag.ToString() == "789123654")
                    {
                        getparentform = (RunNORRARIO)frm;
                    }

                }
                if (getparentform == null)
                {
                    return new Interpreter();
                }
                else
                {
                    if (getparentform.calc != null)
                    {
                        return getparentform.calc;
                    }
                    else
                    {
                        return new Interpreter();
                    }
                }

            }
            catch (System.Exception e)
            {
                // Any failure, such as a matching form that is not a RunNORRARIO and fails the
                // cast, reaches the caller as an ApplicationException.
                throw new ApplicationException(@"Error while processing '" + e + @"' :" + '\n' + e.Message + '\n' + e.Source);
            }

        }
        // calculate expression
        public static System.Object cal(string expression, string output = "Result")
        {
            try
            {
                List<string> errors = new List<string>();
                // Only the value of the evaluation result is returned; the errors that Eval
                // collects into the local list are dropped.
                return calc.Eval(expression, ref errors, 0).value;
            }
            catch (System.Exception e)
            {
                throw new ApplicationException(@"Error while processing '" + expression + @"' :" + '\n' + e.Message + '\n' + e.Source);
            }


        }
        // call routing method
        public static void Routing(string FlowdirMapname, string ValMapFile, string FlowAccMapname, string Outputrouting, string Opration)
        {
            DoRouting ro = new NORRARIO.DoRouting();
            // -9999 matches the NoData default that lookupmap uses.
            ro.Routing(FlowdirMapname, ValMapFile, FlowAccMapname, Outputrouting, Opration, -9999);
            // Registers the file DoRouting wrote (".asc" added when missing) as a raster named after
            // it, e.g. "c:\maps\q" becomes variable "q" on "c:\maps\q.asc".
            if (!Outputrouting.ToLower().EndsWith(".asc"))
                Outputrouting += ".asc";
            calc.SaveVariable(System.IO.Path.GetFileNameWithoutExtension(Outputrouting), Outputrouting,  NORRARIO.Interpreter.TYPE.Raster, 0,0);

        }
        //  to fix float errors in ascii files
        public static void FixAsciiErrors()
        {
            Try2FixErrors frm = new NORRARIO.Try2FixErrors();
            frm.ShowDialog();
        }
        public static void TableEditorShow()
        {
            TableEDITOR frm = new TableEDITOR();
            
            frm.ShowDialog();
        }
        public static void EditTable(string strPath)
        {
            TableEDITOR frm = new TableEDITOR();
            frm.loadfile(strPath);
            frm.ShowDialog();
        }

        // show the about form
        public static void About()
        {
            Editortoolbox.About frmabout = new Editortoolbox.About();
            frmabout.ShowDialog();
        }
        /// <summary>
        /// Returns the calibration result split on commas, so "a,b,c" gives three items. If either
        /// file name is blank or whitespace, a message box is shown and the list holds the single
        /// item "Wrong inputs".
        /// </summary>
        public static List<String> Optimize(string EstmateFile, string ObserveFile, int RoundTo, string CalibrationFile = "Calibration.txt")
        {
            //get current working directory
            string strPath = calc.workingdir;
            string calibrationTable = "Wrong inputs";
            if (EstmateFile.Trim().Length < 1) {
                MessageBox.Show("Estmated file could not be empty.");
            } else if (ObserveFile.Trim().Length < 1) {
                MessageBox.Show("Observe file could not be empty.");
            } else {
                // The calibration file name is combined with the working directory.
                calibrationTable = regression.ReadCalibdata(EstmateFile, ObserveFile, Path.Combine(strPath ?? "", CalibrationFile), RoundTo);
            }

            List<String> lstCalib = new List<String>();

            lstCalib.AddRange(calibrationTable.Split(','));
            return lstCalib;
        }
        public static void delmap(string mapname)
        {
           // Passing null to TrimStart and TrimEnd trims whitespace, and the name is then
           // lowercased: "  Dem " becomes "dem", the same form rastermap registers.
           mapname = mapname.TrimStart(null).TrimEnd(null).ToLower();
            calc.delraster(mapname).ToString();
        }
        public static void reseth2pl() 
        { 
           // Resets the state of the shared interpreter.
           calc.resetall();
        }
        public static void showcalculator() {
            bool foundit = false;
            // The calculator window is recognised by its Name together with the Tag "1385". Every
            // match is shown, and a new one is created only when none is open.
            foreach (Form frm in Application.OpenForms)
            {
                if (frm.Name == "formVars2012" && frm.Tag!=null && frm.Tag.ToString() == "1385")
                {
                    FormVariables frmcalc =(NORRARIO.FormVariables)frm;
                    frmcalc.Show();
                    foundit = true;
                }

            }
            if (!foundit) {
                // calc is passed by ref, so the form can reassign the shared field that every
                // method here uses.
                NORRARIO.FormVariables frmcalc =new NORRARIO.FormVariables(ref calc);
                frmcalc.Show();
            }
        }
        public static void hidecalculator()
        {
            // Hides every matching form; it does nothing when none is open.
            foreach (Form frm in Application.OpenForms)
            {
                if (frm.Name == "formVars2012" && frm.Tag != null && frm.Tag.ToString() == "1385")
                {
                    NORRARIO.FormVariables frmcalc = (NORRARIO.FormVariables)frm;
                    frmcalc.Hide();
                }
            }


        }

        public static void report(string filepath, string line)
        {
            // File.AppendText creates a missing file, so both branches add the line at the end of
            // the file.
            if (File.Exists(filepath))
            {
                using (StreamWriter w = File.AppendText(filepath))
                {

                    w.WriteLine(line);
                    w.Flush();
                    w.Close();

                }
            }
            else
            {
                using (StreamWriter w = File.AppendText(filepath))
                {

                    w.WriteLine(line);
                    w.Flush();
                    w.Close();

                }
            }


        }

        public static string rastermap(string path, string mapname)
        {
            // The normalized name is returned so that a script can use the exact variable name
            // stored, for example "dem" for " Dem ".
            mapname = mapname.TrimStart(null).TrimEnd(null).ToLower(); 
            calc.SaveVariable(mapname, path, NORRARIO.Interpreter.TYPE.Raster, 0,0);
            return mapname;
        }
        // set working directory
        public static void workingdir(string path)
        {
            // Map names are appended to it, so it ends with a path separator.
            calc.workingdir = path.EndsWith(Path.DirectorySeparatorChar.ToString()) ? path : path + Path.DirectorySeparatorChar;

        }
        // set result map name
        public static void result(string resultname)
        {
            // Trimmed and lowercased like the map names passed to rastermap and delmap.
            resultname = resultname.TrimStart(null).TrimEnd(null).ToLower(); 
            calc.ResultMapName = resultname;
        }
        // lookup map
        public static String lookupmap(string inputmap, string outputmap, string lookuptablefile, int namecolno, int keycolno, string tableseparator=",", double NoData = -9999)
        {
            
            try
            {
                inputmap = inputmap.TrimStart(null).TrimEnd(null);
                lookuptablefile = lookuptablefile.TrimStart(null).TrimEnd(null);
                // The output name is only trimmed, not lowercased. The return value is its file
                // name without extension, so "c:\out\lu.asc" returns "lu".
                calc.maplookup(inputmap.Trim(), outputmap.Trim(), lookuptablefile.Trim(), namecolno, keycolno, tableseparator, NoData, true);
                return Path.GetFileNameWithoutExtension(outputmap);
            }
            catch (System.Exception e)
            {
                // The stack trace is shown in a dialog, and the error is then rethrown wrapped, so
                // the calling script still stops with an exception.
                MessageBox.Show(e.StackTrace + "\r\nPlease check if any of functions is missing it's input parameters", "Calaculatoin error", MessageBoxButtons.OK, MessageBoxIcon.Error);


                throw new ApplicationException(@"Error while processing '" + e + @"' :" + '\n' + e.Message + '\n' + e.Source);
            }
        }
        public static String classify(string inputmap, string outputmap,string classes, double NoData)
        {

            try
            {
                inputmap = inputmap.TrimStart(null).TrimEnd(null);
                // The classes string is passed on to mapclassify without trimming or parsing.
                calc.mapclassify(inputmap.Trim(), outputmap.Trim(), classes, NoData);
                return Path.GetFileNameWithoutExtension(outputmap);
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.StackTrace + "\r\nPlease check if any of functions is missing it's input parameters", "Calaculatoin error", MessageBoxButtons.OK, MessageBoxIcon.Error);


                throw new ApplicationException(@"Error while processing '" + e + @"' :" + '\n' + e.Message + '\n' + e.Source);
            }
        }

        //Show .py editor
        public static void showeditor(string filename="")
        {
            
            
            string p = Application.ExecutablePath;
            string root = System.IO.Path.GetFileNameWithoutExtension(p);
            string path2 = System.IO.Path.GetDirectoryName(p);
            // The script folder is a directory beside the executable named after it, for example
            // "C:\app\norrario.exe" gives "C:\app\norrario". Directory.GetFiles throws if that
            // folder does not exist.
            string scriptpath = Path.Combine(path2, root);
            Editortoolbox.TableEditor editor = new Editortoolbox.TableEditor(toolbox);
            if (filename != "")
            {
                editor.open(filename);

            }
              //open .py files otherwise
            else
            {
                string path = Path.GetDirectoryName(Application.ExecutablePath);
                string[] files = System.IO.Directory.GetFiles(scriptpath);
                // Read the files.
                foreach (String file in files)
                {

                    // Matching ignores case, so ".PY" files also open; subfolders are not
                    // searched.
                    if (file.ToLower().EndsWith(".py"))
                    {
                        editor.open(file);
                    }
                }

            }
             // Opens modally, so the calling macro waits until the editor is closed.
             editor.ShowDialog();
        }

        internal static void Run(string pathpofpy)
        {




        }
    }
}
