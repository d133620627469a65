/*
 * Fits multiple linear regressions by the normal equations and uses them to calibrate six
 * power-law coefficients from two tab-delimited files. ReadCalibdata reads the estimates and
 * observed tables, checks their shapes and row counts, packs the predictor columns into a matrix
 * and hands everything to OptimizeIt. OptimizeIt runs several LeastSquare fits, first on
 * log-transformed data and then on powered predictors, writes a report file and returns the
 * coefficients as a comma-separated string. LeastSquare builds the normal matrix with X_Matrix and
 * the right-hand side with Y_Matrix, inverts the matrix by Gauss–Jordan elimination and
 * multiplies. Failures show a message box and reach callers as null, an empty string or an "Error"
 * string.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;

namespace NORRARIO
{
    /// <summary>
    /// The class keeps no fields, so calls share no state; only the arrays passed in are read, and
    /// InverseMatrix also overwrites its input.
    /// </summary>
    internal static class regression
    {
        //y= a x^b z^c
        #region Regression
        public static string LinearRegression(double[,] X, double[] Y, int roundto = 6)
        {
            //Y = B0 + B1*X1 + B2*X2              
            //Show Linear Regression Equation

            double[] A = LeastSquare(X, Y, roundto);
            // A holds [B0, B1, ..., Bn] from LeastSquare; the predictor terms are written first in
            // index order and the intercept B0 comes last. Example: A = [2, 3, -1.5] gives "3 * x1
            // - 1.5 * x2 + 2".
            string LR_equation = "";
            for (int k = 1; k < A.Length; k++)
            {
                // The parsed sign behaves as Math.Sign(A[k]) > 0. A positive first term gets no
                // leading sign and later positive terms get " + ". Any coefficient that is not
                // positive, zero included, is written as " - " followed by its absolute value.
                if (double.Parse(Math.Sign(A[k]).ToString()) > 0 && k > 1)//'+
                {
                    LR_equation = LR_equation + " + " + Math.Round(A[k], roundto) + " * x" + k;
                }
                else if (double.Parse(Math.Sign(A[k]).ToString()) > 0 && k == 1)//'+
                {
                    LR_equation = LR_equation + Math.Round(A[k], roundto) + " * x" + k;
                }
                else
                {
                    LR_equation = LR_equation + " - " + Math.Abs(Math.Round(A[k], roundto)) + " * x" + k;
                }
            }
            // The intercept test uses >= 0, so a zero intercept ends the string with " + 0".
            if (double.Parse(Math.Sign(A[0]).ToString()) >= 0)
            {
                LR_equation = LR_equation + " + " + Math.Round(A[0], roundto);
            }
            else
            {
                LR_equation = LR_equation + " - " + Math.Abs(Math.Round(A[0], roundto));
            }

            return LR_equation;
        }

        /// <summary>
        /// Solves the normal equations (XᵀX)B = XᵀY for a model with an intercept, where X has one
        /// row per observation and one column per predictor. It returns [B0, B1, ..., Bn] with n
        /// the column count. Example: x = [1, 2, 3] and y = [2, 4, 6] give the system [[3, 6], [6,
        /// 14]]·B = [12, 28], so B = [0, 2].
        /// </summary>
        public static double[] LeastSquare(double[,] X, double[] Y, int roundto = 6)
        {
            //Y = B0+B1*X1 + B2*X2

            //Solve liner equation A * X(equivalent coefficient matrix) = B(from dependant variaples)
            // equation is: A*X=B  => X = A^-1 * B
            //Create A :

            int DataNo = Y.Length;
            // GetUpperBound(1) + 1 is the column count of X, which is the number of predictors.
            // Y's length sets how many rows are read, so X needs at least that many rows.
            int MtSize = X.GetUpperBound(1) + 1;
            // An empty Y returns null before any matrix is built.
            if (DataNo <= 0)
            {
                return null;
            }

            double[] XMatrix;
            bool IsItSingular;
            double[] Y_Vector = new double[MtSize + 1];
            Y_Vector = Y_Matrix(DataNo, MtSize, X, Y);
            double[,] X_Vector = new double[MtSize + 1, MtSize + 1];

            // InverseMatrix overwrites this array during elimination, so it is not read again
            // after that call.
            X_Vector = X_Matrix(DataNo, MtSize, X, Y);
            //--------------------------------------
            //Solve the Equation from material above
            // equation is: A*X(equivalent coefficient matrix)=B1(from dependant variaples)
            //-------------------------------------

            double[,] X_InverseMatrix = InverseMatrix(X_Vector, out IsItSingular);

            // A singular matrix shows this message after the one InverseMatrix has already shown,
            // and null is returned.
            if (IsItSingular)
            {
                MessageBox.Show("There is no real answer for given data.\n As the result least square matrix is singular matrix.");
                return null;
            }


            // Multiplying the inverse by [Σy, Σx1y, ...] yields the coefficients in matrix-row
            // order, with the intercept first.
            XMatrix = MultiplyMatrix(X_InverseMatrix, Y_Vector);

            return XMatrix;
        }

        /// <summary>
        /// Multiplies a square matrix by a column vector as C[i] = Σj A[i,j]·B[j]. It returns null
        /// when A's row count differs from B's length, and A needs at least B.Length columns.
        /// Example: [[1, 2], [3, 4]] × [5, 6] = [17, 39].
        /// </summary>
        public static double[] MultiplyMatrix(double[,] MatrixA, double[] MatrixB)
        {

            // if size of matrix are incompatible  Then
            if (MatrixA.GetUpperBound(0) != MatrixB.Length - 1)
            {
                return null;
            }

            double[] MatrixC = new double[MatrixB.Length];
            for (int i = 0; i < MatrixB.Length; i++)
            {
                MatrixC[i] = 0;
                for (int j = 0; j < MatrixB.Length; j++)
                {
                    MatrixC[i] = MatrixC[i] + MatrixA[i, j] * MatrixB[j];
                }

            }
            return MatrixC;

        }


        /// <summary>
        /// Builds the right-hand side of the normal equations. Entry 0 is Σy, and entry i is the
        /// dot product of predictor column i-1 with y, copied into Vector_X one column at a time.
        /// Example: x = [1, 2, 3] and y = [2, 4, 6] give [12, 28].
        /// </summary>
        private static double[] Y_Matrix(int DataNo, int MtSize, double[,] Data, double[] y)
        {

            double[] Vector_X = new double[DataNo];
            // Column Vector    [Sum(y), SUM(x1y), SUM(x2y)...]

            double[] YVector = new double[MtSize + 1];
            double sum_y = 0;
            for (int i = 0; i < y.Length; i++)
            {
                sum_y = sum_y + y[i];
            }
            YVector[0] = (sum_y);

            for (int i = 1; i <= MtSize; i++)
            {
                for (int j = 0; j < DataNo; j++)
                {
                    Vector_X[j] = Data[j, i - 1];
                }
                YVector[i] = (sumXY(Vector_X, y));

            }
            return YVector;
        }



        /// <summary>
        /// Dot product taken over X's length. Y needs at least as many entries, and any extra Y
        /// entries are ignored. Example: [1, 2]·[3, 4] = 11.
        /// </summary>
        public static double sumXY(double[] X, double[] Y)
        {
            double result = 0;
            for (int i = 0; i < X.Length; i++)
            {
                result = result + (X[i] * Y[i]);
            }
            return result;
        }

        /// <summary>
        /// Builds the symmetric normal matrix. Cell [0,0] is the observation count, row 0 holds the
        /// column sums, the diagonal holds sums of squares and off-diagonal cells hold
        /// cross-product sums of predictor pairs. Example: one predictor x = [1, 2, 3] gives [[3,
        /// 6], [6, 14]].
        /// </summary>
        private static double[,] X_Matrix(int DataNo, int MtSize, double[,] Data, double[] y)
        {
            double[] Vector_X = new double[DataNo];

            // One extra row and column are added for the intercept, so from here MtSize is the
            // matrix size, not the predictor count.
            MtSize = MtSize + 1;
            double[,] XMatrix = new double[MtSize, MtSize];
            // First Matrix  [n(Row1,Columu1), x11(Columu2),x12(Columu3)...]
            // Second Matrix  [x1,x1^2,x1*x2, x1*x3...]
            // Third Matrix  [x2,x1*x2,x2^2, x2*x3...]
            // ....
            double[] Vector_y = new double[DataNo];
            XMatrix[0, 0] = DataNo;

            // The first pass fills row 0 and the diagonal; matrix column j corresponds to data
            // column j-1.
            for (int j = 1; j < MtSize; j++)
            {
                for (int i = 0; i < DataNo; i++)
                {
                    Vector_X[i] = Data[i, j - 1];

                }

                double sum_X = 0;
                for (int i = 0; i < Vector_X.Length; i++)
                {
                    sum_X = sum_X + Vector_X[i];
                }
                XMatrix[0, j] = sum_X;

                double Sum_X_Square = 0;
                for (int e = 0; e < Vector_X.Length; e++)
                {
                    Sum_X_Square = Sum_X_Square + Vector_X[e] * Vector_X[e];
                }
                XMatrix[j, j] = Sum_X_Square;
            }

            // The second pass fills only the upper triangle (k > j) with cross products; the lower
            // triangle and column 0 come from the mirror loop below.
            for (int j = 1; j < MtSize; j++)
            {
                for (int i = 0; i < DataNo; i++)
                {
                    Vector_X[i] = Data[i, j - 1];

                }
                for (int k = (j + 1); k < MtSize; k++)
                {
                    for (int i = 0; i < DataNo; i++)
                    {
                        Vector_y[i] = Data[i, k - 1];

                    }
                    XMatrix[j, k] = sumXY(Vector_X, Vector_y);

                }
            }

            // Symetric Matrix 

            for (int i = 0; i < (MtSize); i++)
            {
                // Copies each upper cell to its mirror below the diagonal, which also fills column
                // 0 from the sums in row 0.
                for (int j = (i + 1); j < (MtSize); j++)
                {
                    XMatrix[j, i] = XMatrix[i, j];

                }
            }
            return XMatrix;
        }

        /// <summary>
        /// Inverts a square matrix by Gauss–Jordan elimination with partial pivoting. The row
        /// operations that reduce MatrixA to the identity are also applied to an identity matrix,
        /// which becomes the inverse, and MatrixA is modified in place. When Determinant returns
        /// exactly 0, the user is told, IsItSingular is set and the untouched identity matrix is
        /// returned. Example: [[2, 0], [0, 4]] gives [[0.5, 0], [0, 0.25]].
        /// </summary>
        public static double[,] InverseMatrix(double[,] MatrixA, out bool IsItSingular)
        {
            // Returns inverse of the matrix
            // Create Identity Matrix
            int i;
            double[,] MatrixB = IdentityMatrix(MatrixA.GetUpperBound(0) + 1);
            IsItSingular = false;

            // Do partial pivoting on [A|I]
            if (Determinant(MatrixA) == 0)
            {
                MessageBox.Show("Inverse is not possible for matrix a Singular Matrix.");
                IsItSingular = true;
            }
            else
            {
                // Each pass j makes column j a unit column: it picks a pivot, swaps it into row j,
                // scales row j, then clears column j in every other row.
                for (int j = 0; j <= MatrixA.GetUpperBound(0); j++)
                {
                    // Find pivot

                    double pivot = MatrixA[j, j];
                    i = 0;
                    // The pivot is the entry of largest absolute value in column j from row j
                    // down; on a tie, the strict comparison keeps the earlier value.
                    for (int k = j + 1; k <= MatrixA.GetUpperBound(0); k++)
                    {
                        if (Math.Abs(MatrixA[k, j]) > Math.Abs(pivot))
                        {
                            pivot = MatrixA[k, j];
                        }
                    }

                    // Finds the row that holds the chosen pivot value. The scan starts at row j
                    // and stops at the first exact match.
                    for (int ppr = j; ppr <= MatrixA.GetUpperBound(0); ppr++)
                    {
                        if (pivot == MatrixA[ppr, j])
                        {
                            i = ppr;
                            break;
                        }
                    }
                    // Swap rows if necessary
                    double temp;

                    // Whole rows of both matrices are swapped together so they stay in step,
                    // letting the same row operations build the inverse; i equals j when the pivot
                    // already sits in row j.
                    if (j != i)
                    {
                        for (int pr = 0; pr <= MatrixA.GetUpperBound(0); pr++)
                        {
                            temp = MatrixA[i, pr];
                            MatrixA[i, pr] = MatrixA[j, pr];
                            MatrixA[j, pr] = temp;

                            temp = MatrixB[i, pr];
                            MatrixB[i, pr] = MatrixB[j, pr];
                            MatrixB[j, pr] = temp;
                        }
                    }

                    double Reg = 0, Reg2 = 0;
                    // Reg is saved before scaling because the loop sets MatrixA[j, j] to 1 partway
                    // through, and the later columns must still divide by the original pivot.
                    Reg = MatrixA[j, j];

                    // Scale row so that the pivot is just  one
                    for (i = 0; i <= MatrixA.GetUpperBound(0); i++)
                    {

                        MatrixA[j, i] = MatrixA[j, i] / Reg;
                        MatrixB[j, i] = MatrixB[j, i] / Reg;
                    }


                    for (i = 0; i <= MatrixB.GetUpperBound(0); i++)
                    {
                        if (i != j)
                        {
                            // Reg2 is saved for the same reason: subtracting Reg2 times row j
                            // zeroes MatrixA[i, j] itself during the loop.
                            Reg2 = MatrixA[i, j];
                            for (int pr = 0; pr <= MatrixA.GetUpperBound(0); pr++)
                            {
                                MatrixA[i, pr] = MatrixA[i, pr] - MatrixA[j, pr] * Reg2;
                                MatrixB[i, pr] = MatrixB[i, pr] - MatrixB[j, pr] * Reg2;

                            }
                        }
                    }
                }
            }
            return (MatrixB);
        }



        /// <summary>
        /// Returns a Row×Row matrix with ones on the diagonal; every other cell keeps the zero a
        /// new double array starts with.
        /// </summary>
        public static double[,] IdentityMatrix(int Row)
        {
            double[,] MatrixA = new double[Row, Row];
            for (int i = 0; i < Row; i++)
            {
                MatrixA[i, i] = 1;
            }
            return MatrixA;

        }

        /// <summary>
        /// A 2×2 matrix uses ad − bc directly. Larger matrices are copied into an n×(2n−1) buffer
        /// whose extra columns repeat the first n−1 columns, so each wrapped diagonal reads
        /// straight across it. The result is the sum of the down-right diagonal products minus the
        /// sum of the down-left ones, which for 3×3 is the rule of Sarrus. Example:
        /// [[1,2,3],[0,1,4],[5,6,0]] gives (0+40+0) − (15+24+0) = 1.
        /// </summary>
        public static double Determinant(double[,] MatrixA)
        {
            double Det = 0;
            double[,] temp;
            int MatrixSize = MatrixA.GetUpperBound(0) + 1;

            if (MatrixSize == 2)
            {
                Det = MatrixA[0, 0] * MatrixA[1, 1] - MatrixA[0, 1] * MatrixA[1, 0];
                return (Det);
            }
            double posPro = 0;
            double negPro = 0;
            double multi = 0;
            //Assign Big Buffer--- 2 * MatrixSize -1
            int BufferMatrixSize = (2 * MatrixSize) - 1;
            temp = new double[MatrixSize, BufferMatrixSize];
            // Copying Part 1---Matrix Size along the Diagonal
            for (int i = 0; i < MatrixSize; i++)
            {
                for (int j = 0; j < MatrixSize; j++)
                {
                    temp[i, j] = MatrixA[i, j];
                }
            }
            // For Copying the Columns on the right of MatrixA
            for (int i = 0; i < MatrixSize; i++)
            {
                for (int j = MatrixSize; j < BufferMatrixSize; j++)
                {
                    temp[i, j] = MatrixA[i, (j - MatrixSize)];
                }
            }

            // This is where the calculation starts

            for (int i = 0; i < MatrixSize; i++)
            {
                // Down-right diagonal i starts at buffer column i in row 0 and moves one column
                // right per row.
                multi = 1;
                for (int j = 0; j < MatrixSize; j++)
                {
                    multi = multi * temp[j, (i + j)];// Along the Diagonal
                }
                posPro = posPro + multi;
            }

            // Down-left diagonals start at buffer columns n−1 through 2n−2 in row 0 and move one
            // column left per row.
            for (int i = (MatrixSize - 1); i < BufferMatrixSize; i++)
            {
                multi = 1;
                for (int j = 0; j < MatrixSize; j++)
                {
                    multi = multi * temp[j, i - j];
                }
                negPro = negPro + multi;
            }
            Det = posPro - negPro;
            return (Det);
        }

        #endregion Regression
        #region Optimization
        /// <summary>
        /// Calibrates six coefficients in three fits and writes a report. Fit one regresses
        /// ln(RunOff) on ln(SRe). Fit two regresses a log right-hand side built from PPi, OtherY,
        /// a2, b2 and data column 1 on the logs of data columns 0 and 2, giving b1 and c1. Fit
        /// three regresses OtherY·PPi linearly on X0^b1 and X2^c1, giving a1 and a3. Every logged
        /// value must be positive, and X needs at least three columns and as many rows as PPi, Ri
        /// and RunOff.
        /// </summary>
        static string OptimizeIt(double[,] X, double[] PPi, double[] Ri, double[] Rie, double[] RunOff, double[] SRe, List<string> TimeStepList, string resultFile, int roundto = 6)
        {

            double[,] input = new double[SRe.Length, 1];
            double[,] calibration_input = new double[Ri.Length, 2];
            double[] calibration_RHS = new double[Ri.Length];
            double[] inputY = new double[RunOff.Length];

            // The natural log of 2, subtracted in the fit-two right-hand side.
            double ln_two = 0.693147181;
            int index = -1;
            foreach (var tempVal in SRe)
            {
                index++;
                input[index, 0] = Math.Log(tempVal);
            }
            index = -1;

            foreach (var tempVal in RunOff)
            {
                index++;
                inputY[index] = Math.Log(tempVal);
            }
            index = -1;
            double[] OtherY = new double[PPi.Length];
            foreach (var tempVal in PPi)
            {
                index++;
                // OtherY is the fraction of PPi left after Ri and RunOff, 1 − Ri/PPi − RunOff/PPi.
                // Example: PPi 100, Ri 30 and RunOff 20 give 0.5. It is logged in fit two, so it
                // must stay above 0.
                OtherY[index] = 1 - (Ri[index] / tempVal) - (RunOff[index] / tempVal);
            }

            // Rows are observations and columns are data columns; XL is one larger in each
            // direction, and its extra row and column stay 0.
            int xRegularColNo = X.GetLength(0);
            int xoutletColno = X.GetLength(1);


            double[,] XL = new double[xRegularColNo + 1, xoutletColno + 1];

            for (int r1 = 0; r1 < xRegularColNo; r1++)
            {
                for (int col = 0; col < xoutletColno; col++)
                {
                    XL[r1, col] = Math.Log(X[r1, col]);
                }
            }

            double[] leastSquareResult;
            // Fit one is ln(RunOff) = ln(a2) + b2·ln(SRe), so RunOff = a2·SRe^b2, with a2
            // recovered by exponentiating the intercept.
            leastSquareResult = LeastSquare(input, inputY, roundto);
            double a2 = Math.Exp(leastSquareResult[0]);
            double b2 = leastSquareResult[1];
            // Moving the known a2 and b2 terms onto the right-hand side leaves the logs of data
            // columns 0 and 2 as the only predictors.
            for (int i = 0; i < xRegularColNo; i++)
            {
                double temp = OtherY[i];
                calibration_input[i, 0] = XL[i, 0];
                calibration_input[i, 1] = XL[i, 2];
                calibration_RHS[i] = 3 * Math.Log(PPi[i]) + 2 * Math.Log(temp) - ln_two - Math.Log(a2) - b2 * XL[i, 1];
            }

            leastSquareResult = LeastSquare(calibration_input, calibration_RHS);

            double b1 = leastSquareResult[1];
            double c1 = leastSquareResult[2];

            // A nonzero intercept is subtracted from every right-hand side and the fit is run
            // again; b1 and c1 are then read from that second fit.
            if (leastSquareResult[0] != 0)
            {
                for (int i = 0; i < xRegularColNo; i++)
                {
                    double temp = OtherY[i];
                    calibration_RHS[i] = 3 * Math.Log(PPi[i]) + 2 * Math.Log(temp) - ln_two - Math.Log(a2) - b2 * XL[i, 1] - leastSquareResult[0];
                }
                leastSquareResult = LeastSquare(calibration_input, calibration_RHS);
                b1 = leastSquareResult[1];
                c1 = leastSquareResult[2];
            }
            // Fit three is linear in the powered columns, so its slopes are the multipliers a1 and
            // a3; the target OtherY·PPi equals PPi − Ri − RunOff.
            for (int i = 0; i < xRegularColNo; i++)
            {
                calibration_input[i, 0] = System.Math.Pow(X[i, 0], b1);
                calibration_input[i, 1] = System.Math.Pow(X[i, 2], c1);
                calibration_RHS[i] = OtherY[i] * PPi[i];
            }
            leastSquareResult = LeastSquare(calibration_input, calibration_RHS);
            // This is the same intercept refit as for fit two, and a1 and a3 come from whichever
            // fit ran last.
            if (leastSquareResult[0] != 0)
            {
                for (int i = 0; i < xRegularColNo; i++)
                {
                    calibration_RHS[i] = OtherY[i] * PPi[i] - leastSquareResult[0];
                }
                leastSquareResult = LeastSquare(calibration_input, calibration_RHS);
            }
            double a1 = leastSquareResult[1];
            double a3 = leastSquareResult[2];

            // Any existing report is deleted before the new one is written, so each run replaces
            // the previous file.
            if (File.Exists(resultFile))
            {
                File.Delete(resultFile);
            }
            using (StreamWriter resultWriter = new StreamWriter(resultFile))
            {
                resultWriter.WriteLine("\n");
                resultWriter.WriteLine("                   **************************WetSpass Calibration report:***************************");
                resultWriter.WriteLine("\n");
                resultWriter.WriteLine("a1 coefficient:" + '\t' + Math.Round(a1, roundto));
                resultWriter.WriteLine("b1 coefficient:" + '\t' + Math.Round(b1, roundto));
                resultWriter.WriteLine("a2 coefficient:" + '\t' + Math.Round(a2, roundto));
                resultWriter.WriteLine("b2 coefficient:" + '\t' + Math.Round(b2, roundto));
                resultWriter.WriteLine("a3 coefficient:" + '\t' + Math.Round(a3, roundto));
                resultWriter.WriteLine("b3 coefficient:" + '\t' + Math.Round(c1, roundto));
                resultWriter.WriteLine("\n");
                // Each data row writes the 1-based row number, Rie, the calibrated value and Ri,
                // separated by tabs.
                resultWriter.WriteLine("Time Step" + '\t' + "Simulated" + '\t' + "Calibrated" + '\t' + "Observed");
                string output = "";
                double etemp = 0;
                double etemp2 = 0;
                double ri_mean = Ri.Average();
                for (int i = 0; i < xRegularColNo; i++)
                {
                    // The calibrated value is PPi minus the three power terms, with a2 and b2
                    // applied to data column 1. Example: PPi 100 and terms summing to 70 give 30.
                    double LogCmod = a1 * Math.Pow(X[i, 0], b1) + a2 * Math.Pow(X[i, 1], b2) + a3 * Math.Pow(X[i, 2], c1);

                    LogCmod = PPi[i] - LogCmod;
                    // etemp sums the squared deviations of Ri from its mean and etemp2 the squared
                    // residuals.
                    etemp = etemp + Math.Pow((Ri[i] - ri_mean), 2);
                    etemp2 = etemp2 + Math.Pow((Ri[i] - LogCmod), 2);
                    output = ((i + 1) + ("" + ('\t'))
                              + Rie[i] + ("" + ('\t')) +
                              Math.Round(LogCmod, roundto) + ("" + ('\t')) + Ri[i]);
                    resultWriter.WriteLine(output);
                }

                // Nash–Sutcliffe: 1 - Σ(Ri - calibrated)²/Σ(Ri - mean Ri)². Example: observed 1 and
                // 3 calibrated as 2 and 2 give 1 - 2/2 = 0. A perfect fit gives 1.
                double o_mean = 1 - etemp2 / etemp;
                resultWriter.WriteLine("\n");
                resultWriter.WriteLine("\n");
                resultWriter.WriteLine("Nash–Sutcliffe model efficiency coefficient:" + Math.Round(o_mean, roundto));
            }
            // Opens the report with the program the shell associates with its file type. With no
            // such program the report stays unopened and the coefficients are still returned.
            try
            {
                Process.Start(resultFile);
            }
            catch (System.ComponentModel.Win32Exception)
            {
            }
            // The returned order is a1, b1, a2, b2, a3, c1, each rounded to roundto digits, which
            // matches the report's a1 to b3 lines.
            return Math.Round(a1, roundto) + "," + Math.Round(b1, roundto) + "," + Math.Round(a2, roundto) + "," + Math.Round(b2, roundto) + "," + Math.Round(a3, roundto) + "," + Math.Round(c1, roundto);
        }

        /// <summary>
        /// Reads two tab-delimited tables that each have a header line and a skipped first column,
        /// then runs OptimizeIt on them. The estimates file supplies the predictor columns, and its
        /// last column is collected into y. The observed file must have exactly four fields per
        /// row: a time step, then PPi, Ri and RunOff as OptimizeIt names them. It returns the
        /// coefficient string on success, "" after an empty file or an exception, and a string
        /// starting with "Error" after a path or shape problem.
        /// </summary>
        public static string ReadCalibdata(string estimates, string observed, string resultFile, int roundto)
        {
            bool isError = false;
            // HasHeader and skipfirstcolumn are fixed to true, so both files lose their first line
            // and their first column below.
            bool HasHeader = true;
            bool skipfirstcolumn = true;

            List<List<double>> inputs = new List<List<double>>();
            List<string> tstep = new List<string>();
            List<double> y = new List<double>();
            List<double> ppi = new List<double>();
            List<double> rieval = new List<double>();
            List<double> rival = new List<double>();
            int obscount = 0;
            #region estimates


            // The path checks only set isError; the read below then returns the invalid-inputs
            // string instead of opening the file.
            if (String.IsNullOrEmpty(estimates))
            {
                MessageBox.Show("Please specify the  estimated file");
                isError = true;
            }
            else if (!File.Exists(estimates))
            {
                MessageBox.Show("The specified file '" + estimates + "' is invalid or does not exist");
                isError = true;
            }
            if (String.IsNullOrEmpty(estimates))
            {
                MessageBox.Show("Please specify the observed file");
                isError = true;
            }
            else if (!File.Exists(estimates))
            {
                MessageBox.Show("The specified file '" + estimates + "' is invalid or does not exist");
                isError = true;
            }
            #endregion

            #region read estimates

            char delimiter1 = '\t';
            try
            {
                if (!isError)
                {
                    // Read the file
                    StreamReader srobject = new StreamReader(estimates);
                    // Peek returning -1 means the file has no characters at all.
                    if (srobject.Peek() == -1)
                    {
                        MessageBox.Show("'" + estimates + "' file is Empty!!");
                        return "";
                    }
                    if (HasHeader == true)
                    {
                        srobject.ReadLine();
                    }// If headers exist

                    int rcount = 0;
                    int ccount = 0;
                    // Each data row must split into at least two tab-separated fields, and into
                    // the same count as the first data row, or "Error" is returned.
                    while (srobject.Peek() != -1)
                    {
                        // Increment the number of lines, this will be the return the total number of lines
                        rcount += 1;

                        // scanf The string
                        string readLine = srobject.ReadLine().TrimStart().TrimEnd();

                        // split the string
                        string[] lineText = readLine.Split(delimiter1);

                        // Return error if delimiter does not exists in rows

                        if (lineText.Length <= 1)
                        {
                            MessageBox.Show("Delimiter '" + delimiter1 + "' gives just a single column for '" + estimates + "' Table File not exists!");
                            return "Error";
                        }

                        // Check if all rows has the same number of columns, provide one message for all cases
                        if (rcount == 1)
                        {
                            // The first data row fixes the column count and creates one list per
                            // column.
                            ccount = lineText.Length;

                            // create new list for each column in the first row <>
                            // it is only executed once and in the first row.
                            for (var i = 0; i < ccount; i++)
                            {
                                inputs.Add(new List<double>());
                            }
                        }
                        else if (lineText.Length != ccount)
                        {
                            MessageBox.Show("Number of column in row " + rcount + " of '" + estimates + "' must be the same!");
                            return "Error";
                        }


                        // Now scanf the left part of the row
                        for (var i = 0; i < ccount; i++)
                        {
                            if (!skipfirstcolumn || (i != 0))
                            {
                                if (i == ccount - 1)
                                {
                                    y.Add(Convert.ToDouble(lineText[i]));
                                }
                                else
                                {
                                    inputs[i].Add(Convert.ToDouble(lineText[i]));
                                }
                            }
                        }

                    }

                    // obscount keeps the data-row count for the equal-row check against the
                    // observed file.
                    obscount = rcount;

                    // Close the file.
                    srobject.Close();
                    // The first column is skipped.
                    if (skipfirstcolumn)
                    {
                        // Dropping the list for column 0 shifts indices down by one, so inputs[k]
                        // holds file column k+1, and the last list, for the y column, stays empty.
                        inputs.RemoveAt(0);
                    }
                }
                else
                {
                    return "Error: invalid inputs for calibration!";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error while calibrating '' :\n" + ex.ToString() + ex.StackTrace);
                return "";
            }
            #endregion
            #region observed

            // These are the same path checks as above, applied to the observed file.
            if (String.IsNullOrEmpty(observed))
            {
                MessageBox.Show("Please specify the  estimated file");
                isError = true;
            }
            else if (!File.Exists(observed))
            {
                MessageBox.Show("The specified file '" + observed + "' is invalid or does not exist");
                isError = true;
            }
            if (String.IsNullOrEmpty(observed))
            {
                MessageBox.Show("Please specify the observed file");
                isError = true;
            }
            else if (!File.Exists(observed))
            {
                MessageBox.Show("The specified file '" + observed + "' is invalid or does not exist");
                isError = true;
            }
            #endregion


            #region read observed
            char delimiter2 = '\t';

            try
            {
                if (!isError)
                {
                    // Read the file
                    StreamReader srobject = new StreamReader(observed);
                    if (srobject.Peek() == -1)
                    {
                        MessageBox.Show("'" + observed + "' file is Empty!!");
                        return "";
                    }
                    if (HasHeader == true)
                        srobject.ReadLine();  // If headers exist


                    int rcount = 0;
                    int ccount = 0;
                    while (srobject.Peek() != -1)
                    {

                        // Increment the number of lines, this will be the return the total number of lines
                        rcount++;

                        // scanf The string
                        string readLine = srobject.ReadLine().TrimStart().TrimEnd();

                        // split the string
                        string[] lineText = readLine.Split(delimiter2);

                        // Return error if delimiter does not exists in rows

                        if (lineText.Length <= 1)
                        {
                            MessageBox.Show("Delimiter '" + delimiter2 + "' gives just a single column for '" + observed + "' Table File not exists!");
                            return "Error";
                        }

                        // Check if all rows has the same number of columns
                        if (rcount == 1)
                        {
                            ccount = lineText.Length;

                            // The first observed row must split into exactly four fields, and
                            // later rows must match it.
                            if (ccount != 4)
                            {
                                MessageBox.Show("Number of columns in row  " + "1" + " of " + observed + " must be fixed to 3");
                                return "Error";
                            }
                        }
                        else if (lineText.Length != ccount)
                        {
                            MessageBox.Show("Number of columns in row  " + rcount + " of " + observed + " must be fixed to 3");
                            return "Error";
                        }

                        // With skipfirstcolumn true, only the else branch runs: field 0 is kept as
                        // a time-step label and fields 1 to 3 fill ppi, rieval and rival.
                        if (!skipfirstcolumn)
                        {
                            ppi.Add(Convert.ToDouble(lineText[0]));
                            rieval.Add(Convert.ToDouble(lineText[1]));
                            rival.Add(Convert.ToDouble(lineText[2]));
                            y.Add(Convert.ToDouble(lineText[3]));
                        }
                        else
                        {
                            tstep.Add(lineText[0]); // contains time step
                            ppi.Add(Convert.ToDouble(lineText[1]));
                            rieval.Add(Convert.ToDouble(lineText[2]));
                            rival.Add(Convert.ToDouble(lineText[3]));
                        }
                    }

                    // Close the file.
                    srobject.Close();


                    // Checking consistency
                    if (obscount != rcount)
                    {
                        MessageBox.Show("Number of rows in   observed data and estimated data is different!");
                        return "Error";
                    }

                    if (inputs.Count < 1)
                    {
                        MessageBox.Show("Number of rows in   observed data could not be zero!");
                        return "Error";
                    }

                    var OtherY = rival.ToArray();
                    var ppiyear = ppi.ToArray();
                    var riobs = rieval.ToArray();
                    var regularArray = y.ToArray();
                    // inputs[1] holds column 2 of the estimates file and is passed to OptimizeIt
                    // as SRe.
                    var secondInput = inputs[1].ToArray();
                    // X has one row per observed row and one column per list in inputs; each list
                    // fills its column top-down, so a list with no values leaves its column at 0.
                    double[,] X = new double[riobs.Length, inputs.Count];

                    int counter = -1;
                    int i2;
                    foreach (var input in inputs)
                    {
                        counter++;
                        i2 = -1;
                        foreach (var tempVal in input)
                        {
                            i2 = i2 + 1;
                            X[i2, counter] = tempVal;
                        }
                    }
                    // Arguments map as PPi = ppi, Ri = rieval, Rie = y, RunOff = rival and SRe =
                    // inputs[1].
                    var msg = OptimizeIt(X, ppiyear, riobs, regularArray, OtherY, secondInput, tstep, resultFile, roundto);
                    return msg;
                }
                else
                {
                    return "Error: invalid inputs for calibration!";
                }
            }
            catch (Exception ex)
            {
                // Any exception from reading, parsing or OptimizeIt shows its text and stack
                // trace, and the method returns "".
                MessageBox.Show("Error while calibrating '' :\n" + ex.ToString() + ex.StackTrace);
                return "";
            }
            #endregion
        }


        #endregion Optimization
    }
}
