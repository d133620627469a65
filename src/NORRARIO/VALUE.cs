/*
 * Wraps a nullable number whose storage lives in the VARIBLES registry rather than in the object.
 * Each instance registers itself when constructed, writes through SaveVariable, reads back through
 * GetVariable keyed by a value-type code, and unregisters on Dispose or finalization. Conversions
 * from bool, DateTime, TimeSpan, double and string tag the stored number with a type code that
 * steers later reads and printing. Most arithmetic, logical and comparison operators turn a
 * missing operand into a missing result and return a fresh registered instance, storing truth
 * values as 1 and 0. A string indexer re-expresses the value in another unit through UNIT, and an
 * int indexer keeps a growable list of child values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORRARIO
{    
    /// <summary>
    /// Holds only metadata locally (unit code, unit category, type code, missing flag); the number
    /// itself is always fetched from VARIBLES, so every read and write goes through that registry
    /// using this instance as the key.
    /// </summary>
    public class VALUE : System.IDisposable
    {
        /// <summary>
        /// Creates an empty, untyped value: valueType stays null and IsNull is true, so ToString
        /// prints "NULL" and the double? conversion returns null.
        /// </summary>
        public VALUE()
        {
            // Before all new variable always added here
            object ID = new object();
            // Registration comes first so that any later SaveVariable or GetVariable on this
            // instance finds an entry.
            VARIBLES.Add(this, ref ID);
            IsNull = true;
        }

        /// <summary>
        /// Reading or writing through a unit name converts the stored number in place; the getter
        /// returns this same instance, not a copy, so v["x"] changes v itself.
        /// </summary>
        public VALUE this[string unit]
        {
            get
            {
                // CONVERT runs while _Unit still holds the old unit code, so it converts from the
                // current unit; only afterwards is the new unit code recorded.
                UNIT.CONVERT(this, unit);
                Unit = unit;
                return this;
            }
            set
            {
                // Takes the given number with its unit, then converts it into unit.
                XXXX = value.XXXX;
                // The raw unit code is copied but unitCat is not, so the copied code is
                // interpreted within this instance's own category by CONVERT and by the Unit
                // setter.
                _Unit = value._Unit;
                UNIT.CONVERT(this, unit);
                Unit = unit;
            }
        }

        /// <summary>
        /// Shared by every conversion and operator: records type, category and unit, registers the
        /// instance, then stores either the number or a missing value.
        /// </summary>
        private VALUE
            (double? value, byte? VALUEType = 0, byte unitcat = 0, byte unit = 0, bool isNull = true)
        {
            // Fields are assigned before registration and saving, so SaveVariable already sees the
            // final type code.
            this._Unit = unit;
            this.valueType = VALUEType;
            this.unitCat = unitcat;
            this.IsNull = isNull;

            // First the new variable should be added here
            object ID = new object();
            // The same ID object passed to Add is handed on to SaveVariable, linking the
            // registration with the first save.
            VARIBLES.Add(this, ref ID);
            
            // NaN counts as missing, so results such as 0.0/0.0 arrive here as NaN and are stored
            // as null with IsNull true.
            if (value.HasValue && !double.IsNaN(value.Value))
            {
                IsNull = false;
                VARIBLES.SaveVariable(this, value, VALUEType, ref ID);
            }
            else
            {
                IsNull = true;
                VARIBLES.SaveVariable(this, null, VALUEType, ref ID);
            }
        }

        /// <summary>
        /// Truth means the stored number is exactly 1.0; a missing value, 0, 0.5 and 2 all convert
        /// to false.
        /// </summary>
        public static implicit operator bool(VALUE value)
        {
            // Reads with the instance's own type code; a null read compares unequal to 1.0 and
            // falls through to false.
            if ((double?)(VARIBLES.GetVariable(value, value.valueType)) == 1.0)
                return true;
            return false;
        }
        /// <summary>
        /// Stores true as 1.0 and false as 0.0 under the bul type, so ToString prints TRUE or
        /// FALSE.
        /// </summary>
        public static implicit operator VALUE(bool value)
        {
            double? val = null;
            if (value)
                val = 1.0;
            else
                val = 0.0;
            VALUE VL = new VALUE(val, (byte)NORRARIO.VALUEType.bul);
            return VL;
        }
        /// <summary>
        /// Reads under the dat type and needs a stored number, since val.Value is taken
        /// unconditionally.
        /// </summary>
        public static implicit operator DateTime(VALUE value)
        {
            double? val = (double?)(VARIBLES.GetVariable(value, (byte)NORRARIO.VALUEType.dat));
            return DateTime.FromOADate(val.Value);
        }
        public static implicit operator VALUE(DateTime value)
        {
            // Stored as an OLE Automation date, whole days plus a fraction of a day, so 6 a.m.
            // adds 0.25 to the day count.
            double? val = value.ToOADate();
            VALUE VL = new VALUE(val, (byte)NORRARIO.VALUEType.dat);
            return VL;
        }
        /// <summary>
        /// Reads under the tms type and interprets the stored number as seconds; a stored value
        /// must be present because Value is taken directly.
        /// </summary>
        public static implicit operator TimeSpan(VALUE value)
        {
            double? val = (double?)(VARIBLES.GetVariable(value, (byte)NORRARIO.VALUEType.tms));
            return TimeSpan.FromSeconds(val.Value);
        }
        public static implicit operator VALUE(TimeSpan value)
        {
            // Stored as total seconds, so a 90-minute span becomes 5400.
            double? val = value.TotalSeconds;
            VALUE VL = new VALUE(val, (byte)NORRARIO.VALUEType.tms);
            return VL;
        }
        /// <summary>
        /// Checks the IsNull flag first so a missing value returns null without a registry lookup;
        /// otherwise the number is read under the val type.
        /// </summary>
        public static implicit operator double?(VALUE value)
        {
            if (value.IsNull)
                return null;
            double? dbl = (double?)(VARIBLES.GetVariable(value, (byte)NORRARIO.VALUEType.val));
            return dbl;
        }
        public static implicit operator VALUE(double? value)
        {
            // Passing null as the type leaves the result untyped, so ToString prints "NULL" even
            // when a number is stored, and adding two such values yields an empty value.
            VALUE VL = new VALUE(value, null);
            return VL;
        }
        /// <summary>
        /// A plain double gets type code 0 from the constructor default, unlike the double?
        /// conversion, which yields an untyped value.
        /// </summary>
        public static implicit operator VALUE(double value)
        {
            // NaN gives the untyped empty value from the public constructor rather than a stored
            // number.
            if (Double.IsNaN(value))
            {
                return new VALUE();
            }

            VALUE VL = new VALUE(value);
            return VL;
        }
        public static implicit operator string(VALUE value)
        {
            return value.ToString();
        }
        /// <summary>
        /// Parses with Double.TryParse under the current culture: "12.5" stores 12.5 tagged txt,
        /// while "abc" stores a missing value tagged err; null text gives the untyped empty value.
        /// </summary>
        public static implicit operator VALUE(string text)
        {
            if (text == null)
                return new VALUE();

            double val = 0;
            VALUE VL;
            if (Double.TryParse(text, out val))
            {
                VL = new VALUE(val, (byte)NORRARIO.VALUEType.txt);
            }
            else
            {
                VL = new VALUE(null, (byte)NORRARIO.VALUEType.err);
            }
            return VL;
        }

        /// <summary>
        /// GetHasSh Code
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Hash code and Equals both use object identity, so two instances holding the same
            // number are different keys in hashed collections.
            return base.GetHashCode();
        }
        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // Only the very same instance counts as equal; number comparison is done by the ==
            // operators, not here.
            if (base.Equals(obj)) return true;
            return false;
        }
        /// <summary>
        /// Returns the operand itself, not a new registered instance.
        /// </summary>
        public static VALUE operator +(VALUE single)
        {
            return single;
        }
        /// <summary>
        /// Reads under the operand's own type and negates; a missing operand gives a missing
        /// result, and the result carries type 0 and no unit.
        /// </summary>
        public static VALUE operator -(VALUE single)
        {
            double? singleVal = null;
            double? negResult = null;
            negResult = (double?)(VARIBLES.GetVariable(single, single.valueType));
            if (negResult != null)
            {
                double? doubleVar = negResult;
                double? doubleVar2 = -1 * doubleVar;
                singleVal = doubleVar2;
            }
            else
            {
                singleVal = null;
            }
            VALUE single1 = new VALUE(singleVal);

            return single1;
        }
        /// <summary>
        /// Every arithmetic operator below follows the same path: read each VALUE operand from the
        /// registry, produce null if any read is null, otherwise combine, and wrap the result in a
        /// new value with type 0 and unit 0, so units are not carried through.
        /// </summary>
        public static VALUE operator +(VALUE first, double secondVal)
        {
            double? totalVal = null;
            double? first1 = null;
            first1 = (double?)(VARIBLES.GetVariable(first, first.valueType));
            if (first1 != null)
            {
                double? doubleVar = first1;
                double? doubleVar1 = secondVal;
                double? doubleVar2 = doubleVar + doubleVar1;
                totalVal = doubleVar2;
            }
            else
            {
                totalVal = null;
            }
            
            VALUE single2 = new VALUE(totalVal);

            return single2;
        }
        public static VALUE operator +(double firstVal, VALUE second)
        {
            double? totalVal = null;
            double? second1 = null;
            // Reads under the val type rather than the operand's own type, and decides on the
            // IsNull flag; if the flag is false but the read is null, the nullable addition still
            // yields null.
            second1 = (double?)(VARIBLES.GetVariable(second, (byte)NORRARIO.VALUEType.val));
            if (second.IsNull)
            {
                totalVal = null;
            }
            else
            {
                double? doubleVar = firstVal;
                double? doubleVar1 = second1;
                double? doubleVar2 = doubleVar + doubleVar1;
                totalVal = doubleVar2;
            }

            VALUE single = new VALUE(totalVal);

            return single;
        }
        /// <summary>
        /// Return string
        /// </summary>
        public static string operator +(VALUE first, string second)
        {
            string totalVal = first.ToString() + second;
            return totalVal;
        }
        /// <summary>
        /// Return string
        /// </summary>
        public static string operator +(string first, VALUE second)
        {
            string totalVal = first + second.ToString();
            return totalVal;
        }
        public static VALUE operator +(VALUE first, VALUE second)
        {
            double? totalVal = null;
            double? first1 = null;
            double? second1 = null;

            byte? typ1 = first.VALUEType;
            byte? typ2 = second.VALUEType;
            // When both operands are untyped, the result is an empty value regardless of stored
            // numbers; for example two values built from double? 2 and 3 add to a missing value,
            // not 5.
            if (typ1 == null && typ2 == null)
                return new VALUE();

            // Each side is read under its own type code, so the same number can be fetched
            // differently for, say, a date and a plain value.
            first1 = (double?)(VARIBLES.GetVariable(first, first.valueType));
            second1 = (double?)(VARIBLES.GetVariable(second, second.valueType));
            if (first1 != null && second1 != null)
            {
                double? doubleVar = first1;
                double? doubleVar2 = second1;
                double? doubleVar3 = doubleVar + doubleVar2;
                totalVal = doubleVar3;
            }
            else
            {
                totalVal = null;
            }
            VALUE single = new VALUE(totalVal);

            return single;
        }
        public static VALUE operator -(VALUE first, double secondVal)
        {
            double? totalVal = null;
            double? first1 = null;
            first1 = (double?)(VARIBLES.GetVariable(first, first.valueType));
            if (first1 != null)
            {
                double? doubleVar = first1;
                double? doubleVar1 = secondVal;
                double? doubleVar2 = doubleVar - doubleVar1;
                totalVal = doubleVar2;
            }
            else
            {
                totalVal = null;
            }
            VALUE single1 = new VALUE(totalVal);

            return single1;
        }
        public static VALUE operator -(double firstVal, VALUE second)
        {
            double? totalVal = null;
            double? second1 = null;
            second1 = (double?)(VARIBLES.GetVariable(second, second.valueType));
            if (second1 != null)
            {
                double? doubleVar = firstVal;
                double? doubleVar1 = second1;
                double? doubleVar2 = doubleVar - doubleVar1;
                totalVal = doubleVar2;
            }
            else
            {
                totalVal = null;
            }
            VALUE single = new VALUE(totalVal);

            return single;
        }
        public static VALUE operator -(VALUE first, VALUE second)
        {
            double? totalVal = null;
            double? first1 = null;
            double? second1 = null;
            first1 = (double?)(VARIBLES.GetVariable(first, first.valueType));
            second1 = (double?)(VARIBLES.GetVariable(second, second.valueType));
            if (first1 != null && second1 != null)
            {
                double? doubleVar = first1;
                double? doubleVar2 = second1;
                double? doubleVar3 = doubleVar - doubleVar2;
                totalVal = doubleVar3;
            }
            else
            {
                totalVal = null;
            }
            VALUE single = new VALUE(totalVal);

            return single;
        }
        public static VALUE operator *(VALUE first, double secondVal)
        {
            double? totalVal = null;
            double? first1 = null;
            first1 = (double?)(VARIBLES.GetVariable(first, first.valueType));
            if (first1 != null)
            {
                double? doubleVar = first1;
                double? doubleVar2 = secondVal;
                double? doubleVar3 = doubleVar * doubleVar2;
                totalVal = doubleVar3;
            }
            else
            {
                totalVal = null;
            }
            VALUE single1 = new VALUE(totalVal);

            return single1;
        }
        public static VALUE operator *(double firstVal, VALUE second)
        {
            double? totalVal = null;
            double? second1 = null;
            second1 = (double?)(VARIBLES.GetVariable(second, second.valueType));
            if (second1 != null)
            {
                double? doubleVar = firstVal;
                double? doubleVar2 = second1;
                double? doubleVar3 = doubleVar * doubleVar2;
                totalVal = doubleVar3;
            }
            else
            {
                totalVal = null;
            }
            VALUE single = new VALUE(totalVal);

            return single;
        }
        public static VALUE operator *(VALUE first, VALUE second)
        {
            double? totalVal = null;
            double? first1 = null;
            double? second1 = null;
            first1 = (double?)(VARIBLES.GetVariable(first, first.valueType));
            second1 = (double?)(VARIBLES.GetVariable(second, second.valueType));
            if (first1 != null && second1 != null)
            {
                double? doubleVar = first1;
                double? doubleVar2 = second1;
                double? doubleVar3 = doubleVar * doubleVar2;
                totalVal = doubleVar3;
            }
            else
            {
                totalVal = null;
            }
            VALUE single = new VALUE(totalVal);

            return single;
        }
        /// <summary>
        /// Division follows IEEE rules before wrapping: 6/0 stores positive infinity, while 0/0
        /// gives NaN, which the constructor stores as missing.
        /// </summary>
        public static VALUE operator /(VALUE first, double secondVal)
        {
            double? totalVal = null;
            double? first1 = null;
            first1 = (double?)(VARIBLES.GetVariable(first, first.valueType));
            if (first1 != null)
            {
                double? doubleVar = first1;
                double? doubleVar2 = secondVal;
                double? doubleVar3 = doubleVar / doubleVar2;
                totalVal = doubleVar3;
            }
            else
            {
                totalVal = null;
            }
            VALUE single1 = new VALUE(totalVal);

            return single1;
        }
        public static VALUE operator /(double firstVal, VALUE second)
        {
            double? totalVal = null;
            double? second1 = null;
            second1 = (double?)(VARIBLES.GetVariable(second, second.valueType));
            if (second1 != null)
            {
                double? doubleVar = firstVal;
                double? doubleVar2 = second1;
                double? doubleVar3 = doubleVar / doubleVar2;
                totalVal = doubleVar3;
            }
            else
            {
                totalVal = null;
            }
            VALUE single = new VALUE(totalVal);

            return single;
        }
        public static VALUE operator /(VALUE first, VALUE second)
        {
            double? totalVal = null;
            double? first1 = null;
            double? second1 = null;
            first1 = (double?)(VARIBLES.GetVariable(first, first.valueType));
            second1 = (double?)(VARIBLES.GetVariable(second, second.valueType));
            if (first1 != null && second1 != null)
            {
                double? doubleVar = first1;
                double? doubleVar2 = second1;
                double? doubleVar3 = doubleVar / doubleVar2;
                totalVal = doubleVar3;
            }
            else
            {
                totalVal = null;
            }
            VALUE single = new VALUE(totalVal);

            return single;
        }
        /// <summary>
        /// ^ raises to a power through Math.Pow rather than acting as exclusive-or; 2 ^ 10 gives
        /// 1024, and a NaN result such as (-8) ^ (1/3.0) is stored as missing.
        /// </summary>
        public static VALUE operator ^(VALUE first, double secondVal)
        {
            double? totalVal = null;
            double? first1 = null;
            // Decides on the IsNull flag and then takes first1.Value, so a value flagged present
            // must have a stored number.
            if (!first.IsNull)
            {
                first1 = (double?)(VARIBLES.GetVariable(first, first.valueType));
                double? doubleVar = System.Math.Pow(first1.Value, secondVal);
                totalVal = doubleVar;
            }
            else
            {
                totalVal = null;
            }
            VALUE single = new VALUE(totalVal);

            return single;
        }
        public static VALUE operator ^(double firstVal, VALUE second)
        {
            double? totalVal = null;
            double? second1 = null;
            second1 = (double?)(VARIBLES.GetVariable(second, second.valueType));
            if (second1 != null)
            {
                totalVal = System.Math.Pow(firstVal, second1.Value);
            }
            else
            {
                totalVal = null;
            }
            VALUE single = new VALUE(totalVal);

            return single;
        }
        public static VALUE operator ^(VALUE first, VALUE second)
        {
            double? totalVal = null;
            double? first1 = null;
            double? second1 = null;
            first1 = (double?)(VARIBLES.GetVariable(first, first.valueType));
            second1 = (double?)(VARIBLES.GetVariable(second, second.valueType));
            // Both reads happen up front, but the choice rests on the IsNull flags, and Value is
            // taken from both reads when the flags say present.
            if (!first.IsNull && !second.IsNull)
            {
                totalVal = System.Math.Pow(first1.Value, second1.Value);
            }
            else
            {
                totalVal = null;
            }

            VALUE single = new VALUE(totalVal);

            return single;
        }
        /// <summary>
        /// Uses the C# remainder, whose sign follows the dividend: -7 % 3 gives -1, and x % 0 gives
        /// NaN, stored as missing.
        /// </summary>
        public static VALUE operator %(VALUE first, VALUE second)
        {
            double? totalVal = null;
            double? first1 = null;
            double? second1 = null;
            first1 = (double?)(VARIBLES.GetVariable(first, first.valueType));
            second1 = (double?)(VARIBLES.GetVariable(second, second.valueType));
            if (!first.IsNull && !second.IsNull)
            {
                double? doubleVar = first1;
                double? doubleVar2 = second1;
                double? doubleVar3 = doubleVar % doubleVar2;
                totalVal = doubleVar3;
            }
            else
            {
                totalVal = null;
            }

            VALUE single = new VALUE(totalVal);

            return single;
        }
        public static VALUE operator %(double firstVal, VALUE VALUEVal)
        {
            double? totalVal = null;
            double? VALUEVal1 = null;

            VALUEVal1 = (double?)(VARIBLES.GetVariable(VALUEVal, VALUEVal.valueType));
            // The read happens before the IsNull check; when the flag says missing, the read
            // result is ignored.
            if (VALUEVal.IsNull)
            {
                totalVal = null;
            }
            else
            {
                double? doubleVar = firstVal;
                double? doubleVar1 = VALUEVal1;
                double? doubleVar2 = doubleVar % doubleVar1;
                totalVal = doubleVar2;
            }
            VALUE singleVal = new VALUE(totalVal);

            return singleVal;
        }
        public static VALUE operator %(VALUE first, double secondVal)
        {
            double? totalVal = null;
            double? first1 = null;
            first1 = (double?)(VARIBLES.GetVariable(first, first.valueType));
            if (first1 != null)
            {
                double? doubleVar = first1;
                double? doubleVar1 = secondVal;
                double? doubleVar2 = doubleVar % doubleVar1;
                totalVal = doubleVar2;
            }
            else
            {
                totalVal = null;
            }
            VALUE single1 = new VALUE(totalVal);

            return single1;
        }
        /// <summary>
        /// Truth here means a stored number of at least 1, so 0.5 counts as false; both present and
        /// true gives 1, both present otherwise gives 0, and any missing side gives null.
        /// </summary>
        public static VALUE operator &(VALUE first, VALUE second)
        {
            double? totalVal = null;
            double? first1 = null;
            double? second1 = null;
            first1 = (double?)(VARIBLES.GetVariable(first, first.valueType));
            second1 = (double?)(VARIBLES.GetVariable(second, second.valueType));
            if (first1 != null && first1 >= 1 && second1 != null && second1 >= 1)
            {
                totalVal = 1;
            }
            else if (first1 != null && second1 != null)
            {
                totalVal = 0;
            }
            else
            {
                totalVal = null;
            }

            VALUE single = new VALUE(totalVal);

            return single;
        }
        /// <summary>
        /// The right side is read only when not flagged missing; a missing right side gives null
        /// even when the left is false, so false &amp; missing stays missing.
        /// </summary>
        public static VALUE operator &(bool first, VALUE second)
        {
            double? totalVal = null;
            double? second1 = null;
            if (!second.IsNull) second1 = (double?)(VARIBLES.GetVariable(second, second.valueType));
            if (second1 != null && second1 >= 1)
            {
                if (first == true)
                {
                    totalVal = 1;
                }
                else
                {
                    totalVal = 0;
                }
            }
            else if (second1 != null)
            {
                totalVal = 0;
            }
            else
            {
                totalVal = null;
            }

            VALUE single = new VALUE(totalVal);

            return single;
        }
        /// <summary>
        /// A true left side gives 1 even when the right side is missing; false | missing gives
        /// null, and false | 0.5 gives 0.
        /// </summary>
        public static VALUE operator |(bool first, VALUE second)
        {
            double? totalVal = null;
            double? second1 = null;
            second1 = (double?)(VARIBLES.GetVariable(second, second.valueType));
            if ((second1 != null && second1 >= 1) || first == true)
            {
                totalVal = 1;
            }
            else if (second1 != null)
            {
                totalVal = 0;
            }
            else
            {
                totalVal = null;
            }

            VALUE single = new VALUE(totalVal);

            return single;
        }
        /// <summary>
        /// Requires both IsNull flags clear before deciding, so true | missing gives null here,
        /// unlike the bool overload.
        /// </summary>
        public static VALUE operator |(VALUE first, VALUE second)
        {
            double? totalVal = null;
            double? first1 = null;
            double? second1 = null;
            first1 = (double?)(VARIBLES.GetVariable(first, first.valueType));
            second1 = (double?)(VARIBLES.GetVariable(second, second.valueType));
            if (!first.IsNull && !second.IsNull &&
                ((first1 != null  && first1 >= 1) || (second1 != null && second1 >= 1)))
            {
                totalVal = 1;
            }
            else if (!first.IsNull && !second.IsNull)
            {
                totalVal = 0;
            }
            else
            {
                totalVal = null;
            }

            VALUE single = new VALUE(totalVal);

            return single;
        }
        /// <summary>
        /// Returns a VALUE of 1, 0 or null, not a bool; used in a condition it passes through the
        /// implicit bool conversion, where only 1 is true, so a missing comparison acts as false.
        /// </summary>
        public static VALUE operator ==(VALUE first, VALUE second)
        {
            double? doubleVar = null;
            double? first1 = null;
            double? second1 = null;
            first1 = (double?)(VARIBLES.GetVariable(first, first.valueType));
            second1 = (double?)(VARIBLES.GetVariable(second, second.valueType));
            if (first1 != null && second1 != null && first1.Value == second1.Value)
            {
                doubleVar = 1;
            }
            else if (first1 != null && second1 != null)
            {
                doubleVar = 0;
            }
            else
            {
                doubleVar = null;
            }
            VALUE single = new VALUE(doubleVar);

            return single;
        }
        /// <summary>
        /// A missing left side compares equal to any number, because only a present, different
        /// value returns false.
        /// </summary>
        public static bool operator ==(VALUE first, double second)
        {
            double? Val = null;
            bool finalResult = true;
            Val = (double?)(VARIBLES.GetVariable(first, first.valueType));
            if (Val != null && Val.Value != second)
            {
                return false;
            }
            return finalResult;
        }
        /// <summary>
        /// The exact complement of the double == overload: a missing value is never unequal to a
        /// number.
        /// </summary>
        public static bool operator !=(VALUE first, double second)
        {
            double? Val = null;
            Val = (double?)(VARIBLES.GetVariable(first, first.valueType));
            if (Val != null && Val.Value != second)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Treats stored values of at least 1 as true; it reports inequality only when the value is
        /// flagged present, so a missing value is never unequal to either bool.
        /// </summary>
        public static bool operator !=(VALUE first, bool second)
        {
            double? Val = null;
            Val = (double?)(VARIBLES.GetVariable(first, first.valueType));
            // The two tests together reduce to Val < 1; for example 0.5 != true is true, and 2 !=
            // true is false.
            if (second == true && !first.IsNull && (Val != 1 && Val < 1))
            {
                return true;
            }
            if (second == false && !first.IsNull && (Val == 1 || Val > 1))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same rule as the mirrored overload, but it relies on the read returning null rather than
        /// on the IsNull flag.
        /// </summary>
        public static bool operator !=(bool checkbool, VALUE second)
        {
            double? Val = null;
            Val = (double?)(VARIBLES.GetVariable(second, second.valueType));
            if (checkbool == true && (Val != null && Val != 1 && Val < 1))
            {
                return true;
            }
            if (checkbool == false &&  (Val != null && (Val == 1 || Val > 1)))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Reads both sides under the val type, not their own types, and returns 1 when they
        /// differ, 0 when equal, null when either is missing.
        /// </summary>
        public static VALUE operator !=(VALUE first, VALUE second)
        {
            double? doubleVar = null;
            double? first1 = null;
            double? second1 = null;

            first1 = (double?)(VARIBLES.GetVariable(first, (byte)NORRARIO.VALUEType.val));
            second1 = (double?)(VARIBLES.GetVariable(second, (byte)NORRARIO.VALUEType.val));
            if (first1 != null && second1 != null && first1.Value != second1.Value)
            {
                doubleVar = 1;
            }
            else if (first1 != null && second1 != null)
            {
                doubleVar = 0;
            }
            else
            {
                doubleVar = null;
            }
            VALUE single = new VALUE(doubleVar);

            return single;
        }
        /// <summary>
        /// Reports equal unless a present value clearly contradicts the bool under the at-least-1
        /// rule; 0.5 == false and 2 == true are both true, and a missing value equals both true and
        /// false.
        /// </summary>
        public static bool operator ==(VALUE first, bool second)
        {
            double? Val = null;
            Val = (double?)(VARIBLES.GetVariable(first, (byte)NORRARIO.VALUEType.val));
            if (second == true && (Val != null && Val != 1 && Val < 1))
            {
                return false;
            }
            if (second == false && (Val != null && (Val == 1 || Val > 1)))
            {
                return false;
            }
            return true;
        }
        public static bool operator ==(bool checkbool, VALUE val)
        {
            double? Val = null;
            Val = (double?)(VARIBLES.GetVariable(val, (byte)NORRARIO.VALUEType.val));
            if (checkbool == true && (Val != null && Val != 1 && Val < 1))
            {
                return false;
            }
            if (checkbool == false && (Val != null && (Val == 1 || Val > 1)))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Every ordering operator below reads VALUE operands under the val type and returns a new
        /// value holding 1 when the relation holds, 0 when it does not, and null when a side is
        /// missing; 3 &gt; 2 stores 1, 2 &gt; 2 stores 0.
        /// </summary>
        public static VALUE operator >(VALUE first, double second)
        {
            double? doubleVar = null;
            double? first1 = null;

            first1 = (double?)(VARIBLES.GetVariable(first, (byte)NORRARIO.VALUEType.val));

            if (first1 != null && first1.Value > second)
            {
                doubleVar = 1;
            }
            else if (first1 != null && first1.Value <= second)
            {
                doubleVar = 0;
            }
            else
            {
                doubleVar = null;
            }
            VALUE single = new VALUE(doubleVar);

            return single;
        }
        public static VALUE operator >(double firstVal, VALUE second)
        {
            double? doubleVar = null;
            double? second1 = null;
            second1 =  (double?)(VARIBLES.GetVariable(second, (byte)NORRARIO.VALUEType.val));

            if (second1 != null && firstVal > second1.Value)
            {
                doubleVar = 1;
            }
            else if (second1 != null && firstVal <= second1.Value)
            {
                doubleVar = 0;
            }
            else
            {
                doubleVar = null;
            }
            VALUE single = new VALUE(doubleVar);

            return single;
        }
        public static VALUE operator >(VALUE first, VALUE second)
        {
            double? doubleVar = null;
            double? first1 = null;
            double? second1 = null;

            first1 = (double?)(VARIBLES.GetVariable(first, (byte)NORRARIO.VALUEType.val));
            second1 = (double?)(VARIBLES.GetVariable(second, (byte)NORRARIO.VALUEType.val));
            if (first1 != null && second1 != null && first1.Value > second1.Value)
            {
                doubleVar = 1;
            }
            else if (first1 != null && second1 != null && first1.Value <= second1.Value)
            {
                doubleVar = 0;
            }
            else
            {
                doubleVar = null;
            }
            VALUE single = new VALUE(doubleVar);

            return single;
        }
        public static VALUE operator >=(VALUE first, double second)
        {
            double? doubleVar = null;
            double? first1 = null;

            first1 = (double?)(VARIBLES.GetVariable(first, (byte)NORRARIO.VALUEType.val));

            if (first1 != null && first1.Value >= second)
            {
                doubleVar = 1;
            }
            else if (first1 != null && first1.Value < second)
            {
                doubleVar = 0;
            }
            else
            {
                doubleVar = null;
            }
            VALUE single = new VALUE(doubleVar);

            return single;
        }
        public static VALUE operator >=(double firstVal, VALUE second)
        {
            double? doubleVar = null;
            double? second1 = null;

            second1 =  (double?)(VARIBLES.GetVariable(second, (byte)NORRARIO.VALUEType.val));

            if (second1 != null && firstVal >= second1.Value)
            {
                doubleVar = 1;
            }
            else if (second1 != null && firstVal < second1.Value)
            {
                doubleVar = 0;
            }
            else
            {
                doubleVar = null;
            }
            VALUE single = new VALUE(doubleVar);

            return single;
        }
        public static VALUE operator >=(VALUE first, VALUE second)
        {
            double? doubleVar = null;
            double? first1 = null;
            double? second1 = null;
            first1 = (double?)(VARIBLES.GetVariable(first, (byte)NORRARIO.VALUEType.val));
            second1 = (double?)(VARIBLES.GetVariable(second, (byte)NORRARIO.VALUEType.val));

            if (first1 != null && second1 != null && first1.Value >= second1.Value)
            {
                doubleVar = 1;
            }
            else if (first1 != null && second1 != null && first1.Value < second1.Value)
            {
                doubleVar = 0;
            }
            else
            {
                doubleVar = null;
            }
            VALUE single = new VALUE(doubleVar);

            return single;
        }
        public static VALUE operator <(VALUE first, VALUE second)
        {
            double? doubleVar = null;
            double? first1 = null;
            double? second1 = null;

            first1 = (double?)(VARIBLES.GetVariable(first, (byte)NORRARIO.VALUEType.val));
            second1 = (double?)(VARIBLES.GetVariable(second, (byte)NORRARIO.VALUEType.val));

            if (first1 != null && second1 != null && first1.Value < second1.Value)
            {
                doubleVar = 1;
            }
            else if (first1 != null && second1 != null && first1.Value >= second1.Value)
            {
                doubleVar = 0;
            }
            else
            {
                doubleVar = null;
            }
            VALUE single = new VALUE(doubleVar);

            return single;
        }
        public static VALUE operator <(double firstVal, VALUE second)
        {
            double? doubleVar = null;
            double? second1 = null;

            second1 = (double?)(VARIBLES.GetVariable(second, (byte)NORRARIO.VALUEType.val));

            if (second1 != null && firstVal < second1.Value)
            {
                doubleVar = 1;
            }
            else if (second1 != null && firstVal >= second1.Value)
            {
                doubleVar = 0;
            }
            else
            {
                doubleVar = null;
            }
            VALUE single = new VALUE(doubleVar);

            return single;
        }
        public static VALUE operator <(VALUE first, double second)
        {
            double? doubleVar = null;
            double? first1 = null;

            first1 = (double?)(VARIBLES.GetVariable(first, (byte)NORRARIO.VALUEType.val));

            if (first1 != null && first1.Value < second)
            {
                doubleVar = 1;
            }
            else if (first1 != null && first1.Value >= second)
            {
                doubleVar = 0;
            }
            else
            {
                doubleVar = null;
            }
            VALUE single = new VALUE(doubleVar);

            return single;
        }
        /// <summary>
        /// A NaN cannot be stored as present because construction and the XXXX setter turn NaN into
        /// missing, so the explicit else branches here cover only the missing case.
        /// </summary>
        public static VALUE operator <=(VALUE first, double second)
        {
            double? doubleVar = null;
            double? first1 = null;

            first1 = (double?)(VARIBLES.GetVariable(first, (byte)NORRARIO.VALUEType.val));

            if (first1 != null && first1.Value <= second)
            {
                doubleVar = 1;
            }
            else if (first1 != null && first1.Value > second)
            {
                doubleVar = 0;
            }
            else
            {
                doubleVar = null;
            }
            VALUE single = new VALUE(doubleVar);

            return single;
        }
        public static VALUE operator <=(VALUE first, VALUE second)
        {
            double? doubleVar = null;
            double? first1 = null;
            double? second1 = null;

            first1 = (double?)(VARIBLES.GetVariable(first, (byte)NORRARIO.VALUEType.val));
            second1 = (double?)(VARIBLES.GetVariable(second, (byte)NORRARIO.VALUEType.val));

            if (first1 != null && second1 != null && first1.Value <= second1.Value)
            {
                doubleVar = 1;
            }
            else if (first1 != null && second1 != null && first1.Value > second1.Value)
            {
                doubleVar = 0;
            }
            else
            {
                doubleVar = null;
            }
            VALUE single = new VALUE(doubleVar);

            return single;
        }
        public static VALUE operator <=(double firstVal, VALUE second)
        {
            double? doubleVar = null;
            double? second1 = null;

            second1 = (double?)(VARIBLES.GetVariable(second, (byte)NORRARIO.VALUEType.val));

            if (second1 != null && firstVal <= second1.Value)
            {
                doubleVar = 1;
            }
            else if (second1 != null && firstVal > second1.Value)           
            {
                doubleVar = 0;
            }
            else
            {
                doubleVar = null;
            }
            VALUE single = new VALUE(doubleVar);

            return single;
        }
        /// <summary>
        /// Saves with the current type and only then switches to txt, so the store call still sees
        /// the previous type. Unparsable text stores missing.
        /// </summary>
        public void FromText(string text)
        {
            double val = 0;
            if (Double.TryParse(text, out val))
            {
                // Saves into the entry already registered for this instance; no new registration
                // is made, and the ID object is fresh for each call.
                object ID = new object();
                VARIBLES.SaveVariable(this, val, this.valueType, ref ID);
                // IsNull follows the parse: "3.5" stores 3.5 and clears it, while text that does
                // not parse stores missing and sets it.
                IsNull = false;
            }
            else
            {
                object ID = new object();
                VARIBLES.SaveVariable(this, null, this.valueType, ref ID);
                IsNull = true;
            }
            valueType = (byte)NORRARIO.VALUEType.txt;
        }
        /// <summary>
        /// Null means untyped, as produced by the public constructor and the double? conversion;
        /// ToString prints such a value as "NULL".
        /// </summary>
        public byte? VALUEType
        {
            get
            {
                if (valueType == null)
                    return null;
                return valueType;
            }
        }

        /// <summary>
        /// The getter turns the stored unit code into text through UNIT within the current unit
        /// category, and the setter turns text back into a code within that same category.
        /// </summary>
        public string Unit
        {
            get
            {

                // Code 0 stands for no unit set, and every operator result is created with it; in
                // that case the fixed text "UNKOWN" is returned without asking UNIT.
                if (_Unit == 0)
                    return "UNKOWN";
                return UNIT.TEXT(unitCat, _Unit);
            }
            set
            {
                _Unit = UNIT.GETCODE(unitCat, value);
            }
        }
        /// <summary>
        /// Direct access to the stored number under the instance's current type; the type code is
        /// never changed by this property.
        /// </summary>
        public double? XXXX
        {
            get
            {
                // A value flagged missing returns null without consulting the registry.
                if (IsNull)
                    return null;
                return (double?)(VARIBLES.GetVariable(this, this.valueType));
            }
            set
            {
                double? Val = value;
                object Value = new object();
                // NaN is treated like null, so assigning double.NaN leaves the value missing
                // rather than storing NaN.
                IsNull = Val == null || Double.IsNaN(Val.Value);
                if (IsNull)
                {
                    VARIBLES.SaveVariable(this, null, this.valueType, ref Value);
                }
                else
                {
                    VARIBLES.SaveVariable(this, Val, this.valueType, ref Value);
                }
            }
        }
        /// <summary>
        /// Unit code within unitCat; 0 means no unit.
        /// </summary>
        private byte _Unit;
        /// <summary>
        /// Unit category that gives _Unit its meaning; it is set only by the private constructor.
        /// </summary>
        private byte unitCat;
        /// <summary>
        /// Type code passed to every registry read and write; null means untyped.
        /// </summary>
        private byte? valueType = null;
        /// <summary>
        /// Public and writable, so code outside this class can flip it without changing the stored
        /// number, and reads that check it will then disagree with the registry.
        /// </summary>
        public bool IsNull = false;
        /// <summary>
        /// Guards against removing the registry entry twice when Dispose is followed by
        /// finalization.
        /// </summary>
        private bool IsDisposed = false;
        /// <summary>
        /// Builds and returns an ERROR without throwing; a known spreadsheet-style code selects a
        /// fixed message, and any other code keeps the caller's message.
        /// </summary>
        public ERROR RAISERROR(string message = "", string errorType = "" )
        {
            ERROR ERR = new ERROR(message);
            if (errorType == "#DIV/0!")
            {
                ERR.Message = "Division by zero";
            }
            else if (errorType == "#N/A")
            {
                // This message and the one for "#NAME?" end in a newline, unlike the rest.
                ERR.Message = "The result is not availabl:\n";
            }
            else if (errorType == "#NAME?")
            {
                ERR.Message = "Referenced variable is not defined:\n";
            }
            else if (errorType == "#NULL!")
            {
                ERR.Message = "Null value";
            }
            else if (errorType == "#REF!")
            {
                // "#REF!" and "#VALUE!" produce the same text.
                ERR.Message = "Numerical reference is not valid";
            }
            else if (errorType == "#VALUE!")
            {
                ERR.Message = "Numerical reference is not valid";
            }
            else if (errorType == "#NUM!")
            {
                ERR.Message = "Given value is not valid";
            }
            else
            {
                ERR.Message = message;
            }
            return ERR;
        }
        public override string ToString()
        {
            // The number is read under type code 13 for printing, whatever the instance's own
            // type; Convert.ToString turns a null read into an empty string and formats numbers
            // with the current culture.
            string Val = Convert.ToString(VARIBLES.GetVariable(this, (byte)13));
            byte? typ = this.VALUEType;
            // A missing value, and an untyped one even when a number is stored for it, print "NULL".
            if (typ == null || IsNull)
                return "NULL";
            if (typ == (byte)NORRARIO.VALUEType.bul)
            {
                // Only a stored 1 prints TRUE. Any other stored number prints FALSE.
                if (Val == "1")
                {
                    return "TRUE";
                }
                else
                {
                    return "FALSE";
                }
            }
            else if (typ == (byte)NORRARIO.VALUEType.dat || typ == (byte)NORRARIO.VALUEType.tms ||
                typ == (byte)NORRARIO.VALUEType.dtm || typ == (byte)NORRARIO.VALUEType.idx)
            {
                return Val;
            }
            return Val;
        }
        /// <summary>
        /// Finalization also unregisters the instance, so an undisposed value leaves the registry
        /// once it is collected.
        /// </summary>
        ~VALUE()
        {
            Dispose(false);
        }
        /// <summary>
        /// Child values for the int indexer, separate from this instance's own stored number.
        /// </summary>
        private List<VALUE> storage = new List<VALUE>();
        public VALUE this[int index]
        {
            get
            {
                // Reading past the end gives null rather than throwing; a negative index still
                // throws from List.
                if (index >= storage.Count)
                    return null;
                return storage[index];
            }
            set
            {
                // Pads with new registered empty values up to the index: setting [2] on an empty
                // list adds three, then the third is replaced by the given value and stays
                // registered until disposed or finalized.
                while (index >= storage.Count)
                    storage.Add(new VALUE());
                storage[index] = value;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            // After an explicit dispose, the finalizer is suppressed so it will not call Remove a
            // second time.
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Both the dispose and finalizer paths do the same work: one guarded call to
        /// VARIBLES.Remove, after which IsDisposed is set.
        /// </summary>
        protected void Dispose(bool Diposing)
        {
            if (!IsDisposed)
            {
                VARIBLES.Remove(this);
            }
            IsDisposed = true;
        }
    }
}
