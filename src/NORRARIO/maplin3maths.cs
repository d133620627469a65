/*
 * Applies 3x3 neighbourhood operations to raster rows held as space-separated text. mapcalc takes
 * three consecutive rows and pads each one with a no-data value at both ends. It then slides a
 * window along the middle row and sends each window either to inline formulas or to the helpers
 * calrealarea, calhillshade and CalcflowDir, which in turn calls windowcal. The result row comes
 * back as a string with a space before each value. readwindow pulls a three-line window from a
 * grid text file, and nextcell turns a flow-direction code into a neighbouring row and column. The
 * only state shared across calls is the static Cancel flag, which readwindow reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace NORRARIO
{
    /// <summary>
    /// Every calculation works only on the values passed in, so mapcalc can be called for any rows
    /// in any order. Only readwindow touches the Cancel flag.
    /// </summary>
    public static class maplin3maths
    {
        /// <summary>
        /// readwindow clears this at the start of each read and checks it on every line. When it is
        /// true, the read stops by throwing, and the catch returns an empty string without showing
        /// a message. Within this class it is only ever set to false.
        /// </summary>
        static bool Cancel = false;
        /// <summary>
        /// Computes one output row for the operation named in opration, with lind1, lind2 and lind3
        /// as the rows above, at and below the output row. All three rows must hold the same number
        /// of values, because the window indexes all three arrays at the same position. precision
        /// sets the decimals for every operation except FLOWDIR and ASPECT. Altitude and Azimuth
        /// are used by HILLSHADE only.
        /// </summary>
        public static string mapcalc(string lind1,
                                      string lind2,
                                      string lind3,
                                      string opration,
                                    double cellsiz,
                                      int precision,
                                      double novalues = -9999,
                                      double Altitude = 45,//altitude of the light source specified in degrees between 0 (horizon) and 90 (zenith)
                                      double Azimuth = 315  //azimuth of the light specified in degrees clockwise from north.
            )
        {
            // cel1 to cel9 hold the window in reading order: cel1-cel3 come from lind1, cel4-cel6
            // from lind2 and cel7-cel9 from lind3, with cel5 as the centre. They are overwritten
            // for every position before they are used.
            double cel1 = novalues;
            double cel2 = novalues;
            double cel3 = novalues;
            double cel4 = novalues;
            double cel5 = novalues;
            double cel6 = novalues;
            double cel7 = novalues;
            double cel8 = novalues;
            double cel9 = novalues;
            double dx = 0;
            double dy = 0;
            double fG = 0;
            double fSlope = 0;
            double fs = 0;
            double fR = 0;
            double fS = 0;
            double fXe = 0;
            double fYn = 0;
            double fZ = 0;
            double Aspect = 0;
            double hillshade = 0;
            // Each result is appended as a space followed by the value. So a non-empty result
            // starts with a space and holds one value for each value of lind2.
            String opresult = "";


            // Padding each row with a no-data value at both ends gives the first and last cells a
            // left and right neighbour. For example, lind2 "10 20 30" with novalues -9999 becomes
            // "-9999 10 20 30 -9999".
            string linetxt1 = novalues + " " + lind1.Trim() + " " + novalues;
            string linetxt2 = novalues + " " + lind2.Trim() + " " + novalues;
            string linetxt3 = novalues + " " + lind3.Trim() + " " + novalues;

            string[] arr1 = linetxt1.Trim().Split(' ');
            string[] arr2 = linetxt2.Trim().Split(' ');
            string[] arr3 = linetxt3.Trim().Split(' ');
            // cols is the index of the trailing pad, so each loop below runs from 1 to cols - 1
            // and visits every original value once. In the example above, arr2 has five tokens,
            // cols is 4 and the centres are 10, 20 and 30.
            int cols = arr2.Length - 1;
            int i = 0;
            int j = 0;
            int k = 0;

            // Operation names are matched case-sensitively. Every branch reads the same nine
            // cells. All branches except FLOWDIR write novalues when any of the nine is no-data,
            // so the padding makes the first and last output values no-data for those operations.
            switch (opration)
            {
                case "FLOWDIR"://flow direction calculation
                    for (i = 1; i < cols; i++)
                    {
                        // FLOWDIR has no no-data guard here. CalcflowDir itself returns no-data
                        // for a no-data centre and leaves no-data neighbours out of the direction
                        // choice.
                        cel1 = Convert.ToDouble(arr1[i - 1].Trim());
                        cel2 = Convert.ToDouble(arr1[i].Trim());
                        cel3 = Convert.ToDouble(arr1[i + 1].Trim());
                        cel4 = Convert.ToDouble(arr2[i - 1].Trim());
                        cel5 = Convert.ToDouble(arr2[i].Trim());
                        cel6 = Convert.ToDouble(arr2[i + 1].Trim());
                        cel7 = Convert.ToDouble(arr3[i - 1].Trim());
                        cel8 = Convert.ToDouble(arr3[i].Trim());
                        cel9 = Convert.ToDouble(arr3[i + 1].Trim());
                        opresult += " " + CalcflowDir(cel1, cel2, cel3, cel4, cel5, cel6, cel7, cel8, cel9, novalues);
                    }
                    break;
                case "SLOPE":

                    for (j = 1; j < cols; j++)
                    {
                        cel1 = Convert.ToDouble(arr1[j - 1].Trim());
                        cel2 = Convert.ToDouble(arr1[j].Trim());
                        cel3 = Convert.ToDouble(arr1[j + 1].Trim());
                        cel4 = Convert.ToDouble(arr2[j - 1].Trim());
                        cel5 = Convert.ToDouble(arr2[j].Trim());
                        cel6 = Convert.ToDouble(arr2[j + 1].Trim());
                        cel7 = Convert.ToDouble(arr3[j - 1].Trim());
                        cel8 = Convert.ToDouble(arr3[j].Trim());
                        cel9 = Convert.ToDouble(arr3[j + 1].Trim());
                        if (cel1 != novalues && cel2 != novalues && cel3 != novalues && cel4 != novalues && cel5 != novalues && cel6 != novalues && cel7 != novalues && cel8 != novalues && cel9 != novalues)
                        {
                            // dx and dy are the squared column-wise and row-wise differences, each
                            // weighting the middle row or column twice and dividing by 8 cell
                            // sizes. Take a surface rising 1 unit per cell to the right with
                            // cellsiz 1: the right column exceeds the left by 2 in each row,
                            // giving 8 / 8 = 1, so dx is 1 and dy is 0.
                            dx = Math.Pow(((cel3 + 2 * cel6 + cel9) - (cel1 + 2 * cel4 + cel7)) / (8 * cellsiz), 2);
                            dy = Math.Pow(((cel7 + 2 * cel8 + cel9) - (cel1 + 2 * cel2 + cel3)) / (8 * cellsiz), 2);
                            // Multiplying the gradient length by 100 gives a percent slope. The
                            // example above yields 100, and a flat window yields 0.
                            fSlope = 100 * Math.Sqrt(dx + dy);
                            opresult += " " + PostProcess(fSlope, precision);
                        }
                        else
                        {
                            opresult += " " + novalues;
                        }
                    }
                    break;
                case "REALAREA":

                    for (k = 1; k < cols; k++)
                    {
                        cel1 = Convert.ToDouble(arr1[k - 1].Trim());
                        cel2 = Convert.ToDouble(arr1[k].Trim());
                        cel3 = Convert.ToDouble(arr1[k + 1].Trim());
                        cel4 = Convert.ToDouble(arr2[k - 1].Trim());
                        cel5 = Convert.ToDouble(arr2[k].Trim());
                        cel6 = Convert.ToDouble(arr2[k + 1].Trim());
                        cel7 = Convert.ToDouble(arr3[k - 1].Trim());
                        cel8 = Convert.ToDouble(arr3[k].Trim());
                        cel9 = Convert.ToDouble(arr3[k + 1].Trim());
                        if (cel1 != novalues && cel2 != novalues && cel3 != novalues && cel4 != novalues && cel5 != novalues && cel6 != novalues && cel7 != novalues && cel8 != novalues && cel9 != novalues)
                        {
                            // calrealarea sums eight triangles around the centre. Because of the
                            // guard above, it only receives windows free of no-data.
                            fR = calrealarea(cellsiz, cel1, cel2, cel3, cel4, cel5, cel6, cel7, cel8, cel9, novalues);
                            opresult += " " + PostProcess(fR, precision);
                        }
                        else
                        {
                            opresult += " " + novalues;
                        }
                    }
                    break;
                case "YSLOPE":

                    for (j = 1; j < cols; j++)
                    {
                        cel1 = Convert.ToDouble(arr1[j - 1].Trim());
                        cel2 = Convert.ToDouble(arr1[j].Trim());
                        cel3 = Convert.ToDouble(arr1[j + 1].Trim());
                        cel4 = Convert.ToDouble(arr2[j - 1].Trim());
                        cel5 = Convert.ToDouble(arr2[j].Trim());
                        cel6 = Convert.ToDouble(arr2[j + 1].Trim());
                        cel7 = Convert.ToDouble(arr3[j - 1].Trim());
                        cel8 = Convert.ToDouble(arr3[j].Trim());
                        cel9 = Convert.ToDouble(arr3[j + 1].Trim());
                        if (cel1 != novalues && cel2 != novalues && cel3 != novalues && cel4 != novalues && cel5 != novalues && cel6 != novalues && cel7 != novalues && cel8 != novalues && cel9 != novalues)
                        {
                            // YSLOPE outputs 100 times the squared row-wise gradient, not its
                            // root, so the sign is lost and the value is never negative. For
                            // example, a gradient of 0.5 squares to 0.25 and is output as 25.
                            dy = Math.Pow(((cel7 + 2 * cel8 + cel9) - (cel1 + 2 * cel2 + cel3)) / (8 * cellsiz), 2);
                            dy = 100 * dy;
                            opresult += " " + PostProcess(dy, precision);
                        }
                        else
                        {
                            opresult += " " + novalues;
                        }
                    }
                    break;
                case "XSLOPE":

                    for (j = 1; j < cols; j++)
                    {
                        cel1 = Convert.ToDouble(arr1[j - 1].Trim());
                        cel2 = Convert.ToDouble(arr1[j].Trim());
                        cel3 = Convert.ToDouble(arr1[j + 1].Trim());
                        cel4 = Convert.ToDouble(arr2[j - 1].Trim());
                        cel5 = Convert.ToDouble(arr2[j].Trim());
                        cel6 = Convert.ToDouble(arr2[j + 1].Trim());
                        cel7 = Convert.ToDouble(arr3[j - 1].Trim());
                        cel8 = Convert.ToDouble(arr3[j].Trim());
                        cel9 = Convert.ToDouble(arr3[j + 1].Trim());
                        if (cel1 != novalues && cel2 != novalues && cel3 != novalues && cel4 != novalues && cel5 != novalues && cel6 != novalues && cel7 != novalues && cel8 != novalues && cel9 != novalues)
                        {
                            // XSLOPE does the same with the column-wise gradient. The
                            // 1-unit-per-cell example from SLOPE gives 100 here.
                            dx = Math.Pow(((cel3 + 2 * cel6 + cel9) - (cel1 + 2 * cel4 + cel7)) / (8 * cellsiz), 2);
                            dx = 100 * dx;
                            opresult += " " + PostProcess(dx, precision);
                        }
                        else
                        {
                            opresult += " " + novalues;
                        }
                    }
                    break;
                case "CURVATURE":

                    for (j = 1; j < cols; j++)
                    {
                        cel1 = Convert.ToDouble(arr1[j - 1].Trim());
                        cel2 = Convert.ToDouble(arr1[j].Trim());
                        cel3 = Convert.ToDouble(arr1[j + 1].Trim());
                        cel4 = Convert.ToDouble(arr2[j - 1].Trim());
                        cel5 = Convert.ToDouble(arr2[j].Trim());
                        cel6 = Convert.ToDouble(arr2[j + 1].Trim());
                        cel7 = Convert.ToDouble(arr3[j - 1].Trim());
                        cel8 = Convert.ToDouble(arr3[j].Trim());
                        cel9 = Convert.ToDouble(arr3[j + 1].Trim());
                        if (cel1 != novalues && cel2 != novalues && cel3 != novalues && cel4 != novalues && cel5 != novalues && cel6 != novalues && cel7 != novalues && cel8 != novalues && cel9 != novalues)
                        {
                            // Four times the centre minus its four edge neighbours, scaled by 100
                            // over the cell area. A centre of 10 with edge neighbours of 9 and
                            // cellsiz 1 gives 100 * (40 - 36) = 400. A raised centre is positive,
                            // and a flat window gives 0.
                            fs = 100 * (4 * cel5 - (cel2 + cel4 + cel6 + cel8)) / (cellsiz * cellsiz);
                            opresult += " " + PostProcess(fs, precision);

                        }
                        else
                        {
                            opresult += " " + novalues;
                        }
                    }
                    break;
                case "HILLSHADE":

                    for (j = 1; j < cols; j++)
                    {
                        cel1 = Convert.ToDouble(arr1[j - 1].Trim());
                        cel2 = Convert.ToDouble(arr1[j].Trim());
                        cel3 = Convert.ToDouble(arr1[j + 1].Trim());
                        cel4 = Convert.ToDouble(arr2[j - 1].Trim());
                        cel5 = Convert.ToDouble(arr2[j].Trim());
                        cel6 = Convert.ToDouble(arr2[j + 1].Trim());
                        cel7 = Convert.ToDouble(arr3[j - 1].Trim());
                        cel8 = Convert.ToDouble(arr3[j].Trim());
                        cel9 = Convert.ToDouble(arr3[j + 1].Trim());
                        if (cel1 != novalues && cel2 != novalues && cel3 != novalues && cel4 != novalues && cel5 != novalues && cel6 != novalues && cel7 != novalues && cel8 != novalues && cel9 != novalues)
                        {
                            // The z factor is fixed at 1, so elevation differences are set against
                            // cellsiz as they are. The whole-number result, or the no-data value
                            // on failure, passes through PostProcess unchanged.
                            hillshade = calhillshade(cel1, cel2, cel3, cel4, cel5, cel6, cel7, cel8, cel9, cellsiz, Altitude, Azimuth, 1, novalues);
                            opresult += " " + PostProcess(hillshade, precision);
                        }
                        else
                        {
                            opresult += " " + novalues;
                        }
                    }
                    break;
                case "SHADOW":

                    for (j = 1; j < cols; j++)
                    {
                        cel1 = Convert.ToDouble(arr1[j - 1].Trim());
                        cel2 = Convert.ToDouble(arr1[j].Trim());
                        cel3 = Convert.ToDouble(arr1[j + 1].Trim());
                        cel4 = Convert.ToDouble(arr2[j - 1].Trim());
                        cel5 = Convert.ToDouble(arr2[j].Trim());
                        cel6 = Convert.ToDouble(arr2[j + 1].Trim());
                        cel7 = Convert.ToDouble(arr3[j - 1].Trim());
                        cel8 = Convert.ToDouble(arr3[j].Trim());
                        cel9 = Convert.ToDouble(arr3[j + 1].Trim());
                        if (cel1 != novalues && cel2 != novalues && cel3 != novalues && cel4 != novalues && cel5 != novalues && cel6 != novalues && cel7 != novalues && cel8 != novalues && cel9 != novalues)
                        {
                            // The nine weights sum to zero, so a flat window gives 0 at any
                            // height, and cellsiz plays no part. The largest positive weight is on
                            // cel9 and the largest negative on cel1. A window where only cel9
                            // stands 1 above the rest gives 4.
                            fs = cel9 * 4 - cel1 * 3 - cel2 * 2 - cel3 - cel4 * 2 + cel5 * 1 + cel6 * 2 - cel7 + cel8 * 2;
                            opresult += " " + PostProcess(fs, precision);
                        }
                        else
                        {
                            opresult += " " + novalues;
                        }
                    }
                    break;
                case "ENHANCE":

                    for (j = 1; j < cols; j++)
                    {
                        cel1 = Convert.ToDouble(arr1[j - 1].Trim());
                        cel2 = Convert.ToDouble(arr1[j].Trim());
                        cel3 = Convert.ToDouble(arr1[j + 1].Trim());
                        cel4 = Convert.ToDouble(arr2[j - 1].Trim());
                        cel5 = Convert.ToDouble(arr2[j].Trim());
                        cel6 = Convert.ToDouble(arr2[j + 1].Trim());
                        cel7 = Convert.ToDouble(arr3[j - 1].Trim());
                        cel8 = Convert.ToDouble(arr3[j].Trim());
                        cel9 = Convert.ToDouble(arr3[j + 1].Trim());
                        if (cel1 != novalues && cel2 != novalues && cel3 != novalues && cel4 != novalues && cel5 != novalues && cel6 != novalues && cel7 != novalues && cel8 != novalues && cel9 != novalues)
                        {
                            // Sixteen times the centre minus the eight neighbours, divided by 8. A
                            // flat window keeps its value, since (16v - 8v) / 8 = v. A centre of
                            // 12 among neighbours of 10 becomes (192 - 80) / 8 = 14.
                            fs = (cel5 * 16 - cel1 - cel2 - cel3 - cel4 - cel6 - cel7 - cel8 - cel9) / 8;
                            opresult += " " + PostProcess(fs, precision);
                        }
                        else
                        {
                            opresult += " " + novalues;
                        }
                    }
                    break;
                case "LAPLACE":

                    for (j = 1; j < cols; j++)
                    {
                        cel1 = Convert.ToDouble(arr1[j - 1].Trim());
                        cel2 = Convert.ToDouble(arr1[j].Trim());
                        cel3 = Convert.ToDouble(arr1[j + 1].Trim());
                        cel4 = Convert.ToDouble(arr2[j - 1].Trim());
                        cel5 = Convert.ToDouble(arr2[j].Trim());
                        cel6 = Convert.ToDouble(arr2[j + 1].Trim());
                        cel7 = Convert.ToDouble(arr3[j - 1].Trim());
                        cel8 = Convert.ToDouble(arr3[j].Trim());
                        cel9 = Convert.ToDouble(arr3[j + 1].Trim());
                        if (cel1 != novalues && cel2 != novalues && cel3 != novalues && cel4 != novalues && cel5 != novalues && cel6 != novalues && cel7 != novalues && cel8 != novalues && cel9 != novalues)
                        {
                            // The eight neighbours minus eight times the centre, with no cell-size
                            // scaling. A flat window gives 0, and a centre of 12 among neighbours
                            // of 10 gives 80 - 96 = -16. So a raised centre comes out negative
                            // here, the opposite sign to CURVATURE.
                            fG = (cel1 + cel2 + cel3 + cel4 - cel5 * 8 + cel6 + cel7 + cel8 + cel9);
                            opresult += " " + PostProcess(fG, precision);
                        }
                        else
                        {
                            opresult += " " + novalues;
                        }
                    }
                    break;
                case "SMOOTH":

                    for (j = 1; j < cols; j++)
                    {
                        cel1 = Convert.ToDouble(arr1[j - 1].Trim());
                        cel2 = Convert.ToDouble(arr1[j].Trim());
                        cel3 = Convert.ToDouble(arr1[j + 1].Trim());
                        cel4 = Convert.ToDouble(arr2[j - 1].Trim());
                        cel5 = Convert.ToDouble(arr2[j].Trim());
                        cel6 = Convert.ToDouble(arr2[j + 1].Trim());
                        cel7 = Convert.ToDouble(arr3[j - 1].Trim());
                        cel8 = Convert.ToDouble(arr3[j].Trim());
                        cel9 = Convert.ToDouble(arr3[j + 1].Trim());
                        if (cel1 != novalues && cel2 != novalues && cel3 != novalues && cel4 != novalues && cel5 != novalues && cel6 != novalues && cel7 != novalues && cel8 != novalues && cel9 != novalues)
                        {
                            // A plain 3x3 mean. One no-data cell anywhere in the window makes the
                            // output no-data rather than shrinking the average.
                            fS = (cel1 + cel2 + cel3 + cel4 + cel5 + cel6 + cel7 + cel8 + cel9) / 9;
                            opresult += " " + PostProcess(fS, precision);
                        }
                        else
                        {
                            opresult += " " + novalues;
                        }
                    }
                    break;
                case "ASPECT":

                    for (j = 1; j < cols; j++)
                    {
                        cel1 = Convert.ToDouble(arr1[j - 1].Trim());
                        cel2 = Convert.ToDouble(arr1[j].Trim());
                        cel3 = Convert.ToDouble(arr1[j + 1].Trim());
                        cel4 = Convert.ToDouble(arr2[j - 1].Trim());
                        cel5 = Convert.ToDouble(arr2[j].Trim());
                        cel6 = Convert.ToDouble(arr2[j + 1].Trim());
                        cel7 = Convert.ToDouble(arr3[j - 1].Trim());
                        cel8 = Convert.ToDouble(arr3[j].Trim());
                        cel9 = Convert.ToDouble(arr3[j + 1].Trim());
                        if (cel1 != novalues && cel2 != novalues && cel3 != novalues && cel4 != novalues && cel5 != novalues && cel6 != novalues && cel7 != novalues && cel8 != novalues && cel9 != novalues)
                        {
                            // The gradients are not divided by cellsiz because only their
                            // direction is used.
                            fXe = (cel3 + 2 * cel6 + cel9 - (cel1 + 2 * cel4 + cel7)) / 8;
                            fYn = (cel7 + 2 * cel8 + cel9 - (cel1 + 2 * cel2 + cel3)) / 8;
                            // Aspect calculation
                            if (fXe == 0 && fYn == 0)
                                opresult += " -1";
                            else
                            {
                                // A window with both gradients zero has no direction and gets -1
                                // instead. Otherwise 57.29578 turns the Atan2 radians into
                                // degrees. This gives a math angle counter-clockwise from the
                                // rightward axis, built from the row-wise gradient and the negated
                                // column-wise one.
                                Aspect = 57.29578 * Math.Atan2(fYn, -1 * fXe);
                                fZ = novalues;
                                // The branches turn that angle into a bearing clockwise from the
                                // top of the grid, in the range 0 up to but not including 360. A
                                // surface rising to the right has fXe 1 and fYn 0, so Atan2 gives
                                // 180, and the second branch gives 360 - 180 + 90 = 270. An Atan2
                                // result of 90 maps to 0, and one of -90 maps to 180.
                                if (Aspect < 0)
                                    fZ = 90.0 - Aspect;
                                else if (Aspect > 90.0)
                                    fZ = 360.0 - Aspect + 90.0;
                                else
                                    fZ = 90.0 - Aspect;
                                // ASPECT always rounds to four decimals and ignores precision.
                                // This is Math.Round's default rounding, which sends halves to the
                                // even digit.
                                opresult += " " + Math.Round(fZ, 4).ToString();
                            }
                        }
                        else
                        {
                            opresult += " " + novalues;
                        }
                    }
                    break;
                default:
                    // An unknown operation shows a message box, and the method then returns an
                    // empty string because nothing was appended.
                    MessageBox.Show("opration '" + opration + "' is not definde for map calculation!");
                    break;
            }
            return opresult;
        }

        /// <summary>
        /// AwayFromZero rounds 2.5 to 3 and -2.5 to -3, unlike the default banker's rounding.
        /// ToString() uses the current culture, which Interpreter.Eval sets to the invariant one.
        /// </summary>
        private static string PostProcess(double val, int Precision)
        {
            // Math.Round accepts only 0 to 15 digits, so a precision outside that range throws
            // ArgumentOutOfRangeException.
            return Math.Round(val, Precision, MidpointRounding.AwayFromZero).ToString();
        }

        /// <summary>
        /// Estimates the surface area around the centre by building eight triangles that fan around
        /// it and adding their areas with caltrianglearea. pixsize is the horizontal spacing used
        /// for every triangle side.
        /// </summary>
        private static double calrealarea(double pixsize, double cel1, double cel2, double cel3, double cel4, double cel5, double cel6, double cel7, double cel8, double cel9, double novalue = -9999)
        {
            double fr1 = 0;
            double fr2 = 0;
            double fr3 = 0;
            double fr4 = 0;
            double fr5 = 0;
            double fr6 = 0;
            double fr7 = 0;
            double fr8 = 0;

            // Each triangle corner takes the height halfway between the centre and one neighbour.
            // So cl1 to cl9 average the centre with each neighbour, and cl5 is the centre itself.
            double cl1 = 0.5 * (cel5 + cel1);
            double cl2 = 0.5 * (cel5 + cel2);
            double cl3 = 0.5 * (cel5 + cel3);
            double cl4 = 0.5 * (cel5 + cel4);
            double cl5 = cel5;
            double cl6 = 0.5 * (cel5 + cel6);
            double cl7 = 0.5 * (cel5 + cel7);
            double cl8 = 0.5 * (cel5 + cel8);
            double cl9 = 0.5 * (cel5 + cel9);

            // Each triangle joins the centre, one edge-neighbour midpoint and the diagonal
            // midpoint beside it. fr1 uses cl4 and cl1, and the others go round the window the
            // same way. Two sides span pixsize horizontally, and the centre-to-diagonal side spans
            // pixsize times root two. Each side is lengthened by its height difference.
            fr1 = caltrianglearea(Math.Sqrt((pixsize * pixsize) + Math.Pow((cl1 - cl4), 2)), Math.Sqrt((pixsize * pixsize) + Math.Pow((cl5 - cl4), 2)), Math.Sqrt(2 * pixsize * pixsize + Math.Pow((cl1 - cl5), 2)));
            fr2 = caltrianglearea(Math.Sqrt((pixsize * pixsize) + Math.Pow((cl1 - cl2), 2)), Math.Sqrt((pixsize * pixsize) + Math.Pow((cl5 - cl2), 2)), Math.Sqrt(2 * pixsize * pixsize + Math.Pow((cl1 - cl5), 2)));
            fr3 = caltrianglearea(Math.Sqrt((pixsize * pixsize) + Math.Pow((cl2 - cl3), 2)), Math.Sqrt((pixsize * pixsize) + Math.Pow((cl5 - cl2), 2)), Math.Sqrt(2 * pixsize * pixsize + Math.Pow((cl3 - cl5), 2)));
            fr4 = caltrianglearea(Math.Sqrt((pixsize * pixsize) + Math.Pow((cl3 - cl6), 2)), Math.Sqrt((pixsize * pixsize) + Math.Pow((cl5 - cl6), 2)), Math.Sqrt(2 * pixsize * pixsize + Math.Pow((cl3 - cl5), 2)));
            fr5 = caltrianglearea(Math.Sqrt((pixsize * pixsize) + Math.Pow((cl4 - cl7), 2)), Math.Sqrt((pixsize * pixsize) + Math.Pow((cl5 - cl4), 2)), Math.Sqrt(2 * pixsize * pixsize + Math.Pow((cl7 - cl5), 2)));
            fr6 = caltrianglearea(Math.Sqrt((pixsize * pixsize) + Math.Pow((cl7 - cl8), 2)), Math.Sqrt((pixsize * pixsize) + Math.Pow((cl5 - cl8), 2)), Math.Sqrt(2 * pixsize * pixsize + Math.Pow((cl7 - cl5), 2)));
            fr7 = caltrianglearea(Math.Sqrt((pixsize * pixsize) + Math.Pow((cl8 - cl9), 2)), Math.Sqrt((pixsize * pixsize) + Math.Pow((cl5 - cl8), 2)), Math.Sqrt(2 * pixsize * pixsize + Math.Pow((cl9 - cl5), 2)));
            fr8 = caltrianglearea(Math.Sqrt((pixsize * pixsize) + Math.Pow((cl6 - cl9), 2)), Math.Sqrt((pixsize * pixsize) + Math.Pow((cl5 - cl6), 2)), Math.Sqrt(2 * pixsize * pixsize + Math.Pow((cl9 - cl5), 2)));

            // On a flat window every triangle is right-angled with legs of pixsize, so each holds
            // pixsize squared over 2 and the sum is 4 times pixsize squared. With pixsize 10, that
            // is 8 × 50 = 400. Any height difference tilts at least one triangle and raises the
            // total.
            return fr1 + fr2 + fr3 + fr4 + fr5 + fr6 + fr7 + fr8;
        }
        /// <summary>
        /// Heron's formula: halfper is half the perimeter, and the area is the root of halfper
        /// times its difference from each side. For sides 3, 4 and 5, halfper is 6 and the area is
        /// the root of 6 × 3 × 2 × 1 = 36, which is 6.
        /// </summary>
        private static double caltrianglearea(double side1, double side2, double side3)
        {
            double halfper = 0.5 * (side1 + side2 + side3);
            return Math.Sqrt(halfper * (halfper - side1) * (halfper - side2) * (halfper - side3));
        }
        /**************
         * * 32  ,  64  ,   128
            *  16  ,  0   ,   1
            *  8   ,  4   ,   2
         * 
         * ***************/
        private static string CalcflowDir(double Cellno1, double Cellno2, double Cellno3, double Cellno4, double Cellno5, double Cellno6, double Cellno7, double Cellno8, double Cellno9, double novalue = -9999)
        {
            // Picks a flow direction for the centre by finding the neighbour with the steepest
            // weighted drop and returning that neighbour's code from the grid above, as text. When
            // no direction is set, it returns novalue as text.
            double aMaxVal = Cellno5; // inStreamCell;
            string strdir = "";
            // A no-data centre returns no-data before any neighbour is looked at.
            if (Cellno5 == novalue)
                return novalue.ToString();

            // aMaxVal becomes the lowest of the eight neighbours. No-data neighbours take part in
            // this Min, so when novalue lies below every real height, one no-data neighbour makes
            // it novalue.
            aMaxVal = Math.Min(Cellno1, Cellno2);
            aMaxVal = Math.Min(aMaxVal, Cellno3);
            aMaxVal = Math.Min(aMaxVal, Cellno4);
            aMaxVal = Math.Min(aMaxVal, Cellno6);
            aMaxVal = Math.Min(aMaxVal, Cellno7);
            aMaxVal = Math.Min(aMaxVal, Cellno8);
            aMaxVal = Math.Min(aMaxVal, Cellno9);

            // Raising the centre to its lowest neighbour fills a one-cell pit. A centre of 5 whose
            // lowest neighbour is 7 is treated as 7, so that neighbour's drop becomes zero instead
            // of every neighbour being a rise. A centre at or above its lowest neighbour is left
            // as it is.
            Cellno5 = Math.Max(aMaxVal, Cellno5);

            // A centre that is zero after the step above returns no-data.
            if (Cellno5 == 0)
            {
                strdir = novalue.ToString();
                return strdir;
            }
            double aval1 = novalue;
            double aval2 = novalue;
            double aval3 = novalue;
            double aval4 = novalue;
            double aval5 = novalue;
            double aval6 = novalue;
            double aval7 = novalue;
            double aval8 = novalue;

            // Each aval is the neighbour's height minus the centre, so a fall is negative.
            // Diagonal neighbours are scaled by 0.707, so the same fall counts for less than at an
            // edge neighbour. No-data neighbours keep novalue, so windowcal leaves them out.
            if (Cellno1 != novalue)
                aval1 = 0.707 * (Cellno1 - Cellno5);
            else
                aval1 = novalue;
            if (Cellno2 != novalue)
                aval2 = Cellno2 - Cellno5;
            else
                aval2 = novalue;
            if (Cellno3 != novalue)
                aval3 = 0.707 * (Cellno3 - Cellno5);
            else
                aval3 = novalue;
            if (Cellno4 != novalue)
                aval4 = Cellno4 - Cellno5;
            else
                aval4 = novalue;
            if (Cellno6 != novalue)
                aval5 = Cellno6 - Cellno5;
            else
                aval5 = novalue;
            if (Cellno7 != novalue)
                aval6 = 0.707 * (Cellno7 - Cellno5);
            else
                aval6 = novalue;
            if (Cellno8 != novalue)
                aval7 = Cellno8 - Cellno5;
            else
                aval7 = novalue;
            if (Cellno9 != novalue)
                aval8 = 0.707 * (Cellno9 - Cellno5);
            else
                aval8 = novalue;
            // windowcal receives novalue in the centre slot, so mincel returns 1-4 or 6-9 for the
            // lowest aval, or 0 when every neighbour is no-data. The chain maps these to 32, 64,
            // 128, 16, 1, 8, 4 and 2, as in the grid above, and 0 to novalue. Ties go to the
            // earliest position. For rows 10 9 8 / 9 7 6 / 8 6 5, the avals are 2.121, 2, 0.707,
            // 2, -1, 0.707, -1 and -1.414, so position 9 wins and the result is "2".
            if (windowcal(aval1, aval2, aval3, aval4, novalue, aval5, aval6, aval7, aval8, "mincel", novalue) == 1)
                strdir = "32";
            else if (windowcal(aval1, aval2, aval3, aval4, novalue, aval5, aval6, aval7, aval8, "mincel", novalue) == 2)
                strdir = "64";
            else if (windowcal(aval1, aval2, aval3, aval4, novalue, aval5, aval6, aval7, aval8, "mincel", novalue) == 3)
                strdir = "128";
            else if (windowcal(aval1, aval2, aval3, aval4, novalue, aval5, aval6, aval7, aval8, "mincel", novalue) == 4)
                strdir = "16";
            else if (windowcal(aval1, aval2, aval3, aval4, novalue, aval5, aval6, aval7, aval8, "mincel", novalue) == 5)
                strdir = novalue.ToString();
            else if (windowcal(aval1, aval2, aval3, aval4, novalue, aval5, aval6, aval7, aval8, "mincel", novalue) == 6)
                strdir = "1";
            else if (windowcal(aval1, aval2, aval3, aval4, novalue, aval5, aval6, aval7, aval8, "mincel", novalue) == 7)
                strdir = "8";
            else if (windowcal(aval1, aval2, aval3, aval4, novalue, aval5, aval6, aval7, aval8, "mincel", novalue) == 8)
                strdir = "4";
            else if (windowcal(aval1, aval2, aval3, aval4, novalue, aval5, aval6, aval7, aval8, "mincel", novalue) == 9)
                strdir = "2";
            else
                strdir = novalue.ToString();

            // mapcalc appends this string as it is, without PostProcess.
            return strdir;
        }
        /*
         *                 0  1  2
          3  4  5
          6  7  8
          */
        private static double windowcal(double Cellno1, double Cellno2, double Cellno3, double Cellno4, double Cellno5, double Cellno6, double Cellno7, double Cellno8, double Cellno9, string operation = "min", double novalue = -9999)
        {
            // Gathers the arguments that are not novalue and applies the named operation to them.
            // With mincel it returns the 1-based position of the first argument equal to the
            // minimum, not the minimum itself.
            double minval = 0;
            // If all nine values are no-data, the list is empty and Min, Max and Average throw
            // InvalidOperationException. Sum and mincel return 0.
            List<double> nn = new List<double>();
            // Values equal to novalue are left out, so a real value equal to novalue cannot be
            // told apart from no-data.
            if (Cellno1 != novalue) nn.Add(Cellno1);
            if (Cellno2 != novalue) nn.Add(Cellno2);
            if (Cellno3 != novalue) nn.Add(Cellno3);
            if (Cellno4 != novalue) nn.Add(Cellno4);
            if (Cellno5 != novalue) nn.Add(Cellno5);
            if (Cellno6 != novalue) nn.Add(Cellno6);
            if (Cellno7 != novalue) nn.Add(Cellno7);
            if (Cellno8 != novalue) nn.Add(Cellno8);
            if (Cellno9 != novalue) nn.Add(Cellno9);

            // The operation name is lowered first, so "Min" and "MIN" both work. A name outside
            // the five cases returns novalue.
            switch (operation.ToLower())
            {
                case "max":
                    return nn.Max();
                case "min":
                    return nn.Min();
                case "sum":
                    return nn.Sum();
                case "mean":
                    return nn.Average();
                case "mincel":
                    if (nn.Count == 0)
                        return 0;
                    // minval is taken from the very values being compared, so the exact equality
                    // tests below can find it.
                    minval = nn.Min();
                    // Positions are tested in order from 1 to 9, so when several values share the
                    // lowest value, the earliest position wins.
                    if (Cellno1 != novalue && Cellno1 == minval)
                    {
                        return 1;
                    }
                    else
                        if (Cellno2 != novalue && Cellno2 == minval)
                    {
                        return 2;
                    }
                    else
                        if (Cellno3 != novalue && Cellno3 == minval)
                    {
                        return 3;
                    }
                    else
                        if (Cellno4 != novalue && Cellno4 == minval)
                    {
                        return 4;
                    }
                    else
                        if (Cellno5 != novalue && Cellno5 == minval)
                    {
                        return 5;
                    }
                    else
                        if (Cellno6 != novalue && Cellno6 == minval)
                    {
                        return 6;
                    }
                    else
                        if (Cellno7 != novalue && Cellno7 == minval)
                    {
                        return 7;
                    }
                    else
                        if (Cellno8 != novalue && Cellno8 == minval)
                    {
                        return 8;
                    }
                    else
                        if (Cellno9 != novalue && Cellno9 == minval)
                    {
                        return 9;
                    }
                    else
                        return 0;
                default:
                    return novalue;
            }




        }
        /// <summary>
        /// Returns three lines of a grid text file, joined by newline characters, around a row
        /// chosen by rowno, after skipping datastartline header lines. It returns an empty string
        /// when the row is never reached or reading fails.
        /// </summary>
        private static string readwindow(int coln,
                                      int rowno,
                                      string inputfile,
                                      double novalues = -9999,
                                      int datastartline = 6
            )
        {
            try
            {
                string templateline = "";
                int linno = 0;
                // Lets the Windows Forms message loop handle pending events once before the file
                // is opened.
                Application.DoEvents();
                linno = -1;
                rowno = rowno + datastartline;
                rowno = rowno + 1;
                Cancel = false;
                // FileShare.ReadWrite lets the file open while another handle has it open for
                // reading or writing. The using blocks dispose the reader, buffer and stream on
                // every return path.
                using (FileStream fs = System.IO.File.Open(inputfile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (BufferedStream bs = new BufferedStream(fs))
                using (StreamReader textReader = new StreamReader(bs))
                {
                    String line1 = "";
                    String line2 = "";
                    String line3 = "";
                    // Each pass adds one to linno and reads one line, except the pass where linno
                    // equals datastartline, which reads nothing. From then on, pass linno reads
                    // 0-based file line linno - 1.
                    while (textReader.EndOfStream == false)
                    {
                        // A set Cancel flag aborts the read by throwing into the catch below.
                        if (Cancel == true)
                            throw new Exception();
                        linno = linno + 1;
                        if (linno > datastartline + 2)
                        {
                            line3 = textReader.ReadLine();
                            if (rowno == (linno - datastartline - 1))
                            {
                                textReader.Close();

                                string ff = line1 + '\n' +
                                     line2 + '\n' +
                                     line3 + '\n';

                                return ff;

                            }

                            line1 = line2;
                            line2 = line3;


                        }
                        else if (linno == datastartline + 1)
                        {
                            // The first line read after the header passes becomes line1.
                            line1 = textReader.ReadLine();



                        }
                        else if (linno == datastartline + 2)
                        {
                            // A row of three no-data values is prepared here. It serves as padding
                            // above line1 for a match on this pass, and as padding below the last
                            // line after the loop. A match on this pass needs rowno to equal
                            // -datastartline.
                            string templineheader = textReader.ReadLine();
                            string[] arrheader = line1.Trim().Split(' ');
                            templateline = novalues + " " + novalues + " " + novalues;
                            if (rowno == (linno - datastartline - 1))
                            {
                                textReader.Close();
                                return templateline + '\n' +
                                         line1 + '\n' +
                                         templineheader + '\n';

                            }


                            line2 = templineheader;
                        }
                        else if (linno < datastartline)
                        {
                            // Header lines are read and discarded.
                            textReader.ReadLine();
                        }
                        continue;
                    }
                    // After the last line, a match one counter step later returns the last two
                    // lines read, with the no-data row below them.
                    if (rowno == (linno - datastartline))
                    {
                        textReader.Close();
                        return line1 + '\n' +
                                 line2 + '\n' +
                                 templateline + '\n';

                    }
                }


                // Reached when no test matched, for example when rowno lies past the end of the
                // file.
                return "";
            }
            catch (Exception backex)
            {
                // A cancelled read ends quietly, while any other exception shows its message and
                // stack trace in a message box. Both cases return an empty string.
                if (Cancel == true)
                { }
                else
                    MessageBox.Show("Error occurred while reading: " + backex.Message + backex.StackTrace);

                return "";
            }

        }

        /// <summary>
        /// Turns a flow-direction code from the grid above CalcflowDir into the "row,col" of the
        /// neighbour it points to, with rows growing downward and columns to the right. Codes
        /// outside the eight directions, including 0, give "0,0". For example, startrow 3, startcol
        /// 5 and code 128 give "2,6".
        /// </summary>
        private static string nextcell(int startcol, int startrow, int flowdir)
        {

            int x = 0;
            int y = 0;
            switch (flowdir)
            {
                case 2:
                    y = startrow + 1;
                    x = startcol + 1;
                    return y + "," + x;
                case 4:
                    y = startrow + 1;
                    x = startcol;
                    return y + "," + x;
                case 8:
                    y = startrow + 1;
                    x = startcol - 1;
                    return y + "," + x;
                case 1:
                    y = startrow;
                    x = startcol + 1;
                    return y + "," + x;
                case 0:
                    y = 0;
                    x = 0;
                    return y + "," + x;
                case 16:
                    y = startrow;
                    x = startcol - 1;
                    return y + "," + x;
                case 128:
                    y = startrow - 1;
                    x = startcol + 1;
                    return y + "," + x;
                case 64:
                    y = startrow - 1;
                    x = startcol;
                    return y + "," + x;
                case 32:
                    y = startrow - 1;
                    x = startcol - 1;
                    return y + "," + x;
                default:
                    return 0 + "," + 0;
            }



        }
        /// <summary>
        /// Returns the shade of the centre cell from the light's altitude and azimuth and the
        /// window's slope and aspect. The gradients use the same weights and cell-size division as
        /// mapcalc's SLOPE.
        /// </summary>
        private static double calhillshade(double cell1,
                                double cell2,
                                double cell3,
                                double cell4,
                                double cell5,
                                double cell6,
                                double cell7,
                                double cell8,

                               double cell9,
                                double cellsize,
                                double Altitude = 45, //altitude of the light source specified in degrees between 0 (horizon) and 90 (zenith)
                                double Azimuth = 315, // azimuth of the light specified in degrees clockwise from north.
                                double zfactor = 1, // Z factor is a scalar number to convert the elevation unit to be the same as the surface unit
                                double novalue = -9999)
        {

            double fAspect = 0, fZenith = 0, fSlope = 0;
            double fXe = 0;
            double fYn = 0;
            double fRadian = 0;
            int i = 0;
            try
            {

            // The light's zenith angle is 90 degrees minus its altitude, taken into radians, so
            // altitude 45 gives a zenith of 45 degrees.
            fZenith = (90 - Altitude) * 0.017465873;//0.01745=2*PI/360;90
            // 450 minus the azimuth turns a compass bearing into a math angle counter-clockwise
            // from the right. 315 gives 135, and 45 gives 405, which the single wrap below brings
            // to 45. Azimuths from 0 to 450 end up from 0 up to 360.
            fAspect = 450 - Azimuth;
            if (fAspect >= 360) fAspect -= 360;
            fRadian = fAspect * 0.017465873;
            fXe = ((cell3 + 2 * cell6 + cell9) - (cell1 + 2 * cell4 + cell7)) / (8 * cellsize);
            fYn = ((cell7 + 2 * cell8 + cell9) - (cell1 + 2 * cell2 + cell3)) / (8 * cellsize);
            // fSlope is the slope angle in radians: the arctangent of zfactor times the gradient
            // length. The 1-unit-per-cell example from SLOPE gives a 45-degree slope.
            fSlope = Math.Atan(zfactor * Math.Sqrt(fXe * fXe + fYn * fYn));

            // The aspect is kept as a math angle in radians, counter-clockwise from east, to match
            // the light direction above.
            fAspect = Math.Atan2(fYn, -fXe);
            if (fAspect < 0.0)
            {
                // Negative Atan2 results are shifted by a full turn, so the aspect runs from 0 up
                // to a full turn, like the light direction.
                fAspect = 6.28318530718 + fAspect;
            }

            //Calc the hillshade value
            i = Convert.ToInt32(255 * (Math.Cos(fZenith) * Math.Cos(fSlope) + Math.Sin(fZenith) * Math.Sin(fSlope) * Math.Cos(fRadian - fAspect)));

            // i is 255 times the cosine of the angle between the light and the surface normal,
            // built from zenith, slope and the gap between light direction and aspect.
            // Convert.ToInt32 rounds to the nearest whole number, with halves going to even. The
            // value is not held to 0..255, so a face turned away from the light gives a negative
            // number. A flat window with altitude 45 gives about 255 × 0.707, which rounds to 180.
            return i;
            }
            catch
            {
                // Convert.ToInt32 throws OverflowException on NaN. NaN arises, for example, when
                // cellsize is zero on a flat window, which makes 0 divided by 0. That exception
                // and any other return novalue.
                return novalue;
            }

        }


    }
}
