/*
 * Reclassifies an ASCII grid file: each data cell is replaced by the name of the value range it
 * falls in, and the header lines are copied through unchanged. mapclassify resolves the input,
 * builds a Classifymap, and registers the written file as a raster variable when the job succeeds.
 * Classifymap's constructor does all of the work. It opens a modal progress dialog whose work
 * handler, createClassifymap, parses the class list and streams the input into the output. The
 * outcome comes back through the iscanceled and goterror fields, which are set by the dialog
 * result and by the handler.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Linq;
namespace NORRARIO
{
        public partial class Interpreter
        {
            /// <summary>
            /// The input may be a raster variable name or a path. When IsRaster accepts it, the
            /// variable's stored value is used as the input path instead. NoDatas is passed through
            /// unchanged. Leaving it at -9999 lets the grid's own NODATA_value header decide the
            /// fill value.
            /// </summary>
            public void mapclassify(string InputMap, string OutputMap, string classes, double NoDatas = -9999)
            {
                try
                {
                    if (IsRaster(InputMap))
                    {
                        InputMap = GetVariable(InputMap, 0, 0).value;
                    }
                    // Constructing Classifymap runs the whole job. Its constructor shows the
                    // progress dialog modally, so this line returns only after the output is
                    // written, cancelled or failed.
                    Classifymap map1 = new Classifymap(InputMap, OutputMap, classes, NoDatas);
                    // The output is registered as a raster variable under its file name without
                    // extension, only when the dialog reported neither a cancel nor an error.
                    if (!map1.iscanceled && !map1.goterror)
                        SaveVariable(Path.GetFileNameWithoutExtension(OutputMap), OutputMap, TYPE.Raster, 0, 0);
                }
                catch (Exception ex)
                {
                    // Any failure, including one raised while resolving the variable, is rethrown
                    // as a plain Exception. It carries the original message plus a hint about
                    // parameters and format.
                    throw new Exception(ex.Message + "\r\nPlease check if classify function is missing it's input parameters or data  well-format. ");
                }
            }
            /// <summary>
            /// Holds one classification job. All work starts in the constructor, and the caller
            /// reads the outcome back through iscanceled and goterror.
            /// </summary>
            public class Classifymap
            {
                string _inputmap = "";
                string _outputmap ="" ;
                /// <summary>
                /// Class list text such as "2:10=1;10:20=2". Entries are split on ';' or ',', and
                /// each is written as min:max=name.
                /// </summary>
                string _Classifylist;
                string _tableseparator="";
                /// <summary>
                /// Fill value, written for cells that match no class or that equal this value.
                /// -9999 doubles as "not given": only then does a NODATA_value header line replace
                /// it.
                /// </summary>
                double _NoData=-9999;
                public bool iscanceled = false;//flag for brak process
                public bool goterror = false;//flag for brak process
                /// <summary>
                /// Progress dialog that hosts createClassifymap and receives its progress reports.
                /// </summary>
                private frmProgress fr = null;
                public Classifymap(string inputmap, string outputmap, string Classes,double NoData=-9999)
                {
                    _inputmap = inputmap;
                    _outputmap = outputmap;
                    _Classifylist = Classes;
                    _NoData = NoData;
                      // fr is still null when the constructor runs, so each job gets its own new
                      // dialog.
                      if (fr == null || fr.IsDisposed)
                    {
                        fr = new frmProgress();
                    }
                    // createClassifymap becomes the dialog's work handler. It receives the dialog
                    // as sender and reports progress through it.
                    fr.DoWork += this. createClassifymap;
                    fr.Text = "Processing Classify...";
                    fr.Argument = false;
                    fr.totalprogress = 0;

                    // Showprogress blocks until the dialog closes. Cancel sets iscanceled. An
                    // error sets goterror and shows fr.Result.Error.Message. A normal close leaves
                    // both flags as createClassifymap set them.
                    switch (Showprogress(fr))
                    {
                        case ProgressSatus.CancelbyUser:
                            MessageBox.Show("Operation has been cancelled");
                            iscanceled = true;
                            break;
                        case ProgressSatus.Error:
                            goterror = true;
                            MessageBox.Show("Exception:" + Environment.NewLine + fr.Result.Error.Message);
                            break;
                        case ProgressSatus.Inprogress:
                            break;
                        case ProgressSatus.None:
                            break;
                        case ProgressSatus.Finished:
                            break;
                        default:
                            break;
                    }
                }
                /// <summary>
                /// Maps the dialog result: Cancel gives CancelbyUser and Abort gives Error. Every
                /// other result, including OK, gives Finished, so Inprogress and None never come
                /// from here.
                /// </summary>
                private ProgressSatus Showprogress(frmProgress form)
                {
                    DialogResult dialogResult = form.ShowDialog();
                    if (dialogResult == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return ProgressSatus.CancelbyUser;
                    }
                    else if (dialogResult == System.Windows.Forms.DialogResult.Abort)
                    {
                        return ProgressSatus.Error;
                    }
                    else
                    {
                        return ProgressSatus.Finished;
                    }
                }

                /// <summary>
                /// Runs a fresh dialog with the same settings and result handling as the
                /// constructor, but attaches no work handler to it.
                /// </summary>
                private void strartjob()
                {
                    frmProgress form = new frmProgress();
                                       form.Text = "Processing Classify...";
                    form.Argument = false;
                    form.totalprogress = 0;
                    switch (Showprogress(form))
                    {
                        case ProgressSatus.CancelbyUser:
                            MessageBox.Show("Operation has been cancelled");
                            iscanceled = true;
                            break;
                        case ProgressSatus.Error:
                            goterror = true;
                            MessageBox.Show("Exception:" + Environment.NewLine + form.Result.Error.Message);
                            break;
                        case ProgressSatus.Inprogress:
                            break;
                        case ProgressSatus.None:
                            break;
                        case ProgressSatus.Finished:
                            break;
                        default:
                            break;
                    }
                }
                /// <summary>
                /// Works in two phases. First it parses _Classifylist into three index-aligned
                /// lists. Then it streams the grid line by line, copying header lines and replacing
                /// every data cell with a class name or the fill value. Every early return leaves
                /// goterror true, so mapclassify does not register the output.
                /// </summary>
                public void createClassifymap(
frmProgress sender, // Object sending the event.
System.ComponentModel.DoWorkEventArgs e)// 
                {

                    string filename = Path.GetFileName(_outputmap);
                    // Stays set until the output has been written in full.
                    goterror = true;

                    // newval is the fill text; cval holds the text chosen for the current cell.
                    string newval = _NoData.ToString();
                    string cval = newval;

                    // The first five lines of the grid are header lines; line 6 is a header line
                    // when it holds NODATA_value, and a data row otherwise.
                    int pscanline = 6, curprogress = 0;
                    List<double> minvalue = new List<double>();
                    List<double> maxvalue = new List<double>();
                    List<string> classificatoinname = new List<string>();
                    // A missing file only shows a message here and execution continues. File.Open
                    // below then throws, and its catch reports a second error.
                    if (!File.Exists(_inputmap))
                    {
                        MessageBox.Show("The specified file '" + _inputmap + "' is invalid or does not exist");
                        goterror = true;
                    }
                    try
                    {

                        minvalue.Clear(); maxvalue.Clear(); classificatoinname.Clear();

                        string[] rowitem = _Classifylist.Replace(";", ",").Split(',');
                        foreach (var item in rowitem)
                        {
                            var v = item.Split('=');
                            if (v.Length == 2)
                            {
                                classificatoinname.Add(v[1].TrimStart().TrimEnd());
                                // A left side that does not split into exactly two parts around
                                // ':' stops the job with the format message.
                                var v4 = v[0].Split(':');
                                if (v4.Length == 2)
                                {
                                    minvalue.Add(Convert.ToDouble(v4[0].TrimStart().TrimEnd()));
                                    maxvalue.Add(Convert.ToDouble(v4[1].TrimStart().TrimEnd()));
                                }
                                else
                                {
                                    MessageBox.Show("Error while processing '" + filename + "' :\n" + " Classes  not well formated:' example:\n" +
                                " 2 to 10=class1 =>      2:10=1  ");
                                    return;
                                }

                            }
                            else
                            {
                                MessageBox.Show("Error while processing '" + filename + "' :\n" + " Classes  not well formated:' example:\n" +
                                " 2 to 10=class1 =>      2:10=1  ");
                                return;
                            }

                        }

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error while processing '" + filename + "' :\n" + ex.ToString() + ex.StackTrace);
                        return;
                    }

                    if (minvalue.Count < 1)
                    {
                        MessageBox.Show("Error while processing '" + filename + "' :\n" + " no class found for Classify");
                        return;
                    }

                    // The three lists must line up by index: position i holds one class's min, max
                    // and name.
                    if (minvalue.Count != maxvalue.Count || minvalue.Count != maxvalue.Count || minvalue.Count != classificatoinname.Count)
                    {
                        MessageBox.Show("Error while processing '" + filename + "' :\n" + " Classes  not well formated:' example:\n" +
                            " 2 to 10=class1 =>      2:10=1  ");
                        return;
                    }
                    //Creation of STREAM for output
                    try
                    {
                        // Processes pending window messages before the read loop starts.
                        System.Windows.Forms.Application.DoEvents();
                        long j = 0;
                        // The input is opened with FileShare.ReadWrite, so another handle open for
                        // writing does not block the read. The output is created or overwritten as
                        // ASCII text.
                        using (var fs = File.Open(_inputmap, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        using (BufferedStream bs = new BufferedStream(fs))
                        using (StreamReader reader = new StreamReader(bs))
                        using (StreamWriter writer = new StreamWriter(_outputmap, false, (new ASCIIEncoding())))
                        {
                            while (!reader.EndOfStream)
                            {

                                var line = reader.ReadLine().TrimEnd().TrimStart();
                                string newmapline = "";

                                j++;
                                if (j > pscanline || (j == pscanline && !line.ToUpper().StartsWith("NODATA_VALUE")))//data
                                {
                                    newmapline = "";
                                    foreach (var item in line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))//handling extra more than one space
                                    {
                                        // Reset for each cell, so a value outside every class, or
                                        // equal to _NoData, is written as the fill text.
                                        cval = newval;
                                        var tcurrentcell = Convert.ToDouble(item.TrimStart().TrimEnd());

                                        var iend = minvalue.Count - 1;
                                        // Every class is tested, and a later match overrides an
                                        // earlier one. Ranges are half-open [min,max) except the
                                        // last, which also includes max. With 0:10=A,10:20=B: 9.5
                                        // gives A, 10 gives B, 20 gives B, and 25 gives the fill
                                        // text.
                                        for (int i = 0; i < minvalue.Count; i++)
                                        {

                                            if (minvalue[i] <= tcurrentcell && maxvalue[i] > tcurrentcell && tcurrentcell != _NoData && i < iend)
                                            {
                                                cval = classificatoinname[i].ToString();
                                            }
                                            if (minvalue[i] <= tcurrentcell && maxvalue[i] >= tcurrentcell && tcurrentcell != _NoData && i == iend)
                                            {
                                                cval = classificatoinname[i].ToString();
                                            }
                                        }
                                        // Each value gets a leading space; TrimStart on write
                                        // removes the first one, leaving single-space separation.
                                        newmapline = newmapline + " " + cval;

                                    }

                                    writer.WriteLine(newmapline.TrimStart());
                                }
                                else if (j < pscanline)
                                {
                                    newmapline = line;
                                    writer.WriteLine(newmapline);

                                }
                                else if (j == pscanline && line.ToUpper().StartsWith("NODATA_VALUE"))
                                {
                                    newmapline = line;
                                    // Adopts the header's value only when _NoData is still -9999.
                                    // Example: "NODATA_value -32768" sets it to -32768. That value
                                    // becomes the fill text and is excluded from classification
                                    // for the rest of the file.
                                    if (line.Trim().Split(' ').Length > 1 && _NoData == -9999)
                                    {
                                        this._NoData = Convert.ToDouble(line.Split(' ')[line.Trim().Split(' ').Length - 1]);
                                        newval = _NoData.ToString();
                                    }
                                    writer.WriteLine(newmapline);
                                }

                                // The percentage is the share of input bytes consumed.
                                // StreamReader reads ahead in blocks, so it can run ahead of the
                                // line being written. The dialog is updated only when the
                                // whole-number percentage changes.
                                int progressPercentage = Convert.ToInt32(reader.BaseStream.Position * 100 / reader.BaseStream.Length);
                                if (curprogress != progressPercentage && curprogress != progressPercentage)
                                {
                                    curprogress = progressPercentage;
                                    sender.SetProgress(progressPercentage, "Progressing " + progressPercentage.ToString() + " / 100  classify map(" + filename + ")");
                                }
                            }
                            reader.Close();
                            writer.Close();
                        }

                        // Final 100% report. goterror is cleared only here, after both streams
                        // have closed without an exception.
                        sender.SetProgress(100, " classify  " + 100 + " / 100 '" + filename);
                        goterror = false;

                        // Short pause after the last update, before the dialog is disposed.
                        Thread.Sleep(80);
                        sender.Dispose();
                    }

                    catch (Exception ex)
                    {
                        goterror = true;
                        MessageBox.Show("Error occurred while Classify processing '" + filename + "' :\n" + ex.Message);
                    }

    }

            }

        
    }
}
