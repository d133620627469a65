/*
 * Sends each raster operation either to an expression engine or to other raster classes, depending
 * on each map's MapType. For "ASCII" grids, most methods build a text expression from the map
 * Names, an operator and any number written in invariant culture, and pass it to RUN.FromText. If
 * the path it returns names an existing file, that file is wrapped in a new RASTER named after the
 * file; if not, RASTER("", "") is returned. Other map types are handled elsewhere: whole-map
 * checks by SingleRaster, map-with-map by RasterRaster, map-with-number by RasterValue and
 * number-with-map by ValueRaster. No state is shared between calls.
 */
using System;
using System.Globalization;
using System.IO;

namespace NORRARIO
{
    /// <summary>
    /// Holds no fields and keeps nothing between calls, so each method depends only on its
    /// arguments, the MapType of the rasters and what RUN.FromText returns.
    /// </summary>
    class RASTERcal
    {
        #region check the raster type
        //check is all values are true in the raster or not
        internal static double? IsAllTrue(RASTER raster)
        {
            // A text grid is tested by building the string Name + "==TRUE", so a map named dem
            // gives "dem==TRUE"; the engine's output file is then read by SingleRaster.AllOnes
            // rather than returned as a map.
            if (raster.MapType == "ASCII")
            {
                string res = RUN.FromText(raster.Name + "==TRUE");

                // The answer comes from the cells of that file: 1.0 when every cell is 1, else
                // 0.0. No file gives null.
                if (File.Exists(res))
                    return SingleRaster.AllOnes(new RASTER(Path.GetFileNameWithoutExtension(res), res));
                else
                    return null;
            
            }
            // Any MapType other than "ASCII" skips the file check, and the double? result comes
            // straight from SingleRaster.IsAllTrue.
            return SingleRaster.IsAllTrue(raster);
        }

        /// <summary>
        /// set all vlaus of raster as true'
        /// </summary>
        internal static RASTER SetAllTrue(RASTER raster)
        {
            // For text grids the map is set through an expression: Name + "=1" gives "dem=1" for a
            // map named dem, which uses "=" rather than the "==" of the checks.
            if (raster.MapType == "ASCII")
            {
                string res = RUN.FromText(raster.Name + "=1");
                string name = "";
                // RUN.FromText answers with a path, and only a file that exists there is wrapped.
                // File.Exists is also false for a null or empty path, so those answers fall
                // through to the empty RASTER below.
                if (File.Exists(res))
                {
                    // The new RASTER takes the file name without folder or extension, so a path
                    // ending in result.asc gives the name result. That Name is what the other
                    // methods here put into their expressions when the result is passed back in.
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                // RASTER("", "") is the failure value on the text-grid route: it carries no name
                // and no file, and the caller gets it instead of an exception.
                return new RASTER("", "");
                
            }
            // Non-text grids skip the expression engine and are set by SingleRaster.SetAllTrue.
            return SingleRaster.SetAllTrue(raster);
        }

        /// <summary>
        /// Mirrors SetAllTrue with the expression Name + "=0"; the same found-file or empty-RASTER
        /// rule applies, and other map types go to SingleRaster.SetAllFalse.
        /// </summary>
        internal static RASTER SetAllFalse(RASTER raster)
        {
            if (raster.MapType == "ASCII")
            {
                string res = RUN.FromText(raster.Name + "=0");
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            return SingleRaster.SetAllFalse(raster);
        }
        #endregion 
        #region Arithmetic 
        /// <summary>
        /// Builds "map + number". Only the raster's MapType chooses the route; the number matters
        /// only in that a null number on a text grid ends early.
        /// </summary>
        internal static RASTER AddMapValue(RASTER raster, double? secondVal)
        {
            // The MapType test is an exact, case-sensitive string match, so only "ASCII" itself
            // selects the expression route.
            if (raster.MapType == "ASCII" && secondVal != null)
            {
                // The double? is written with a '.' decimal point in any culture, so 2.5 gives
                // "dem+2.5", which the expression engine reads as 2.5.
                string res = RUN.FromText(raster.Name + "+" + Convert.ToString(secondVal, CultureInfo.InvariantCulture));
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                // Reached when the engine's answer is not an existing file.
                return new RASTER("", "");
            }
            else if (raster.MapType == "ASCII")
                return new RASTER("", "");
            // For non-text grids, RasterValue.AddMapValue receives the number as given, including
            // null, and its result is cast to RASTER. A text grid with a null number has already
            // received the empty RASTER without calling the engine, so no "dem+" expression with a
            // missing operand is built.
            return (RASTER)RasterValue.AddMapValue(raster, secondVal);
        }
        /// <summary>
        /// Both maps must be text grids for the expression route; if either has another MapType,
        /// even when the other is "ASCII", the pair goes to RasterRaster.AddMapMap.
        /// </summary>
        internal static RASTER AddMapMap(RASTER first, RASTER second)
        {
            if (first.MapType == "ASCII" && second.MapType == "ASCII")
            {
                // Maps are referenced by Name, inserted unchanged, so maps named a and b give
                // "a+b".
                string res = RUN.FromText(first.Name + "+" + second.Name);
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            return (RASTER)RasterRaster.AddMapMap(first, second);
        }
        /// <summary>
        /// Map minus number: for a map named dem and 2.5 the text is "dem-2.5". The map stays on
        /// the left, unlike in MinusValueMap.
        /// </summary>
        internal static RASTER MinusMapValue(RASTER raster, double? secondVal)
        {
            if (raster.MapType == "ASCII" && secondVal != null)
            {
                string res = RUN.FromText(raster.Name + "-" + Convert.ToString(secondVal, CultureInfo.InvariantCulture));
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            else if (raster.MapType == "ASCII")
                return new RASTER("", "");

            // Non-text grids use RasterValue.MinusMapValue, also when secondVal is null.
            return (RASTER)RasterValue.MinusMapValue(raster, secondVal);
        }
        
        /// <summary>
        /// Left minus right: the order of first and second is kept in the text, so a and b give
        /// "a-b" and swapping the arguments gives "b-a".
        /// </summary>
        internal static RASTER MinusMapMap(RASTER first, RASTER second)
        {
            if (first.MapType == "ASCII" && second.MapType == "ASCII")
            {
                string res = RUN.FromText(first.Name + "-" + second.Name);
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            // Runs whenever at least one of the two maps is not a text grid.
            return (RASTER)RasterRaster.MinusMapMap(first, second);
        }
        /// <summary>
        /// Product of two maps as "first*second", with the same both-ASCII rule and empty-RASTER
        /// failure value as AddMapMap.
        /// </summary>
        internal static RASTER MultipyMapMap(RASTER first, RASTER second)
        {
            if (first.MapType == "ASCII" && second.MapType == "ASCII")
            {
                string res = RUN.FromText(first.Name + "*" + second.Name);
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            return (RASTER)RasterRaster.MultipyMapMap(first, second);
        }
        /// <summary>
        /// Map times number, built as "Name*number"; dem and 0.5 give "dem*0.5".
        /// </summary>
        internal static RASTER MultipyMapValue(RASTER raster, double? secondVal)
        {
            if (raster.MapType == "ASCII" && secondVal != null)
            {
                string res = RUN.FromText(raster.Name + "*" + Convert.ToString(secondVal, CultureInfo.InvariantCulture));
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            else if (raster.MapType == "ASCII")
                return new RASTER("", "");

            return (RASTER)RasterValue.MultipyMapValue(raster, secondVal);
        }
        /// <summary>
        /// Number times map with the number written first, so 3 and dem give "3*dem". Non-text
        /// grids go to ValueRaster, which takes the number first, rather than to RasterValue.
        /// </summary>
        internal static RASTER MultipyValueMap(double? val, RASTER raster)
        {
            if (raster.MapType == "ASCII" && val != null)
            {
                string res = RUN.FromText(Convert.ToString(val, CultureInfo.InvariantCulture) + "*" + raster.Name);
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            else if (raster.MapType == "ASCII")
                return new RASTER("", "");

            return (RASTER)ValueRaster.MultipyValueMap(val, raster);
        }

        /// <summary>
        /// Number minus map, built as "number-Name": 10 and dem give "10-dem", the reverse of
        /// MinusMapValue's "dem-10".
        /// </summary>
        internal static RASTER MinusValueMap(double? val, RASTER raster)
        {
            if (raster.MapType == "ASCII" && val != null)
            {
                string res = RUN.FromText(Convert.ToString(val, CultureInfo.InvariantCulture) + "-" + raster.Name);
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            else if (raster.MapType == "ASCII")
                return new RASTER("", "");

            return (RASTER)ValueRaster.MinusValueMap(val, raster);
        }
        /// <summary>
        /// Division of two maps as "first/second", so the first map is the dividend.
        /// </summary>
        internal static RASTER DividMapMap(RASTER first, RASTER second)
        {
            if (first.MapType == "ASCII" && second.MapType == "ASCII")
            {
                string res = RUN.FromText(first.Name + "/" + second.Name);
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            return (RASTER)RasterRaster.DividMapMap(first, second);
        }
        /// <summary>
        /// Number divided by map: 1 and dem give "1/dem". A zero cell is left to the engine or to
        /// ValueRaster.DividValueMap, since nothing here checks for it.
        /// </summary>
        internal static RASTER DividValueMap(double? val, RASTER raster)
        {
            if (raster.MapType == "ASCII" && val != null)
            {
                string res = RUN.FromText(Convert.ToString(val, CultureInfo.InvariantCulture) + "/" + raster.Name);
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            else if (raster.MapType == "ASCII")
                return new RASTER("", "");

            return (RASTER)ValueRaster.DividValueMap(val, raster);
        }
        /// <summary>
        /// Map divided by number, "Name/number"; a secondVal of 0 is written as "0" and passed on
        /// without a check.
        /// </summary>
        internal static RASTER DividMapValue(RASTER raster, double? secondVal)
        {
            if (raster.MapType == "ASCII" && secondVal != null)
            {
                string res = RUN.FromText(raster.Name + "/" + Convert.ToString(secondVal, CultureInfo.InvariantCulture));
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            else if (raster.MapType == "ASCII")
                return new RASTER("", "");

            return (RASTER)RasterValue.DividMapValue(raster, secondVal);
        }
        /// <summary>
        /// Map raised to a number with "^" in the text, so dem and 2 give "dem^2".
        /// </summary>
        internal static RASTER PowerMapValue(RASTER raster, double? secondVal)
        {
            if (raster.MapType == "ASCII" && secondVal != null)
            {
                string res = RUN.FromText(raster.Name + "^" + Convert.ToString(secondVal, CultureInfo.InvariantCulture));
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            else if (raster.MapType == "ASCII")
                return new RASTER("", "");
            return (RASTER)RasterValue.PowerMapValue(raster, secondVal);
        }
        /// <summary>
        /// Number raised to a map: 2 and dem give "2^dem", so the map supplies the exponents.
        /// </summary>
        internal static RASTER PowerValueMap(double? val, RASTER raster)
        {
            if (raster.MapType == "ASCII" && val != null)
            {
                string res = RUN.FromText(Convert.ToString(val, CultureInfo.InvariantCulture) + "^" + raster.Name);
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            else if (raster.MapType == "ASCII")
                return new RASTER("", "");

            return (RASTER)ValueRaster.PowerValueMap(val, raster);
        }
        /// <summary>
        /// Power of two maps, "first^second", where the second map supplies the exponents.
        /// </summary>
        internal static RASTER PowerMapMap(RASTER first, RASTER second)
        {
            if (first.MapType == "ASCII" && second.MapType == "ASCII")
            {
                string res = RUN.FromText(first.Name + "^" + second.Name);
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            return (RASTER)RasterRaster.PowerMapMap(first, second);
        }
        #endregion 
        #region Remainder
        /// <summary>
        /// Remainder of two maps written with "%", as in "a%b"; otherwise it follows the
        /// map-with-map pattern above.
        /// </summary>
        internal static RASTER RemainderMapMap(RASTER first, RASTER second)
        {
            if (first.MapType == "ASCII" && second.MapType == "ASCII")
            {
                string res = RUN.FromText(first.Name + "%" + second.Name);
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            return (RASTER)RasterRaster.RemainderMapMap(first, second);
        }
        /// <summary>
        /// Number remainder map, "number%Name": 7 and dem give "7%dem".
        /// </summary>
        internal static RASTER RemainderValueMap(double? val, RASTER raster)
        {
            if (raster.MapType == "ASCII" && val != null)
            {
                string res = RUN.FromText(Convert.ToString(val, CultureInfo.InvariantCulture) + "%" + raster.Name);
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            else if (raster.MapType == "ASCII")
                return new RASTER("", "");
            return (RASTER)ValueRaster.RemainderValueMap(val, raster);
        }
        /// <summary>
        /// Map remainder number, "Name%number": dem and 3 give "dem%3".
        /// </summary>
        internal static RASTER RemainderMapValue(RASTER raster, double? secondVal)
        {
            if (raster.MapType == "ASCII" && secondVal != null)
            {
                string res = RUN.FromText(raster.Name + "%" + Convert.ToString(secondVal, CultureInfo.InvariantCulture));
                string name="";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            else if (raster.MapType == "ASCII")
                return new RASTER("", "");
                   // Non-text grids go to RasterValue.RemainderMapValue.
                   return (RASTER)RasterValue.RemainderMapValue(raster, secondVal);
        }
        #endregion
        #region Boolean
        /// <summary>
        /// Boolean and of a map with a number, written "Name&amp;number". The number is formatted
        /// as a double, so 1 appears as "1", not as a TRUE or FALSE word.
        /// </summary>
        internal static RASTER AndMapValue(RASTER raster, double? secondVal)
        {
            if (raster.MapType == "ASCII" && secondVal != null)
            {
                string res = RUN.FromText(raster.Name + "&" + Convert.ToString(secondVal, CultureInfo.InvariantCulture));
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            else if (raster.MapType == "ASCII")
                return new RASTER("", "");
            return (RASTER)RasterValue.AndMapValue(raster, secondVal);
        }
        /// <summary>
        /// The number comes first, so 1 and mask give "1&amp;mask"; non-text grids go to
        /// ValueRaster.AndValueMap.
        /// </summary>
        internal static RASTER AndValueMap(double? val, RASTER raster)
        {
            if (raster.MapType == "ASCII" && val != null)
            {
                string res = RUN.FromText(Convert.ToString(val, CultureInfo.InvariantCulture) + "&" + raster.Name );
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            else if (raster.MapType == "ASCII")
                return new RASTER("", "");
            return (RASTER)ValueRaster .AndValueMap (val, raster);
        }
        /// <summary>
        /// And of two maps as "first&amp;second"; both must be text grids for the engine route.
        /// </summary>
        internal static RASTER AndMapMap(RASTER first, RASTER second)
        {
            if (first.MapType == "ASCII" && second.MapType == "ASCII")
            {
                string res = RUN.FromText(first.Name + "&" + second.Name);
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            return (RASTER)RasterRaster.AndMapMap(first, second);
        }
        /// <summary>
        /// Or of two maps written "first|second", with RasterRaster.OrMapMap for any other type
        /// pairing.
        /// </summary>
        internal static RASTER OrMapMap(RASTER first, RASTER second)
        {
            if (first.MapType == "ASCII" && second.MapType == "ASCII")
            {
                string res = RUN.FromText(first.Name + "|" + second.Name);
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            return (RASTER)RasterRaster.OrMapMap(first, second);
        }
        
        /// <summary>
        /// Number or map, "number|Name": 0 and mask give "0|mask"; ValueRaster handles other map
        /// types.
        /// </summary>
        internal static RASTER OrValueMap(double? val, RASTER raster)
        {
            if (raster.MapType == "ASCII" && val != null)
            {
                string res = RUN.FromText(Convert.ToString(val, CultureInfo.InvariantCulture) + "|" + raster.Name );
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            else if (raster.MapType == "ASCII")
                return new RASTER("", "");
            return (RASTER)ValueRaster.OrValueMap(val, raster);
        }
        /// <summary>
        /// Unlike the other map-with-value methods, this operand is a bool?, and Convert.ToString
        /// writes it as "True" or "False". So a map named mask with true gives "mask|True". A null
        /// bool on a text grid ends in the empty RASTER.
        /// </summary>
        internal static RASTER OrMapValue(RASTER raster, bool? secondVal)
        {
            if (raster.MapType == "ASCII" && secondVal != null)
            {
                string res = RUN.FromText(raster.Name + "|" + Convert.ToString(secondVal, CultureInfo.InvariantCulture));
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            else if (raster.MapType == "ASCII")
                return new RASTER("", "");
            return (RASTER)RasterValue.OrMapValue(raster, secondVal);
        }
        #endregion 
        #region Equality 
        /// <summary>
        /// Number equals map, "number==Name": 0 and dem give "0==dem".
        /// </summary>
        internal static RASTER EqualityValueMap(double? val, RASTER raster)
        {
            if (raster.MapType == "ASCII" && val != null)
            {
                string res = RUN.FromText(Convert.ToString(val, CultureInfo.InvariantCulture) + "==" + raster.Name);
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            else if (raster.MapType == "ASCII")
                return new RASTER("", "");
            return (RASTER)ValueRaster.EqualityValueMap(val, raster);
        }
        /// <summary>
        /// Map equals number, "Name==number", as in "dem==0"; RasterValue handles non-text grids.
        /// </summary>
        internal static RASTER EqualityMapValue(RASTER raster, double? secondVal)
        {
            if (raster.MapType == "ASCII" && secondVal != null)
            {
                string res = RUN.FromText(raster.Name + "==" + Convert.ToString(secondVal, CultureInfo.InvariantCulture) );
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            else if (raster.MapType == "ASCII")
                return new RASTER("", "");
            return (RASTER)RasterValue.EqualityMapValue(raster, secondVal);
        }
        /// <summary>
        /// Equality of two maps as "first==second", with RasterRaster for mixed or non-text pairs.
        /// </summary>
        internal static RASTER EqualityMapMap(RASTER first, RASTER second)
        {
            if (first.MapType == "ASCII" && second.MapType == "ASCII")
            {
                string res = RUN.FromText( first.Name + "==" + second.Name);
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            return (RASTER)RasterRaster.EqualityMapMap(first, second);
        }
        #endregion 
        #region Inequality
        /// <summary>
        /// Inequality of two maps uses "!=", giving "a!=b" for maps named a and b.
        /// </summary>
        internal static RASTER InequalityMapMap(RASTER first, RASTER second)
        {
            if (first.MapType == "ASCII" && second.MapType == "ASCII")
            {
                string res = RUN.FromText(first.Name + "!=" + second.Name);
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            return (RASTER)RasterRaster.InequalityMapMap(first, second);
        }

        /// <summary>
        /// The number comes first, so 5 and dem give "5!=dem"; ValueRaster handles other map types.
        /// </summary>
        internal static RASTER InequalityValueMap(double? val, RASTER raster)
        {
            if (raster.MapType == "ASCII" && val != null)
            {
                string res = RUN.FromText(Convert.ToString(val, CultureInfo.InvariantCulture) + "!=" + raster.Name );
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            else if (raster.MapType == "ASCII")
                return new RASTER("", "");
            return (RASTER)ValueRaster.InequalityValueMap(val, raster);
        }
        /// <summary>
        /// For text grids the expression is "map==TRUE", and the outcome is the explicit
        /// conversion of that map to bool: true when all its cells are 1. Other grid types get
        /// their answer from SingleRaster.
        /// </summary>
        internal static bool AreAllTrue(RASTER raster)
        {
            // Unlike IsAllTrue, which returns null when no file appears, this method has no null
            // case: a missing file still yields a bool.
            if (raster.MapType == "ASCII")
            {
                string res = RUN.FromText(raster.Name + "==TRUE");
                string name="";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return (bool)new RASTER(name, res);
                }
                // Here the bool is whatever the RASTER-to-bool conversion gives for an empty
                // RASTER.
                return (bool)new RASTER("", "");
            }
            // Non-text grids are answered by SingleRaster.AreAllTrue.
            return SingleRaster.AreAllTrue(raster);
        }
        /// <summary>
        /// For text grids the expression is "map==FALSE", and the bool comes from converting the
        /// resulting RASTER.
        /// </summary>
        internal static bool AreAllFalse(RASTER raster)
        {
            // Follows the same pattern as AreAllTrue with "==FALSE", so a map named dem gives
            // "dem==FALSE".
            if (raster.MapType == "ASCII")
            {
                string res = RUN.FromText(raster.Name + "==FALSE");
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return (bool)new RASTER(name, res);
                }
                return (bool)new RASTER("", "");
            }
            // Other map types are answered by SingleRaster.AreAllFalse.
            return SingleRaster.AreAllFalse(raster);
        }
        /// <summary>
        /// Map not equal to number, "Name!=number", as in "dem!=0"; a null number on a text grid
        /// returns the empty RASTER.
        /// </summary>
        internal static RASTER InequalityMapValue(RASTER raster, double? secondVal)
        {
            if (raster.MapType == "ASCII" && secondVal != null)
            {
                string res = RUN.FromText(raster.Name + "!=" + Convert.ToString(secondVal, CultureInfo.InvariantCulture)); 
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            else if (raster.MapType == "ASCII")
                return new RASTER("", "");
            return (RASTER)RasterValue.InequalityMapValue(raster, secondVal);
        }
        #endregion 
        #region Greater
        /// <summary>
        /// Greater-than of two maps as "first&gt;second", keeping the argument order.
        /// </summary>
        internal static RASTER GreaterMapMap(RASTER first, RASTER second)
        {
            if (first.MapType == "ASCII" && second.MapType == "ASCII")
            {
                string res = RUN.FromText(first.Name + ">" + second.Name);
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            return (RASTER)RasterRaster.GreaterMapMap(first, second);
        }

        /// <summary>
        /// Number greater than map, written "number&gt;Name", so 5 and dem give "5&gt;dem".
        /// </summary>
        internal static RASTER GreaterValueMap(double? val, RASTER raster)
        {
            if (raster.MapType == "ASCII" && val != null)
            {
                string res = RUN.FromText(Convert.ToString(val, CultureInfo.InvariantCulture) + ">" + raster.Name );
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            else if (raster.MapType == "ASCII")
                return new RASTER("", "");
            return (RASTER)ValueRaster.GreaterValueMap(val, raster);
        }
        /// <summary>
        /// Map greater than number, "Name&gt;number", as in "dem&gt;100".
        /// </summary>
        internal static RASTER GreaterMapValue(RASTER raster, double? secondVal)
        {
            if (raster.MapType == "ASCII" && secondVal != null)
            {
                string res = RUN.FromText(raster.Name + ">" + Convert.ToString(secondVal, CultureInfo.InvariantCulture));
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            else if (raster.MapType == "ASCII")
                return new RASTER("", "");
            return (RASTER)RasterValue.GreaterMapValue(raster, secondVal);
        }
        /// <summary>
        /// Greater-or-equal of two maps with "&gt;=", giving "a&gt;=b".
        /// </summary>
        internal static RASTER GreaterOrEqualMapMap(RASTER first, RASTER second)
        {
            if (first.MapType == "ASCII" && second.MapType == "ASCII")
            {
                string res = RUN.FromText(first.Name + ">=" + second.Name);
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            return (RASTER)RasterRaster.GreaterOrEqualMapMap(first, second);
        }

        /// <summary>
        /// The number comes first, so 5 and dem give "5&gt;=dem"; ValueRaster handles other types.
        /// </summary>
        internal static RASTER GreaterOrEqualValueMap(double? val, RASTER raster)
        {
            if (raster.MapType == "ASCII" && val != null)
            {
                string res = RUN.FromText(Convert.ToString(val, CultureInfo.InvariantCulture) + ">=" + raster.Name );
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            else if (raster.MapType == "ASCII")
                return new RASTER("", "");
            return (RASTER)ValueRaster.GreaterOrEqualValueMap(val, raster);
        }
        /// <summary>
        /// The map comes first, so dem and 5 give "dem&gt;=5"; RasterValue handles other types.
        /// </summary>
        internal static RASTER GreaterOrEqualMapValue(RASTER raster, double? secondVal)
        {
            if (raster.MapType == "ASCII" && secondVal != null)
            {
                string res = RUN.FromText(raster.Name + ">=" + Convert.ToString(secondVal, CultureInfo.InvariantCulture));
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            else if (raster.MapType == "ASCII")
                return new RASTER("", "");
            return (RASTER)RasterValue.GreaterOrEqualMapValue(raster, secondVal);
        }
        #endregion 
        #region Less
        /// <summary>
        /// Less-than of two maps, "first&lt;second".
        /// </summary>
        internal static RASTER LessMapMap(RASTER first, RASTER second)
        {
            if (first.MapType == "ASCII" && second.MapType == "ASCII")
            {
                string res = RUN.FromText(first.Name + "<" + second.Name);
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            return (RASTER)RasterRaster.LessMapMap(first, second);
        }

        /// <summary>
        /// Number less than map, "number&lt;Name", so 5 and dem give "5&lt;dem".
        /// </summary>
        internal static RASTER LessValueMap(double? val, RASTER raster)
        {
            if (raster.MapType == "ASCII" && val != null)
            {
                string res = RUN.FromText(Convert.ToString(val, CultureInfo.InvariantCulture) + "<" + raster.Name );
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            else if (raster.MapType == "ASCII")
                return new RASTER("", "");
            return (RASTER)ValueRaster.LessValueMap(val, raster);
        }
        /// <summary>
        /// Map less than number, "Name&lt;number", as in "dem&lt;5".
        /// </summary>
        internal static RASTER LessMapValue(RASTER raster, double? secondVal)
        {
            if (raster.MapType == "ASCII" && secondVal != null)
            {
                string res = RUN.FromText(raster.Name + "<" + Convert.ToString(secondVal, CultureInfo.InvariantCulture) );
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            else if (raster.MapType == "ASCII")
                return new RASTER("", "");
            return (RASTER)RasterValue .LessMapValue (raster, secondVal);
        }
        /// <summary>
        /// Less-or-equal of two maps, "first&lt;=second", for text grids only.
        /// </summary>
        internal static RASTER LessOrEqualMapMap(RASTER first, RASTER second)
        {
            if (first.MapType == "ASCII" && second.MapType == "ASCII")
            {
                string res = RUN.FromText( first.Name + "<=" + second.Name);
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            return (RASTER)RasterRaster.LessOrEqualMapMap(first, second);
        }
         /// <summary>
         /// The number comes first, so 5 and dem give "5&lt;=dem", with ValueRaster for other
         /// types.
         /// </summary>
         internal static RASTER LessOrEqualValueMap(double? val, RASTER raster)
        {
            if (raster.MapType == "ASCII" && val != null)
            {
                string res = RUN.FromText(Convert.ToString(val, CultureInfo.InvariantCulture) + "<=" + raster.Name );
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            else if (raster.MapType == "ASCII")
                return new RASTER("", "");
             return (RASTER)ValueRaster.LessOrEqualValueMap (val, raster);
        }
        /// <summary>
        /// The map comes first, so dem and 5 give "dem&lt;=5"; the file check and empty-RASTER
        /// failure value match the other map-returning methods.
        /// </summary>
        internal static RASTER LessOrEqualMapValue(RASTER raster, double? secondVal)
        {
            if (raster.MapType == "ASCII" && secondVal != null)
            {
                string res = RUN.FromText(raster.Name + "<=" + Convert.ToString(secondVal, CultureInfo.InvariantCulture) );
                string name = "";
                if (File.Exists(res))
                {
                    name = Path.GetFileNameWithoutExtension(res);
                    return new RASTER(name, res);
                }
                return new RASTER("", "");
            }
            else if (raster.MapType == "ASCII")
                return new RASTER("", "");
            // Non-text grids go to RasterValue.LessOrEqualMapValue, whose result is cast to
            // RASTER.
            return (RASTER)RasterValue.LessOrEqualMapValue(raster, secondVal);
        }
        #endregion 
    }
}
