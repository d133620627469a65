    /*
     * Routes raster map-algebra requests by storage kind. When a raster's MapType is exactly
     * "ASCII", a method builds a formula string from raster names, such as "SLOPE(dem)", and
     * passes it to RUN.FromText. Otherwise it delegates to SingleRaster, RasterRaster or
     * RasterValue. For per-cell operations the string RUN.FromText returns is treated as the path
     * of a new raster file, and the result is named by prefixing the function name to the input
     * name. For the aggregates COUNT, MEAN, single-raster MIN and MAX, and SUM, the returned
     * string is instead parsed as a number. The DATE overloads are separate helpers that build a
     * System.DateTime.
     */
    using System;
    using System.IO;
    
    
    namespace NORRARIO
    {
        public static partial class FORMULA
        {
            #region 数学函数
            //数学函数
            /// <summary>
            /// 绝对值
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <returns></returns>
            public static RASTER ABS(RASTER raster)
            {
                //栅格单元的绝对值。
                //计算值=绝对值[x]
                if (raster.MapType == "ASCII")
                {
                    // Only the raster's Name goes into the formula, not its Filepath, so the
                    // runner has to resolve the raster from its name. For a raster named dem the
                    // runner receives ABS(dem).
                    string outRasterPath = RUN.FromText("ABS(" + raster.Name + ")");
                    // The runner's return value is taken as an output path, and the operation
                    // counts as successful only if a file exists there. For example, success
                    // returns RASTER("ABS_dem", path).
                    if (File.Exists(outRasterPath))
                    {
                        return new RASTER("ABS_" + raster.Name, outRasterPath);
                    }
                    else
                    {
                        // On failure this returns a RASTER with a blank name and a blank path, not
                        // null, so testing the result for null will not detect the failure. The
                        // other per-cell methods below end the same way.
                        return new RASTER("", "");
                    }
                }
                else
                {
                    // Any MapType other than exactly "ASCII" takes this branch, including "ascii",
                    // because string == compares ordinally and case-sensitively. SingleRaster does
                    // the calculation here.
                    return SingleRaster.ABS(raster);
                }
            }
            /// <summary>
            /// 正弦
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <returns></returns>
            public static RASTER SIN(RASTER raster)
            {
                //栅格单元的正弦，以弧度为单位。
                //计算值=Sin[x]
                if (raster.MapType == "ASCII")
                {
                    // Follows the ABS pattern: for dem the runner receives SIN(dem), and a file
                    // found at the returned path becomes SIN_dem.
                    string outRasterPath = RUN.FromText("SIN(" + raster.Name + ")");
                    if (File.Exists(outRasterPath))
                    {
                        return new RASTER("SIN_" + raster.Name, outRasterPath);
                    }
                    else
                    {
                        return new RASTER("", "");
                    }
                }
                else
                {
                    return SingleRaster.SIN(raster);
                }
            }
            /// <summary>
            /// 正割
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <returns></returns>
            public static RASTER SEC(RASTER raster)
            {
                //栅格单元的正割。弧度为单位。
                //计算值=Sec[x]
                if (raster.MapType == "ASCII")
                {
                    // Secant is 1 / cos x, so cells whose cosine is zero, such as π/2 ≈ 1.5708,
                    // have no finite value. This method leaves those cells to the runner or to
                    // SingleRaster.
                    string outRasterPath = RUN.FromText("SEC(" + raster.Name + ")");
                    if (File.Exists(outRasterPath))
                    {
                        return new RASTER("SEC_" + raster.Name, outRasterPath);
                    }
                    else
                    {
                        return new RASTER("", "");
                    }
                }
                else
                {
                    // The non-ASCII branch hands the whole raster to SingleRaster.SEC, so both
                    // branches work from one input raster only.
                    return SingleRaster.SEC(raster);
                }
            }
            /// <summary>
            /// 余割
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <returns></returns>
            public static RASTER CSC(RASTER raster)
            {
                //栅格单元的余割，以弧度为单位。
                //计算值=Csc[x]
                if (raster.MapType == "ASCII")
                {
                    // Cosecant is 1 / sin x, so a cell value of 0 radians has no finite result.
                    // For x = π/2 the result is 1.
                    string outRasterPath = RUN.FromText("CSC(" + raster.Name + ")");
                    if (File.Exists(outRasterPath))
                    {
                        return new RASTER("CSC_" + raster.Name, outRasterPath);
                    }
                    else
                    {
                        return new RASTER("", "");
                    }
                }
                else
                {
                    // Delegates to SingleRaster.CSC, the single-input counterpart of the runner
                    // formula built above.
                    return SingleRaster.CSC(raster);
                }
            }
            /// <summary>
            /// 余切
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <returns></returns>
            public static RASTER COT(RASTER raster)
            {
                //栅格单元的余切。弧度为单位。
                //计算值=Cot[x]
                if (raster.MapType == "ASCII")
                {
                    // Cotangent is cos x / sin x, undefined where sin x is zero. For x = π/4 ≈
                    // 0.7854 the result is 1.
                    string outRasterPath = RUN.FromText("COT(" + raster.Name + ")");
                    if (File.Exists(outRasterPath))
                    {
                        return new RASTER("COT_" + raster.Name, outRasterPath);
                    }
                    else
                    {
                        return new RASTER("", "");
                    }
                }
                else
                {
                    return SingleRaster.COT(raster);
                }
            }
            /// <summary>
            /// 余弦
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <returns></returns>
            public static RASTER COS(RASTER raster)
            {
                //栅格单元的余弦。以弧度为单位。
                //计算值=余弦[x]
                if (raster.MapType == "ASCII")
                {
                    // For x = 0 the result is 1, and for x = π ≈ 3.1416 it is -1. On success the
                    // output is named COS_ plus the input name.
                    string outRasterPath = RUN.FromText("COS(" + raster.Name + ")");
                    if (File.Exists(outRasterPath))
                    {
                        return new RASTER("COS_" + raster.Name, outRasterPath);
                    }
                    else
                    {
                        return new RASTER("", "");
                    }
                }
                else
                {
                    return SingleRaster.COS(raster);
                }
            }
            /// <summary>
            /// 正切
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <returns></returns>
            public static RASTER TAN(RASTER raster)
            {
                //栅格单元的正切，以弧度为单位。
                //计算值=正切[x]
                if (raster.MapType == "ASCII")
                {
                    // Tangent is undefined at odd multiples of π/2, and for x = π/4 it gives 1.
                    // The formula sent is TAN(name).
                    string outRasterPath = RUN.FromText("TAN(" + raster.Name + ")");
                    if (File.Exists(outRasterPath))
                    {
                        return new RASTER("TAN_" + raster.Name, outRasterPath);
                    }
                    else
                    {
                        return new RASTER("", "");
                    }
                }
                else
                {
                    return SingleRaster.TAN(raster);
                }
            }
            /// <summary>
            /// 反正弦
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <returns></returns>
            public static RASTER ASIN(RASTER raster)
            {
                //栅格单元的反正弦，弧度的角度。
                //计算值=Asin[x]
                if (raster.MapType == "ASCII")
                {
                    // Arcsine is real only for inputs in [-1, 1]. For example, 1 gives π/2 ≈
                    // 1.5708 and 0 gives 0.
                    string outRasterPath = RUN.FromText("ASIN(" + raster.Name + ")");
                    if (File.Exists(outRasterPath))
                    {
                        return new RASTER("ASIN_" + raster.Name, outRasterPath);
                    }
                    else
                    {
                        return new RASTER("", "");
                    }
                }
                else
                {
                    return SingleRaster.ASIN(raster);
                }
            }
            /// <summary>
            /// 反余弦
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <returns></returns>
            public static RASTER ACOS(RASTER raster)
            {
                //以栅格单元的反余弦形式返回角度，为弧度。。
                //计算值=ArcCos[x](x小于-1或大于1时为空)
                if (raster.MapType == "ASCII")
                {
                    // For example, 1 gives 0 and 0 gives π/2 ≈ 1.5708. Values outside [-1, 1] have
                    // no real result.
                    string outRasterPath = RUN.FromText("ACOS(" + raster.Name + ")");
                    if (File.Exists(outRasterPath))
                    {
                        return new RASTER("ACOS_" + raster.Name, outRasterPath);
                    }
                    else
                    {
                        return new RASTER("", "");
                    }
                }
                else
                {
                    return SingleRaster.ACOS(raster);
                }
            }
            /// <summary>
            /// 反正切
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <returns></returns>
            public static RASTER ATAN(RASTER raster)
            {
                //以栅格单元的反正切形式返回角度，为弧度。
                //计算值=ArcTan[x]
                if (raster.MapType == "ASCII")
                {
                    // Arctangent accepts any real input and returns values in (-π/2, π/2). For
                    // example, 1 gives π/4 ≈ 0.7854.
                    string outRasterPath = RUN.FromText("ATAN(" + raster.Name + ")");
                    if (File.Exists(outRasterPath))
                    {
                        return new RASTER("ATAN_" + raster.Name, outRasterPath);
                    }
                    else
                    {
                        return new RASTER("", "");
                    }
                }
                else
                {
                    return SingleRaster.ATAN(raster);
                }
            }
            /// <summary>
            /// 裁剪
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <param name="withraster">用于裁剪的栅格</param>
            /// <returns></returns>
            public static RASTER CLIP(RASTER raster, RASTER withraster)
            {
                // Only the first raster's MapType picks the branch; withraster's MapType is not
                // checked. So an ASCII raster clipped with a raster of another kind still goes to
                // the runner.
                if (raster.MapType == "ASCII")
                {
                    // Both names go into one formula, for example CLIP(dem,mask), but the result
                    // is named after the first raster only, as CLIP_dem.
                    string outRasterPath = RUN.FromText("CLIP(" + raster.Name + "," + withraster.Name + ")");
                    if (File.Exists(outRasterPath))
                    {
                        return new RASTER("CLIP_" + raster.Name, outRasterPath);
                    }
                    else
                    {
                        return new RASTER("", "");
                    }
                }
                else
                {
                    // Because two rasters take part, the non-ASCII path goes to RasterRaster
                    // rather than SingleRaster.
                    return RasterRaster.CLIP(raster, withraster);
                }
            }   
            #endregion
            #region 统计  
            /// <summary>
            /// 计数
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <returns></returns>
            public static double? COUNT(RASTER raster)
            {
                //以栅格单元数的形式返回输入表中的行数。
                if (raster.MapType == "ASCII")
                {
                    // Unlike the per-cell methods, this aggregate checks that the input file
                    // exists before calling the runner, and it never looks for an output file.
                    if (File.Exists(raster.Filepath)) 
                    {
                        // Here the runner's string holds a number, not a path.
                        string count = RUN.FromText("COUNT(" + raster.Name + ")");
                        return Convert.ToDouble(count);
                    }
                    else
                    {
                        // A missing input file yields null, which the nullable double? return type
                        // allows. The per-cell methods use an empty raster for failure instead.
                        return null;
                    }
                }
                else
                {
                    // The non-ASCII count comes straight from SingleRaster.COUNT, and no file
                    // check happens on this branch.
                    return SingleRaster.COUNT(raster); 
                }
            } 
            /// <summary>
            /// 计算对数
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <param name="logBase">指定的对数底数（大于0且不为1）</param>
            /// <returns></returns>
            public static RASTER LOG(RASTER raster, double logBase)
            {
                //栅格单元的对数。
                //计算值= Log[x]/Log[base]
                if (raster.MapType == "ASCII")
                {
                    // logBase is appended with default double-to-string formatting, so base 2
                    // sends LOG(dem,2). The result is ln x / ln base; for example, x = 8 with base
                    // 2 gives 3.
                    string outRasterPath = RUN.FromText("LOG(" + raster.Name + "," + logBase + ")");
                    if (File.Exists(outRasterPath))
                    {
                        return new RASTER("LOG_" + raster.Name, outRasterPath);
                    }
                    else
                    {
                        return new RASTER("", "");
                    }
                }
                else
                {
                    // The same logBase is passed through unchanged, so the base is not validated
                    // on either branch before it is used.
                    return SingleRaster.LOG(raster,logBase);
                }
            }
            /// <summary>
            /// 计算对数10
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <returns></returns>
            public static RASTER LOG10(RASTER raster)
            {
                //栅格单元的以10为底的幂数。
                //计算值=Log10[x]
                if (raster.MapType == "ASCII")
                {
                    // For example, a cell of 1000 gives 3 and a cell of 1 gives 0. Cells at or
                    // below 0 have no real logarithm.
                    string outRasterPath = RUN.FromText("LOG10(" + raster.Name + ")");
                    if (File.Exists(outRasterPath))
                    {
                        return new RASTER("LOG10_" + raster.Name, outRasterPath);
                    }
                    else
                    {
                        return new RASTER("", "");
                    }
                }
                else
                {
                    // The non-ASCII branch goes to SingleRaster.LOG10, with no base argument
                    // because the base is fixed at 10.
                    return SingleRaster.LOG10(raster);
                }

            }
            /// <summary>
            /// 计算对数N
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <returns></returns>
            public static RASTER LN(RASTER raster)
            {
                //栅格单元的自然对数。
                //计算值=log[x]
                if (raster.MapType == "ASCII")
                {
                    // Natural logarithm, base e: a cell of e ≈ 2.71828 gives 1, and a cell of 1
                    // gives 0.
                    string outRasterPath = RUN.FromText("LN(" + raster.Name + ")");
                    if (File.Exists(outRasterPath))
                    {
                        return new RASTER("LN_" + raster.Name, outRasterPath);
                    }
                    else
                    {
                        return new RASTER("", "");
                    }
                }
                else
                {
                    // SingleRaster.LN handles the non-ASCII case with the same single-raster
                    // signature.
                    return SingleRaster.LN(raster);
                }
            }
            /// <summary>
            /// 指数
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <returns></returns>
            public static RASTER EXP(RASTER raster)
            {
                //栅格单元上的e的幂。
                //计算值=返回值[x]，其中e是自然对数的底
                if (raster.MapType == "ASCII")
                {
                    // For example, a cell of 0 gives 1 and a cell of 1 gives e ≈ 2.71828. EXP is
                    // the inverse of LN above.
                    string outRasterPath = RUN.FromText("EXP(" + raster.Name + ")");
                    if (File.Exists(outRasterPath))
                    {
                        return new RASTER("EXP_" + raster.Name, outRasterPath);
                    }
                    else
                    {
                        return new RASTER("", "");
                    }
                }
                else
                {
                    // The non-ASCII case is delegated to SingleRaster.EXP.
                    return SingleRaster.EXP(raster);
                }
            }
            /// <summary>
            /// 空值检查
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <returns></returns>
            public static RASTER ISNULL(RASTER raster)
            {
                //检查栅格单元是否具有NoData值。
                if (raster.MapType == "ASCII")
                {
                    // The output raster marks which cells of the input are NoData. It is named
                    // ISNULL_ plus the input name.
                    string outRasterPath = RUN.FromText("ISNULL(" + raster.Name + ")");
                    if (File.Exists(outRasterPath))
                    {
                        return new RASTER("ISNULL_" + raster.Name, outRasterPath);
                    }
                    else
                    {
                        return new RASTER("", "");
                    }
                }
                else
                {
                    // SingleRaster.ISNULL produces the non-ASCII mask.
                    return SingleRaster.ISNULL(raster);
                }
            }
            /// <summary>
            /// 指定舍入
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <param name="number">整数</param>
            /// <returns></returns>
            public static RASTER ROUND(RASTER raster, int number)
            {
                //如果number为空，则将栅格单元舍入为最接近的整数，或舍入为number指定的整数位数。
                if (raster.MapType == "ASCII")
                {
                    // number is an int, so it always has a value and is written into the formula.
                    // For example, ROUND(dem,2) turns 3.14159 into 3.14.
                    string outRasterPath = RUN.FromText("ROUND(" + raster.Name + "," + number + ")");
                    if (File.Exists(outRasterPath))
                    {
                        return new RASTER("ROUND_" + raster.Name, outRasterPath);
                    }
                    else
                    {
                        return new RASTER("", "");
                    }
                }
                else
                {
                    // The same digit count is passed to SingleRaster.ROUND for non-ASCII rasters.
                    return SingleRaster.ROUND(raster,number);
                }
            }
            /// <summary>
            /// 符号（返回值为-1，0，1）
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <returns></returns>
            public static RASTER SIGN(RASTER raster)
            {
                //返回栅格单元的符号（正值，负值或零）。
                if (raster.MapType == "ASCII")
                {
                    // For example, -4.2 gives -1, 0 gives 0 and 7 gives 1.
                    string outRasterPath = RUN.FromText("SIGN(" + raster.Name + ")");
                    if (File.Exists(outRasterPath))
                    {
                        // This output name joins SIGN to the raster name with no underscore, so
                        // dem becomes SIGNdem.
                        return new RASTER("SIGN" + raster.Name, outRasterPath);
                    }
                    else
                    {
                        return new RASTER("", "");
                    }
                }
                else
                {
                    // SingleRaster.SIGN computes the sign for non-ASCII rasters.
                    return SingleRaster.SIGN(raster);
                }
            }
            /// <summary>
            /// 平方根
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <returns></returns>
            public static RASTER SQRT(RASTER raster)
            {
                //栅格单元的平方根（大于0）。
                //计算值=sqrt[x]
                if (raster.MapType == "ASCII")
                {
                    // For example, 9 gives 3 and 2 gives about 1.4142. Negative cells have no real
                    // root.
                    string outRasterPath = RUN.FromText("SQRT(" + raster.Name + ")");
                    if (File.Exists(outRasterPath))
                    {
                        return new RASTER("SQRT_" + raster.Name, outRasterPath);
                    }
                    else
                    {
                        return new RASTER("", "");
                    }
                }
                else
                {
                    // The non-ASCII square root comes from SingleRaster.SQRT.
                    return SingleRaster.SQRT(raster);
                }
            }
            /// <summary>
            /// 平方根
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <returns></returns>
            public static RASTER ROOT(RASTER raster)
            {
                //返回栅格单元的平方根。
                if (raster.MapType == "ASCII")
                {
                    // Same square root as SQRT, but sent to the runner as ROOT(x, 2), the language's
                    // root of degree 2, under its own output name.
                    string outRasterPath = RUN.FromText("ROOT(" + raster.Name + ",2)");
                    // On success the result is named ROOT_dem, which differs from the SQRT_dem
                    // that SQRT gives for the same input.
                    if (File.Exists(outRasterPath))
                    {
                        return new RASTER("ROOT_" + raster.Name, outRasterPath);
                    }
                    else
                    {
                        return new RASTER("", "");
                    }
                }
                else
                {
                    // The non-ASCII call passes no degree, because SingleRaster.ROOT takes only
                    // the raster.
                    return SingleRaster.ROOT(raster);
                }
            }
            /// <summary>
            /// 平均值
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <returns></returns>
            public static RASTER MEAN(RASTER raster)
            {
                //返回栅格的平均单元值。
                if (raster.MapType == "ASCII")
                {
                    // Like COUNT, this aggregate only checks that the input file exists before
                    // asking the runner.
                    if (File.Exists(raster.Filepath))
                    {
                        // The runner returns the mean as text, which is parsed on the next line.
                        string mean = RUN.FromText("MEAN(" + raster.Name + ")");
                        // double? has no built-in conversion to RASTER, so this cast uses a
                        // user-defined explicit conversion declared on RASTER. For example, "12.5"
                        // is parsed to 12.5 and then converted.
                        return (RASTER)(double?)Convert.ToDouble(mean);
                    }
                    else
                    {
                        // A missing input file yields null here, not the empty RASTER("", "") that
                        // the per-cell methods return.
                        return null;
                    }
                }
                else
                {
                    // For non-ASCII rasters the RASTER comes from SingleRaster.MEAN.
                    return SingleRaster.MEAN(raster);
                }
            }
            /// <summary>
            /// 最小值函数
            /// </summary>
            /// <param name="raster1">第一个输入栅格</param>
            /// <param name="raster2">第二个输入栅格</param>
            /// <returns></returns>
            public static RASTER MIN(RASTER raster1, RASTER raster2)
            {
                //返回两个栅格在栅格单元级别的最低值。
                if (raster1.MapType == "ASCII" && raster2.MapType == "ASCII")
                {
                    // The runner is used only when both MapTypes are "ASCII"; a mixed pair goes to
                    // SingleRaster.MIN. On the ASCII path both input files must exist, or null is
                    // returned.
                    if (File.Exists(raster1.Filepath) && File.Exists(raster2.Filepath))
                    {
                        // Both names go into the formula, for example MIN(a,b).
                        string outRasterPath = RUN.FromText("MIN(" + raster1.Name + "," + raster2.Name + ")");
                        // The runner's return value is used directly as the output path, without
                        // the File.Exists check the one-input methods make. The name joins both
                        // inputs, giving MIN_a_b.
                        return new RASTER("MIN_" + raster1.Name + "_" + raster2.Name, outRasterPath);
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    // This two-raster minimum is sent to SingleRaster, while CLIP and
                    // SETNULL(raster, raster) go to RasterRaster.
                    return SingleRaster.MIN(raster1, raster2);
                }
            }
            /// <summary>
            /// 最小值函数
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <returns></returns>
            public static RASTER MIN(RASTER raster)
            {
                //返回栅格的最低值。
                if (raster.MapType == "ASCII")
                {
                    // The one-raster MIN reduces the whole raster to a single value rather than
                    // comparing cells.
                    if (File.Exists(raster.Filepath))
                    {
                        string result = RUN.FromText("MIN(" + raster.Name + ")");
                        // The runner's text is parsed as a double, for example "3.2" gives 3.2,
                        // then converted to RASTER with the same cast as MEAN. Non-numeric text
                        // throws FormatException.
                        return (RASTER)(double?)Convert.ToDouble(result);
                    }
                    else
                    {
                        // A missing input file gives null.
                        return null;
                    }
                }
                else
                {
                    // The non-ASCII single-raster minimum comes from SingleRaster.MIN(raster).
                    return SingleRaster.MIN(raster);
                }
            }
            /// <summary>
            /// 最大值函数
            /// </summary>
            /// <param name="raster1">第一个输入栅格</param>
            /// <param name="raster2">第二个输入栅格</param>
            /// <returns></returns>
            public static RASTER MAX(RASTER raster1, RASTER raster2)
            {
                //返回两个栅格的输入栅格数据集中的最大值。
                if (raster1.MapType == "ASCII" && raster2.MapType == "ASCII")
                {
                    // Both rasters must be ASCII and both files must exist, as with the two-raster
                    // MIN.
                    if (File.Exists(raster1.Filepath) && File.Exists(raster2.Filepath))
                    {
                        // The returned path is not checked for an existing file before the RASTER
                        // is built.
                        string outRasterPath = RUN.FromText("MAX(" + raster1.Name + "," + raster2.Name + ")");
                        // This name prefix uses mixed case, so inputs a and b give Max_a_b.
                        return new RASTER("Max_" + raster1.Name + "_" + raster2.Name, outRasterPath);
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    // A mixed or non-ASCII pair is handled by SingleRaster.MAX.
                    return SingleRaster.MAX(raster1, raster2);
                }
            }
            /// <summary>
            /// 最大值函数
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <returns></returns>
            public static RASTER MAX(RASTER raster)
            {
                //输入栅格数据集中的最大值。
                if (raster.MapType == "ASCII")
                {
                    // Aggregate form: checks the input file, then reads one number back from the
                    // runner.
                    if (File.Exists(raster.Filepath))
                    {
                        string result = RUN.FromText("MAX(" + raster.Name + ")");
                        // For example, the runner's "250" becomes 250.0, then a RASTER through the
                        // user-defined conversion from double?.
                        return (RASTER)(double?)Convert.ToDouble(result);
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    // SingleRaster.MAX(raster) returns the non-ASCII maximum.
                    return SingleRaster.MAX(raster);
                }
            }
            /// <summary>
            /// 总和函数
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <returns></returns>
            public static RASTER SUM(RASTER raster)
            {
                //如果raster是栅格图层，则返回输入栅格数据集中的所有单元值之和。 如果raster是列，则返回列中所有单元值的总和。 如果在输入栅格中存在NoData，则结果为NoData。
                if (raster.MapType == "ASCII")
                {
                    // Checks that the input file exists before summing.
                    if (File.Exists(raster.Filepath))
                    {
                        // For cells 1, 2 and 3 the runner is expected to return "6".
                        string result = RUN.FromText("SUM(" + raster.Name + ")");
                        // The parsed sum, 6.0 in that example, is converted to RASTER in the same
                        // way as MEAN, MIN and MAX.
                        return (RASTER)(double?)Convert.ToDouble(result);
                    }
                    else
                    {
                        // A missing input file gives null.
                        return null;
                    }
                }
                else
                {
                    // The non-ASCII sum comes from SingleRaster.SUM.
                    return SingleRaster.SUM(raster);
                }
            }
            #endregion
            #region 空栅格
            /// <summary>
            /// 空栅格
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <param name="newval">输入栅格</param>
            /// <returns></returns>
            public static RASTER SETNULL(RASTER raster, RASTER newval)
            {
                //如果输入条件栅格为False，则返回输出栅格中的NoData值；否则将返回输入为True或非零的值。
                //输出值=con（is_false，setNoData，raster）
                if (raster.MapType == "ASCII")
                {
                    // Like raster, newval goes into the formula by its Name.
                    string outRasterPath = RUN.FromText("SETNULL(" + raster.Name + "," + newval.Name + ")");
                    // Success requires a file at the runner's returned path, and the result is
                    // named after the first raster only, as SETNULL_dem.
                    if (File.Exists(outRasterPath))
                    {
                        return new RASTER("SETNULL_" + raster.Name, outRasterPath);
                    }
                    else
                    {
                        // On failure this returns the same blank RASTER as the other per-cell
                        // methods.
                        return new RASTER("", "");
                    }
                }
                else
                {
                    // The non-ASCII branch sends both rasters to RasterRaster. Only the first
                    // raster's MapType chose this branch.
                    return RasterRaster.SETNULL(raster,newval);
                }             
            }
            /// <summary>
            /// 空栅格
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <param name="newvalue">输入值</param>
            /// <returns></returns>
            public static RASTER SETNULL(RASTER raster, double newvalue)
            {
                //返回从输入栅格和新输入值中选择哪个为NoData的结果。
                if (raster.MapType == "ASCII")
                {
                    // newvalue is written with default double formatting, so 0 sends
                    // SETNULL(dem,0).
                    string outRasterPath = RUN.FromText("SETNULL(" + raster.Name + "," + newvalue + ")");
                    if (File.Exists(outRasterPath))
                    {
                        // The result name does not include the value, so SETNULL calls on the same
                        // raster with different values produce the same name.
                        return new RASTER("SETNULL_" + raster.Name, outRasterPath);
                    }
                    else
                    {
                        return new RASTER("", "");
                    }
                }
                else
                {
                    // The raster-and-number overload goes to RasterValue, not RasterRaster.
                    return RasterValue.SETNULL(raster, newvalue);
                }
            }             
            #endregion
            #region 表面分析
            /// <summary>
            /// 增强
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <returns></returns>
            public static RASTER ENHANCE(RASTER raster)
            {
                // Same dispatch as the math functions, here for surface analysis.
                if (raster.MapType == "ASCII")
                {
                    // For dem the runner receives ENHANCE(dem), and a found file becomes
                    // ENHANCE_dem.
                    string outRasterPath = RUN.FromText("ENHANCE(" + raster.Name + ")");
                    if (File.Exists(outRasterPath))
                    {
                        return new RASTER("ENHANCE_" + raster.Name, outRasterPath);
                    }
                    else
                    {
                        return new RASTER("", "");
                    }
                }
                else
                {
                    // SingleRaster.ENHANCE handles non-ASCII rasters.
                    return SingleRaster.ENHANCE(raster);
                }
            }
            /// <summary>
            /// 坡度
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <returns></returns>
            public static RASTER SLOPE(RASTER raster)
            {
                //沿最陡下降方向的栅格单元的最大变化率。
                if (raster.MapType == "ASCII")
                {
                    // Slope is sent as SLOPE(name). The output raster covers the same input and is
                    // named SLOPE_ plus the input name.
                    string outRasterPath = RUN.FromText("SLOPE(" + raster.Name + ")");
                    if (File.Exists(outRasterPath))
                    {
                        return new RASTER("SLOPE_" + raster.Name, outRasterPath);
                    }
                    else
                    {
                        return new RASTER("", "");
                    }
                }
                else
                {
                    // The non-ASCII slope comes from SingleRaster.SLOPE.
                    return SingleRaster.SLOPE(raster);
                }
            }
            /// <summary>
            /// X轴方向的坡度
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <returns></returns>
            public static RASTER XSLOPE(RASTER raster)
            {
                //表面栅格相对于X方向上相邻像元的变化率。
                if (raster.MapType == "ASCII")
                {
                    // Only the X-direction rate of change is requested here; YSLOPE below requests
                    // the Y direction.
                    string outRasterPath = RUN.FromText("XSLOPE(" + raster.Name + ")");
                    if (File.Exists(outRasterPath))
                    {
                        return new RASTER("XSLOPE_" + raster.Name, outRasterPath);
                    }
                    else
                    {
                        return new RASTER("", "");
                    }
                }
                else
                {
                    // SingleRaster.XSLOPE computes the X-direction rate for non-ASCII rasters.
                    return SingleRaster.XSLOPE(raster);
                }
            }
            /// <summary>
            /// Y轴方向的坡度
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <returns></returns>
            public static RASTER YSLOPE(RASTER raster)
            {
                //表面栅格相对于Y方向上相邻像元的变化率。
                if (raster.MapType == "ASCII")
                {
                    // The Y-direction counterpart of XSLOPE. The output is named YSLOPE_ plus the
                    // input name.
                    string outRasterPath = RUN.FromText("YSLOPE(" + raster.Name + ")");
                    if (File.Exists(outRasterPath))
                    {
                        return new RASTER("YSLOPE_" + raster.Name, outRasterPath);
                    }
                    else
                    {
                        return new RASTER("", "");
                    }
                }
                else
                {
                    // SingleRaster.YSLOPE computes the Y-direction rate for non-ASCII rasters.
                    return SingleRaster.YSLOPE(raster);
                }
            }
            /// <summary>
            /// 坡向
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <returns></returns>
            public static RASTER ASPECT(RASTER raster)
            {
                //表面上相应像元最陡下降方向的方向。
                if (raster.MapType == "ASCII")
                {
                    // Aspect is sent as ASPECT(name), and a found file becomes ASPECT_ plus the
                    // input name.
                    string outRasterPath = RUN.FromText("ASPECT(" + raster.Name + ")");
                    if (File.Exists(outRasterPath))
                    {
                        return new RASTER("ASPECT_" + raster.Name, outRasterPath);
                    }
                    else
                    {
                        return new RASTER("", "");
                    }
                }
                else
                {
                    // The non-ASCII aspect comes from SingleRaster.ASPECT.
                    return SingleRaster.ASPECT(raster);
                }
            }
            /// <summary>
            /// 流向
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <returns></returns>
            public static RASTER FLOWDIR(RASTER raster)
            {
                //输入高程表面中指示水流最陡下降速度的输出栅格。（D8算法）
                if (raster.MapType == "ASCII")
                {
                    // In the D8 scheme each cell drains to one of its eight neighbours. The output
                    // raster encodes that choice for every cell.
                    string outRasterPath = RUN.FromText("FLOWDIR(" + raster.Name + ")");
                    if (File.Exists(outRasterPath))
                    {
                        return new RASTER("FLOWDIR_" + raster.Name, outRasterPath);
                    }
                    else
                    {
                        return new RASTER("", "");
                    }
                }
                else
                {
                    // SingleRaster.FLOWDIR computes the flow direction for non-ASCII rasters.
                    return SingleRaster.FLOWDIR(raster);
                }
            }
            /// <summary>
            /// 山体阴影
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <returns></returns>
            public static RASTER HILLSHADE(RASTER raster)
            {
                //考虑到表面的坡度和坡度，假设光源照射到一个表面，从而确定一个栅格表面的阴影度。
                if (raster.MapType == "ASCII")
                {
                    // Hillshade is requested with no light-source arguments, so the formula
                    // carries only the raster name.
                    string outRasterPath = RUN.FromText("HILLSHADE(" + raster.Name + ")");
                    if (File.Exists(outRasterPath))
                    {
                        // This output name has no underscore, so dem becomes HILLSHADEdem.
                        return new RASTER("HILLSHADE" + raster.Name, outRasterPath);
                    }
                    else
                    {
                        return new RASTER("", "");
                    }
                }
                else
                {
                    return SingleRaster.HILLSHADE(raster);
                }
            }
            /// <summary>
            /// 曲率
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <returns></returns>
            public static RASTER CURVATURE(RASTER raster)
            {
                //表面曲率的计算
                if (raster.MapType == "ASCII")
                {
                    // The formula is CURVATURE(name), and success gives CURVATURE_ plus the input
                    // name.
                    string outRasterPath = RUN.FromText("CURVATURE(" + raster.Name + ")");
                    if (File.Exists(outRasterPath))
                    {
                        return new RASTER("CURVATURE_" + raster.Name, outRasterPath);
                    }
                    else
                    {
                        return new RASTER("", "");
                    }
                }
                else
                {
                    // SingleRaster.CURVATURE handles the non-ASCII case.
                    return SingleRaster.CURVATURE(raster);
                }
            }
            /// <summary>
            /// 阴影
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <returns></returns>
            public static RASTER SHADOW(RASTER raster)
            {
                //使用光源，表面曲率以及光源与表面之间的高度的计算来确定栅格表面是否部分投影到另一个。
                if (raster.MapType == "ASCII")
                {
                    // As with HILLSHADE, no light-source parameters are passed, only the raster
                    // name.
                    string outRasterPath = RUN.FromText("SHADOW(" + raster.Name + ")");
                    if (File.Exists(outRasterPath))
                    {
                        return new RASTER("SHADOW_" + raster.Name, outRasterPath);
                    }
                    else
                    {
                        return new RASTER("", "");
                    }
                }
                else
                {
                    // SingleRaster.SHADOW handles the non-ASCII case.
                    return SingleRaster.SHADOW(raster);
                }
            }
            /// <summary>
            /// 拉普拉斯函数
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <returns></returns>
            public static RASTER LAPLACE(RASTER raster)
            {
                //计算表面的拉普拉斯（二阶导数）。
                if (raster.MapType == "ASCII")
                {
                    // The Laplacian is the second derivative, sent as LAPLACE(name). On a
                    // perfectly flat or evenly sloping surface it would be zero.
                    string outRasterPath = RUN.FromText("LAPLACE(" + raster.Name + ")");
                    if (File.Exists(outRasterPath))
                    {
                        return new RASTER("LAPLACE_" + raster.Name, outRasterPath);
                    }
                    else
                    {
                        return new RASTER("", "");
                    }
                }
                else
                {
                    // SingleRaster.LAPLACE handles the non-ASCII case.
                    return SingleRaster.LAPLACE(raster);
                }
            }
            /// <summary>
            /// 平滑滤波
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <returns></returns>
            public static RASTER SMOOTH(RASTER raster)
            {
                //通过均值滤波平滑表面高程。
                if (raster.MapType == "ASCII")
                {
                    // The smoothing request carries no window size, only the raster name.
                    string outRasterPath = RUN.FromText("SMOOTH(" + raster.Name + ")");
                    if (File.Exists(outRasterPath))
                    {
                        return new RASTER("SMOOTH_" + raster.Name, outRasterPath);
                    }
                    else
                    {
                        return new RASTER("", "");
                    }
                }
                else
                {
                    // SingleRaster.SMOOTH handles the non-ASCII case.
                    return SingleRaster.SMOOTH(raster);
                }
            }
            /// <summary>
            /// 实际面积
            /// </summary>
            /// <param name="raster">输入栅格</param>
            /// <returns></returns>
            public static RASTER REALAREA(RASTER raster)
            {
                //返回栅格表面的真实面积，以平方米为单位。
                if (raster.MapType == "ASCII")
                {
                    // Although the result is a surface area, this method returns a RASTER built
                    // from the output path, not a number like the aggregates above.
                    string outRasterPath = RUN.FromText("REALAREA(" + raster.Name + ")");
                    if (File.Exists(outRasterPath))
                    {
                        return new RASTER("REALAREA_" + raster.Name, outRasterPath);
                    }
                    else
                    {
                        return new RASTER("", "");
                    }
                }
                else
                {
                    // SingleRaster.REALAREA handles the non-ASCII case.
                    return SingleRaster.REALAREA(raster);
                }
            }
            #endregion
            #region 自定义函数
            /// <summary>
            /// DateTime类型数据
            /// </summary>
            /// <param name="year">年份</param>
            /// <param name="month">月份</param>
            /// <param name="day">天数</param>
            /// <returns></returns>
            public static System.DateTime DATE(int year, int month, int day)
            {
                // The DateTime constructor throws ArgumentOutOfRangeException for a month outside
                // 1–12 or a day beyond the month's length, for example month 13 or day 30 in
                // February.
                return new System.DateTime(year, month, day);
            }
            /// <summary>
            /// This overload takes untyped arguments and returns the DateTime boxed as object.
            /// </summary>
            public static object DATE(object year, object month, object day)
            {
                // Convert.ToInt32 rounds fractional doubles to the nearest even integer, so 2.5
                // gives 2 and 3.5 gives 4. A numeric string such as "7" is parsed, and null
                // becomes 0, which the DateTime constructor then rejects as a month or day.
                return new System.DateTime(Convert.ToInt32(year), Convert.ToInt32(month), Convert.ToInt32(day));
            }
            #endregion
        }
    }
