/*
 * Builds an in-memory catalogue of measurement units and converts values between units of one
 * group. Each catalogued row carries a multiplier to its category's base unit and an additive
 * constant. LoadUnits fills three maps: UnitCategories (byte id to category name), AllUnits
 * (category name to a table of rows keyed by abbreviation) and Unitnames (alias to abbreviation).
 * getUnit searches the tables by key and falls back to an alias. A static, lazily loaded Catalogue
 * instance backs the internal static helpers: TEXT and GETCODE map abbreviations to one-byte codes
 * and back by list position, and CONVERT rescales a VALUE through the base unit. Codes stay
 * meaningful only while the tables keep the same contents and order.
 */
using System;
using System.Collections.Generic;

namespace NORRARIO
{
    /// <summary>
    /// Holds the catalogue as instance data and exposes static helpers that all read one shared
    /// instance. An instance made directly with new has empty maps until LoadUnits runs on it.
    /// LoadUnits can run only once per instance, because every insertion uses Dictionary.Add.
    /// </summary>
    public class UNIT
    {

        /// <summary>
        /// Registers category ids and names first, then creates the per-category tables, then fills
        /// rows block by block and hands each table to AllUnits under its category name. A row
        /// becomes reachable only through the table Add that follows it, together with the
        /// AllUnits.Add of that table. Keys within one table must be unique, because Dictionary.Add
        /// throws ArgumentException on a repeated key.
        /// </summary>
        public void LoadUnits()
        {
            // Codes reads category id 0 as "every category" and never looks up this name. Because
            // Add throws on a repeated key, a second LoadUnits call on the same instance already
            // fails here.
            UnitCategories.Add((byte)0, "Unkown");
            
            // In every table that reaches AllUnits, the category id is reused as Row.Group on its
            // rows: 1 here, 2 for angle, 3 for area, and so on. CONVERT refuses to convert between
            // rows whose Group values differ, so a new row needs the id of its category.
            UnitCategories.Add((byte)1, "Acceleration");
            // Starts empty and is filled by the acceleration block below, where m/s² is the base
            // with Factor 1. It joins AllUnits after its last row.
            var Acceleration = new Dictionary<string, UnitInfo>();
            /*m/s², km/h², mm/s², m/min²*/

            UnitCategories.Add((byte)2, "Angle");
            // The angle table uses the degree as its base (° has Factor 1), not the radian, so rad
            // carries a factor of about 57.3.
            var Angle = new Dictionary<string, UnitInfo>();

            UnitCategories.Add((byte)3, "Area");
            // Square metre is the base. The other area factors are either the square of a length
            // factor or a fixed size in m².
            var Area = new Dictionary<string, UnitInfo>();
            /*m²,cm²,km²,a,ac,ha,yd²,ft²,in²,mi²*/

            UnitCategories.Add((byte)4, "Capacitance");

            UnitCategories.Add((byte)5, "Conductance");

            UnitCategories.Add((byte)6, "DataStorage");
            // The bit is the base (b = 1), so each byte-sized entry is eight times its bit
            // counterpart.
            var DataStorage = new Dictionary<string, UnitInfo>();
            /*b,nib,B,char,kb,kB,Mb,MB,Gb,GB,Tb,TB,Pb,PB,Eb,EB*/

            UnitCategories.Add((byte)7, "Density");
            var Density = new Dictionary<string, UnitInfo>();
            /*g/cm³,kg/cm³,kg/m³,lb/in³,lb/ft³*/

            UnitCategories.Add((byte)8, "DynamicViscosity");

            UnitCategories.Add((byte)9, "ElectricCurrent");

            UnitCategories.Add((byte)10, "");

            UnitCategories.Add((byte)11, "EC");

            UnitCategories.Add((byte)12, "Energy");

            UnitCategories.Add((byte)13, "Work");

            UnitCategories.Add((byte)14, "Flow");

            UnitCategories.Add((byte)15, "Discharge");

            UnitCategories.Add((byte)16, "Force");

            UnitCategories.Add((byte)17, "Frequency");

            UnitCategories.Add((byte)18, "HeatCapacity");

            UnitCategories.Add((byte)19, "Length");

            UnitCategories.Add((byte)20, "LiquidCapacity");

            UnitCategories.Add((byte)21, "Luminance");

            UnitCategories.Add((byte)22, "Magnetic");

            UnitCategories.Add((byte)23, "Mass");

            UnitCategories.Add((byte)24, "Power");

            UnitCategories.Add((byte)25, "Pressure");

            UnitCategories.Add((byte)26, "");

            UnitCategories.Add((byte)27, "SIPrefixes");

            UnitCategories.Add((byte)28, "Speed");

            UnitCategories.Add((byte)29, "SpecificHeat");

            UnitCategories.Add((byte)30, "Temperature");

            UnitCategories.Add((byte)31, "Tension");
            // Surface tension table with N/m as base; force-per-length and energy-per-area rows
            // share this scale.
            var Tension = new Dictionary<string, UnitInfo>();

            UnitCategories.Add((byte)32, "ThermalConductivity");

            UnitCategories.Add((byte)33, "Time");

            UnitCategories.Add((byte)34, "Torque");

            UnitCategories.Add((byte)35, "Velocity");

            UnitCategories.Add((byte)36, "KinematicViscosity");
            // Base is m²/s. The stokes rows below scale from St = 1e-4 m²/s.
            var KinematicViscosity = new Dictionary<string, UnitInfo>();
            /*m²/s,m²/h,cm²/s,mm²/s,ft²/s,ft²/h,in²/s */

            UnitCategories.Add((byte)37, "Voltage");
            // Base is the volt. W/A carries the same factor of 1 because one watt per ampere is
            // one volt.
            var Voltage = new Dictionary<string, UnitInfo>();
            /*V, W/A, stV */

            UnitCategories.Add((byte)38, "Volume");
            var Volume = new Dictionary<string, UnitInfo>();
            /*bbl,bbl,bu,bu,cl,cm³,dm³,ft³,in³,m³,mm³,yd³,cp,dl,fl oz,fl oz,gal,gal,gal,L,dl,ml,pk,pt,pt,pt,qt,qt,qt,tbsp,tsp*/

            UnitCategories.Add((byte)39, "VolumeFlow");
            var VolumeFlow = new Dictionary<string, UnitInfo>();
            /*ac.ft/y,ac.ft/d,ac.ft/h,bbl(US)/d,bbl(US)/h,bbl(US)/min,bbl(US)/s,cm³/d,cm³/h,cm³/min,cm³/s,m³/d,m³/h,m³/min,m³/s,yd³/h,yd³/min,yd³/s,ft³/h,ft³/min,ft³/s,in³/h,in³/min,in³/s,gal(US)/d,gal(US)/h,gal(US)/min,gal(US)/s,gal(UK)/d,gal(UK)/h,gal(UK)/min,gal(UK)/s,kbbl(US)/d,l/d,l/h,l/min,l/s,ml/d,ml/h,ml/min,ml/s,oz/h,oz/min,oz/s,oz(UK)/h,oz(UK)/min,oz(UK)/s*/

            UnitCategories.Add((byte)40, "MassFlow");
            // Base is kg/s. Gram, ton and pound rates are all expressed in kilograms per second.
            var MassFlow = new Dictionary<string, UnitInfo>();
            /*kg/s,g/s,g/min,g/h,g/d,mg/min,mg/h,mg/d,kg/min,kg/h,kg/d,kg/year,Eg/s,Pg/s,Tg/s,Gg/s,Mg/s,hg/s,dag/s,dg/s,cg/s,mg/s,µm/s,ton/s,ton/min,ton/h,ton/d,ton/y,lb/s,lb/min,lb/h,lb/d,lb/y*/

            UnitCategories.Add((byte)41, "LiquidConsumption");
            var LiquidConsumption = new Dictionary<string, UnitInfo>();
            /*dam/l,cm/l,Em/l,gal(US)/mi,gal(US)/100 mi,gal(UK)/mi,gal(UK)/100 mi,Gm/l,hm/l,km/l,km/gal(US),l/m,l/100 km,Mm/l,m/l,m/gal(US),m/gal(UK),m/m3,m/cm3,m/yd3,m/ft3,m/in3,m/qr(US),m/qr(UK),m/pt(US),m/pt(UK),m/cup(US),m/cup(UK),m/fl oz(US),m/fl oz(UK),mi(US)/l,mi/gal(US),mi/gal(UK),n.mil/l,n.mile/gal(US),Pm/l,Tm/l*/

            UnitCategories.Add((byte)42, "UserDefined");

            // A single UnitInfo receives new field values before each table Add. Every row that is
            // added to a table sets Abbr, Factor, Group, Constant and IsInverse first.
            UnitInfo Row = new UnitInfo();

            // Registered before any area row exists. AllUnits holds a reference to this same
            // Dictionary object, so the rows added further down show through it. It is also the
            // first table inserted into AllUnits.
            AllUnits.Add("Area", Area);

            //-------------------------Acceleration-------------------------
            Row.Abbr = "m/s²"; Row.Factor = 1.00; Row.Group = 1; Row.Constant = 0; Row.IsInverse = false; Acceleration.Add(Row.Abbr, Row);
            // Unitnames maps spellings that are not table keys to one that is. Row.Abbr still
            // holds "m/s²" here, so this alias and the next point at the same row. getUnit and
            // GETCODE consult this map only after a direct key lookup fails.
            Unitnames.Add("m/s^2", Row.Abbr);            
            // Alias keys match exactly, including case and spaces. The second and minute aliases
            // are written without a space, while the hour and day aliases below contain one.
            Unitnames.Add("meter/squaresecond", "m/s²"); 
            
            // Per minute squared divides the m/s² factor by 60² = 3600: 1 / 3600 ≈ 0.000277778.
            Row.Abbr = "m/min²"; Row.Factor = 0.000277778; Row.Group = 1; Row.Constant = 0; Row.IsInverse = false; Acceleration.Add(Row.Abbr, Row);
            Unitnames.Add("m/min^2", "m/min²");
            Unitnames.Add("meter/squareminute", "m/min²");

            // Per hour squared divides by 3600² = 12 960 000, so 1 / 12 960 000 ≈ 7.716e-08 m/s².
            Row.Abbr = "m/h²"; Row.Factor = 7.71604938e-08; Row.Group = 1; Row.Constant = 0; Row.IsInverse = false; Acceleration.Add(Row.Abbr, Row);
            Unitnames.Add("m/h^2", "m/h²");
            Unitnames.Add("meter/square hour", "m/h²");

            // Per day squared divides by 86400² = 7 464 960 000, giving about 1.3396e-10 m/s².
            Row.Abbr = "m/d²"; Row.Factor = 1.339592E-10; Row.Group = 1; Row.Constant = 0; Row.IsInverse = false; Acceleration.Add(Row.Abbr, Row);
            Unitnames.Add("m/d^2", "m/d²");
            Unitnames.Add("meter/square day", "m/d²");

            // Centimetre rows are the metre rows times 0.01. For example, cm/min² = 0.01 / 3600 ≈
            // 2.7778e-06.
            Row.Abbr = "cm/s²"; Row.Factor = 0.01; Row.Group = 1; Row.Constant = 0; Row.IsInverse = false; Acceleration.Add(Row.Abbr, Row);
            Unitnames.Add("cm/s^2", Row.Abbr);
            Unitnames.Add("centimeter/squaresecond", "cm/s²");
            // Both aliases resolve to "cm/s²". getUnit("gal") therefore returns the row with
            // Factor 0.01 whenever no registered table holds "gal" as its own key.
            Unitnames.Add("gal", "cm/s²");
            Unitnames.Add("galileo", "cm/s²");

            // 1 cm/min² = 0.01 m / 3600 s² ≈ 2.77778e-06 m/s².
            Row.Abbr = "cm/min²"; Row.Factor = 2.77778E-06; Row.Group = 1; Row.Constant = 0; Row.IsInverse = false; Acceleration.Add(Row.Abbr, Row);
            Unitnames.Add("cm/min^2", "cm/min²");
            Unitnames.Add("centimeter/squareminute", "cm/min²");

            //hour is a non-SI linkage of units: hour = hr = h
            Row.Abbr = "cm/h²"; Row.Factor = 7.71604938E-10; Row.Group = 1; Row.Constant = 0; Row.IsInverse = false; Acceleration.Add(Row.Abbr, Row);
            // 0.01 / 12 960 000 ≈ 7.716e-10. Only the "^2" spelling and a spelled-out name with a
            // space reach this row by alias.
            Unitnames.Add("cm/h^2", "cm/h²");
            Unitnames.Add("centimeter/square hour", "cm/h²");

            // Millimetre rows are the metre rows times 0.001: mm/s² = 0.001.
            Row.Abbr = "mm/s²"; Row.Factor = 0.001; Row.Group = 1; Row.Constant = 0; Row.IsInverse = false; Acceleration.Add(Row.Abbr, Row);
            Unitnames.Add("mm/s^2", Row.Abbr);
            Unitnames.Add("millimeter/squaresecond", "mm/s²");

            // 0.001 / 3600 ≈ 2.77778e-07 m/s².
            Row.Abbr = "mm/min²"; Row.Factor = 2.77778E-07; Row.Group = 1; Row.Constant = 0; Row.IsInverse = false; Acceleration.Add(Row.Abbr, Row);
            Unitnames.Add("mm/min^2", "mm/min²");
            Unitnames.Add("millimeter/squareminute", "mm/min²");

            // 0.001 / 12 960 000 ≈ 7.716e-11 m/s².
            Row.Abbr = "mm/h²"; Row.Factor = 7.71604938E-11; Row.Group = 1; Row.Constant = 0; Row.IsInverse = false; Acceleration.Add(Row.Abbr, Row);
            Unitnames.Add("mm/h^2", "mm/h²");
            Unitnames.Add("millimeter/square hour", "mm/h²");

            // The inch, foot, yard, mile and km rows that follow have no aliases, so only their
            // exact abbreviation finds them. Their factors follow the same pattern: in/min² =
            // 0.0254 / 3600 ≈ 7.0556e-06, and in/h² = 0.0254 / 12 960 000 ≈ 1.95988e-09.
            Row.Abbr = "in/s²"; Row.Factor = 0.0254; Row.Group = 1; Row.Constant = 0; Row.IsInverse = false; Acceleration.Add(Row.Abbr, Row);
            Row.Abbr = "in/min²"; Row.Factor = 7.05555556E-06; Row.Group = 1; Row.Constant = 0; Row.IsInverse = false; Acceleration.Add(Row.Abbr, Row);
            Row.Abbr = "in/h²"; Row.Factor = 1.95987654E-09; Row.Group = 1; Row.Constant = 0; Row.IsInverse = false; Acceleration.Add(Row.Abbr, Row);

            // The abbreviation is spelled "foot", not "ft", and lookups must use that spelling.
            // 0.3048 / 3600 ≈ 8.4667e-05 and 0.3048 / 12 960 000 ≈ 2.35185e-08.
            Row.Abbr = "foot/s²"; Row.Factor = 0.3048; Row.Group = 1; Row.Constant = 0; Row.IsInverse = false; Acceleration.Add(Row.Abbr, Row);
            Row.Abbr = "foot/min²"; Row.Factor = 8.46666667E-05; Row.Group = 1; Row.Constant = 0; Row.IsInverse = false; Acceleration.Add(Row.Abbr, Row);
            Row.Abbr = "foot/h²"; Row.Factor = 2.35185185E-08; Row.Group = 1; Row.Constant = 0; Row.IsInverse = false; Acceleration.Add(Row.Abbr, Row);

            // One yard is 0.9144 m, so yd/s² carries that factor directly.
            Row.Abbr = "yd/s²"; Row.Factor = 0.9144; Row.Group = 1; Row.Constant = 0; Row.IsInverse = false; Acceleration.Add(Row.Abbr, Row);

            // A mile is 1609.344 m. Per hour squared gives 1609.344 / 12 960 000 ≈ 1.24178e-04, so
            // 1 mile/h² converts to about 0.000124 m/s².
            Row.Abbr = "mile/s²"; Row.Factor = 1609.344; Row.Group = 1; Row.Constant = 0; Row.IsInverse = false; Acceleration.Add(Row.Abbr, Row);
            Row.Abbr = "mile/h²"; Row.Factor = 0.000124177778; Row.Group = 1; Row.Constant = 0; Row.IsInverse = false; Acceleration.Add(Row.Abbr, Row);

            // km/h² = 1000 / 12 960 000 ≈ 7.716e-05. For example, 12 960 km/h² converts to 12 960
            // × 7.716e-05 ≈ 1.0 m/s².
            Row.Abbr = "km/s²"; Row.Factor = 1000; Row.Group = 1; Row.Constant = 0; Row.IsInverse = false; Acceleration.Add(Row.Abbr, Row);
            Row.Abbr = "km/h²"; Row.Factor = 7.7160494E-05; Row.Group = 1; Row.Constant = 0; Row.IsInverse = false; Acceleration.Add(Row.Abbr, Row);

            // This key must equal UnitCategories[1] letter for letter. Codes pairs a category id
            // with its table by comparing that name with this key.
            AllUnits.Add("Acceleration", Acceleration);

            //-------------------------Angle-------------------------
            Row.Abbr = "circl"; Row.Factor = 360; Row.Group = 2; Row.Constant = 0; Row.IsInverse = false; Angle.Add(Row.Abbr, Row);
            // ° is the base with Factor 1, so every other angle factor is its size in degrees:
            // quad is 90, sign is 30 and sxtn is 60.
            Row.Abbr = "°"; Row.Factor = 1; Row.Group = 2; Row.Constant = 0; Row.IsInverse = false; Angle.Add(Row.Abbr, Row);
            // grd is 0.9°, so 400 grd make a full 360°. Converting 100 grd to ° gives 100 × 0.9 /
            // 1 = 90.
            Row.Abbr = "grd"; Row.Factor = 0.9; Row.Group = 2; Row.Constant = 0; Row.IsInverse = false; Angle.Add(Row.Abbr, Row);
            Row.Abbr = "quad"; Row.Factor = 90; Row.Group = 2; Row.Constant = 0; Row.IsInverse = false; Angle.Add(Row.Abbr, Row);
            // rad is 180/π ≈ 57.2957795 degrees. 2 rad converts to about 114.59°, and 90° to rad
            // gives 90 / 57.2957795 ≈ 1.5708.
            Row.Abbr = "rad"; Row.Factor = 57.2957795100000; Row.Group = 2; Row.Constant = 0; Row.IsInverse = false; Angle.Add(Row.Abbr, Row);
            // circl, r and turn all carry 360, so converting among them returns the input
            // unchanged.
            Row.Abbr = "r"; Row.Factor = 360; Row.Group = 2; Row.Constant = 0; Row.IsInverse = false; Angle.Add(Row.Abbr, Row);
            Row.Abbr = ""; Row.Factor = 0.0562500000000; Row.Group = 2; Row.Constant = 0; Row.IsInverse = false; Angle.Add(Row.Abbr, Row);
            // min and s are 1/60 and 1/3600 of a degree here. getUnit returns the first table that
            // holds a key, so a second registered table with "min" or "s" would make the result
            // depend on table order.
            Row.Abbr = "min"; Row.Factor = 0.016666666600000; Row.Group = 2; Row.Constant = 0; Row.IsInverse = false; Angle.Add(Row.Abbr, Row);
            Row.Abbr = "s"; Row.Factor = 0.000277777778000; Row.Group = 2; Row.Constant = 0; Row.IsInverse = false; Angle.Add(Row.Abbr, Row);
            // sxtn carries 60 and sign 30. 2 sxtn therefore convert to 120° and then to 4 sign.
            Row.Abbr = "sxtn"; Row.Factor = 60; Row.Group = 2; Row.Constant = 0; Row.IsInverse = false; Angle.Add(Row.Abbr, Row);
            Row.Abbr = "sign"; Row.Factor = 30; Row.Group = 2; Row.Constant = 0; Row.IsInverse = false; Angle.Add(Row.Abbr, Row);
            Row.Abbr = "turn"; Row.Factor = 360; Row.Group = 2; Row.Constant = 0; Row.IsInverse = false; Angle.Add(Row.Abbr, Row);
            // Uses the name "Angle", the same name as UnitCategories[2], so Codes(2) lists these
            // keys.
            AllUnits.Add("Angle", Angle);

            //-------------------------Area-------------------------
            Row.Abbr = "m²"; Row.Factor = 1; Row.Group = 3; Row.Constant = 0; Row.IsInverse = false; Area.Add(Row.Abbr, Row);
            // cm² = 0.01² = 0.0001 m², so 25 000 cm² converts to 2.5 m².
            Row.Abbr = "cm²"; Row.Factor = 0.0001; Row.Group = 3; Row.Constant = 0; Row.IsInverse = false; Area.Add(Row.Abbr, Row);
            // km² = 1000² = 1 000 000 m².
            Row.Abbr = "km²"; Row.Factor = 1000000; Row.Group = 3; Row.Constant = 0; Row.IsInverse = false; Area.Add(Row.Abbr, Row);
            // a is 100 m², and ha is 100 times that, at 10 000 m². 3 ha converts to 300 a.
            Row.Abbr = "a"; Row.Factor = 100; Row.Group = 3; Row.Constant = 0; Row.IsInverse = false; Area.Add(Row.Abbr, Row);
            // The acre factor is the exact 4046.8564224 m², so 1 ac converts to about 0.404686 ha.
            Row.Abbr = "ac"; Row.Factor = 4046.8564224; Row.Group = 3; Row.Constant = 0; Row.IsInverse = false; Area.Add(Row.Abbr, Row);
            Row.Abbr = "ha"; Row.Factor = 10000; Row.Group = 3; Row.Constant = 0; Row.IsInverse = false; Area.Add(Row.Abbr, Row);
            // yd², ft² and in² are the squares of 0.9144, 0.3048 and 0.0254: 0.83612736,
            // 0.09290304 and 0.00064516.
            Row.Abbr = "yd²"; Row.Factor = 0.83612736; Row.Group = 3; Row.Constant = 0; Row.IsInverse = false; Area.Add(Row.Abbr, Row);
            Row.Abbr = "ft²"; Row.Factor = 0.09290304; Row.Group = 3; Row.Constant = 0; Row.IsInverse = false; Area.Add(Row.Abbr, Row);
            Row.Abbr = "in²"; Row.Factor = 0.00064516; Row.Group = 3; Row.Constant = 0; Row.IsInverse = false; Area.Add(Row.Abbr, Row);
            // mi² is 1609.344² = 2 589 988.110336 m², so 1 mi² converts to about 2.589988 km².
            Row.Abbr = "mi²"; Row.Factor = 2589988.110336; Row.Group = 3; Row.Constant = 0; Row.IsInverse = false; Area.Add(Row.Abbr, Row);            

            //-------------------------DataStorage-------------------------
            Row.Abbr = "b"; Row.Factor = 1; Row.Group = 6; Row.Constant = 0; Row.IsInverse = false; DataStorage.Add(Row.Abbr, Row);
            // nib is four bits, so 2 nib convert to 1 B.
            Row.Abbr = "nib"; Row.Factor = 4; Row.Group = 6; Row.Constant = 0; Row.IsInverse = false; DataStorage.Add(Row.Abbr, Row);
            // B and char both carry 8 bits, so converting between them leaves the number
            // unchanged.
            Row.Abbr = "B"; Row.Factor = 8; Row.Group = 6; Row.Constant = 0; Row.IsInverse = false; DataStorage.Add(Row.Abbr, Row);
            Row.Abbr = "char"; Row.Factor = 8; Row.Group = 6; Row.Constant = 0; Row.IsInverse = false; DataStorage.Add(Row.Abbr, Row);
            // kb is 1024 bits and kB is 1024 bytes, or 8192 bits. The keys differ only in case,
            // and the default string comparer treats them as distinct. 1 kB converts to 8192 /
            // 1024 = 8 kb.
            Row.Abbr = "kb"; Row.Factor = 1024; Row.Group = 6; Row.Constant = 0; Row.IsInverse = false; DataStorage.Add(Row.Abbr, Row);
            Row.Abbr = "kB"; Row.Factor = 8192; Row.Group = 6; Row.Constant = 0; Row.IsInverse = false; DataStorage.Add(Row.Abbr, Row);
            // Mb = 1024² = 1 048 576 bits, and MB = 8 × 1 048 576 = 8 388 608 bits.
            Row.Abbr = "Mb"; Row.Factor = 1048576; Row.Group = 6; Row.Constant = 0; Row.IsInverse = false; DataStorage.Add(Row.Abbr, Row);
            Row.Abbr = "MB"; Row.Factor = 8388608; Row.Group = 6; Row.Constant = 0; Row.IsInverse = false; DataStorage.Add(Row.Abbr, Row);
            // Gb = 1024³ = 1 073 741 824 bits, and GB is eight times that.
            Row.Abbr = "Gb"; Row.Factor = 1073741824; Row.Group = 6; Row.Constant = 0; Row.IsInverse = false; DataStorage.Add(Row.Abbr, Row);
            Row.Abbr = "GB"; Row.Factor = 8589934592; Row.Group = 6; Row.Constant = 0; Row.IsInverse = false; DataStorage.Add(Row.Abbr, Row);
            // From Tb upward the factors are written to about ten significant digits. For example,
            // 1099511628000 stands against 2^40 = 1099511627776, so results at these sizes are
            // close to, but not exactly, binary multiples.
            Row.Abbr = "Tb"; Row.Factor = 1099511628000; Row.Group = 6; Row.Constant = 0; Row.IsInverse = false; DataStorage.Add(Row.Abbr, Row);
            Row.Abbr = "TB"; Row.Factor = 8796093022000; Row.Group = 6; Row.Constant = 0; Row.IsInverse = false; DataStorage.Add(Row.Abbr, Row);
            Row.Abbr = "Pb"; Row.Factor = 1125899907000000; Row.Group = 6; Row.Constant = 0; Row.IsInverse = false; DataStorage.Add(Row.Abbr, Row);
            Row.Abbr = "PB"; Row.Factor = 9007199255000000; Row.Group = 6; Row.Constant = 0; Row.IsInverse = false; DataStorage.Add(Row.Abbr, Row);
            // The exabit and exabyte factors are written as exponent literals. Both are doubles,
            // like every other Factor in these rows.
            Row.Abbr = "Eb"; Row.Factor = 1.152921505E+18; Row.Group = 6; Row.Constant = 0; Row.IsInverse = false; DataStorage.Add(Row.Abbr, Row);
            Row.Abbr = "EB"; Row.Factor = 9.223372037E+18; Row.Group = 6; Row.Constant = 0; Row.IsInverse = false; DataStorage.Add(Row.Abbr, Row);
            Row.Abbr = ""; Row.Factor = 5830656; Row.Group = 6; Row.Constant = 0; Row.IsInverse = false; DataStorage.Add(Row.Abbr, Row);
            // The table is keyed "DataStorage" to match UnitCategories[6].
            AllUnits.Add("DataStorage", DataStorage);

            //-------------------------Density-------------------------
            Row.Abbr = "ag/l"; Row.Factor = 1E-18; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "cg/l"; Row.Factor = 0.01; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "dg/l"; Row.Factor = 0.1; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "dag/l"; Row.Factor = 10; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "Eg/l"; Row.Factor = 1E+18; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "fg/l"; Row.Factor = 1E-15; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "hg/l"; Row.Factor = 100; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "Gg/l"; Row.Factor = 1E+09; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "g/m³"; Row.Factor = 0.001; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "g/cm³"; Row.Factor = 1000; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "g/mm³"; Row.Factor = 1000000; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "g/l"; Row.Factor = 1; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "gr/gal(US)"; Row.Factor = 0.017118061045271; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "gr/gal(UK)"; Row.Factor = 0.0142537675233; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "gr/ft³"; Row.Factor = 0.002288351910566; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kg/m³"; Row.Factor = 1; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kg/cm³"; Row.Factor = 1000000; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kg/mm³"; Row.Factor = 1000000000; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kg/l"; Row.Factor = 1000; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "mg/m³"; Row.Factor = 0.000001; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "mg/cm³"; Row.Factor = 1; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "mg/mm³"; Row.Factor = 1000; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "Mg/l"; Row.Factor = 1000000; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "mg/l"; Row.Factor = 0.001; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "µm/l"; Row.Factor = 0; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ng/l"; Row.Factor = 0.000000001; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "oz/in³"; Row.Factor = 1729.9940443869; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "oz/ft³"; Row.Factor = 1.0011539608721; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "oz/gal(US)"; Row.Factor = 7.4891517072952; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "oz/gal(UK)"; Row.Factor = 6.2360232914439; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "Pg/l"; Row.Factor = 1E+15; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "pg/l"; Row.Factor = 0.000000000001; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "lb/in³"; Row.Factor = 27679.904710191; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "lb/ft³"; Row.Factor = 16.018463373953; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "lb/yd³"; Row.Factor = 0.59327642125778; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "lb/gal(US)"; Row.Factor = 119.82642731672; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "lb/gal(UK)"; Row.Factor = 99.776372663102; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "psi/1000 ft"; Row.Factor = 2.3066587258492; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "slug/ft³"; Row.Factor = 515.3788183932; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "Tg/l"; Row.Factor = 1E+12; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ton(short)/yd³"; Row.Factor = 1186.552842515; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ton(long)/yd³"; Row.Factor = 1328.9391836174; Row.Group = 7; Row.Constant = 0; Row.IsInverse = false;

            //-------------------------DynamicViscosity-------------------------
            Row.Abbr = "cPo"; Row.Factor = 0.001; Row.Group = 35; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "dyn.s/cm²"; Row.Factor = 0.1; Row.Group = 35; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "gf.s/cm²"; Row.Factor = 98.0665; Row.Group = 35; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "g/cm.s"; Row.Factor = 0.1; Row.Group = 35; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kgf.s/m²"; Row.Factor = 9.80665; Row.Group = 35; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kg/m.s"; Row.Factor = 1; Row.Group = 35; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "N.s/m²"; Row.Factor = 1; Row.Group = 35; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "Pa.s"; Row.Factor = 1; Row.Group = 35; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "Po"; Row.Factor = 0.1; Row.Group = 35; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "Pa.s"; Row.Factor = 1; Row.Group = 35; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "lbf.s/ft²"; Row.Factor = 47.8803; Row.Group = 35; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "lbm/ft.s"; Row.Factor = 1.48816; Row.Group = 35; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "lbm/in.s"; Row.Factor = 17.858; Row.Group = 35; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "reyn"; Row.Factor = 6894.76; Row.Group = 35; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "slug/ft.s"; Row.Factor = 47.8803; Row.Group = 35; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "slug/in.s"; Row.Factor = 574.563; Row.Group = 35; Row.Constant = 0; Row.IsInverse = false;

            //-------------------------ElectricCurrent-------------------------
            Row.Abbr = "A"; Row.Factor = 1; Row.Group = 9; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "abA"; Row.Factor = 10; Row.Group = 9; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "Bi"; Row.Factor = 10; Row.Group = 9; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "CGS e.m."; Row.Factor = 10; Row.Group = 9; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "CGS e.s"; Row.Factor = 0.0000000003335641; Row.Group = 9; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kA"; Row.Factor = 1000; Row.Group = 9; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "mA"; Row.Factor = 0.001; Row.Group = 9; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "stA"; Row.Factor = 0.0000000003335641; Row.Group = 9; Row.Constant = 0; Row.IsInverse = false;

            //-------------------------EC-------------------------
            Row.Abbr = "A.h"; Row.Factor = 3600; Row.Group = 10; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "A.min"; Row.Factor = 60; Row.Group = 10; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "A.s"; Row.Factor = 1; Row.Group = 10; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "C"; Row.Factor = 1; Row.Group = 10; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "e"; Row.Factor = 0.000000000000000000160217733; Row.Group = 10; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "Fr"; Row.Factor = 0.0000000003335640951982; Row.Group = 10; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kC"; Row.Factor = 1000; Row.Group = 10; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "MC"; Row.Factor = 1000000; Row.Group = 10; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "mC"; Row.Factor = 0.001; Row.Group = 10; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "nC"; Row.Factor = 0.000000001; Row.Group = 10; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "stC"; Row.Factor = 0.0000000003335640951982; Row.Group = 10; Row.Constant = 0; Row.IsInverse = false;

            //-------------------------Conductance-------------------------
            Row.Abbr = "Abmho/cm"; Row.Factor = 100000000000; Row.Group = 11; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "Abmho/m"; Row.Factor = 1000000000; Row.Group = 11; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "mho/cm"; Row.Factor = 100; Row.Group = 11; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "mho/m"; Row.Factor = 1; Row.Group = 11; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "pS/m"; Row.Factor = 0.000000000001; Row.Group = 11; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "S/m"; Row.Factor = 1; Row.Group = 11; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "statmho/cm"; Row.Factor = 0.00000000011126534559994500; Row.Group = 11; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "statmho/m"; Row.Factor = 0.00000000000111265345599945; Row.Group = 11; Row.Constant = 0; Row.IsInverse = false;

            //-------------------------Energy,Work-------------------------
            Row.Abbr = "BTU"; Row.Factor = 1055.0559; Row.Group = 12; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "cal"; Row.Factor = 4.19002; Row.Group = 12; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "eV"; Row.Factor = 0.000000000000000000160217733; Row.Group = 12; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "erg"; Row.Factor = 0.0000001; Row.Group = 12; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ft.lbf"; Row.Factor = 1.35501355; Row.Group = 12; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ft.pdl"; Row.Factor = 0.042194092; Row.Group = 12; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "GJ"; Row.Factor = 1000000000; Row.Group = 12; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "hph"; Row.Factor = 2684520; Row.Group = 12; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "in lbf"; Row.Factor = 0.112985; Row.Group = 12; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "J"; Row.Factor = 1; Row.Group = 12; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kJ"; Row.Factor = 1000; Row.Group = 12; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kcal"; Row.Factor = 4184; Row.Group = 12; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kWh"; Row.Factor = 3600000; Row.Group = 12; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "litre-atm"; Row.Factor = 101.3253354; Row.Group = 12; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "MJ"; Row.Factor = 1000000; Row.Group = 12; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = ""; Row.Factor = 105505585.257348; Row.Group = 12; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "Wh"; Row.Factor = 3600; Row.Group = 12; Row.Constant = 0; Row.IsInverse = false;

            //-------------------------Force-------------------------
            Row.Abbr = "dyn"; Row.Factor = 0.00001; Row.Group = 16; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "gf"; Row.Factor = 0.00980665; Row.Group = 16; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "J/m"; Row.Factor = 1; Row.Group = 16; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kg.m/s²"; Row.Factor = 1; Row.Group = 16; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kgf"; Row.Factor = 9.80665; Row.Group = 16; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kp"; Row.Factor = 9.80665; Row.Group = 16; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kipf"; Row.Factor = 4448.2216152548; Row.Group = 16; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "lb.ft/s²"; Row.Factor = 0.138254954376; Row.Group = 16; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "N"; Row.Factor = 1; Row.Group = 16; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ozf"; Row.Factor = 0.27801385095342; Row.Group = 16; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "p"; Row.Factor = 0.00980665; Row.Group = 16; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "lbf"; Row.Factor = 4.448222; Row.Group = 16; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "pdl"; Row.Factor = 0.138254954376; Row.Group = 16; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "tf"; Row.Factor = 9806.65; Row.Group = 16; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "tf(UK)"; Row.Factor = 9964.0164181707; Row.Group = 16; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "tf(US)"; Row.Factor = 8896.443230521; Row.Group = 16; Row.Constant = 0; Row.IsInverse = false;

            //-------------------------Frequency-------------------------
            Row.Abbr = "cycl/s"; Row.Factor = 1; Row.Group = 17; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "nHz"; Row.Factor = 1E-09; Row.Group = 17; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "mHz"; Row.Factor = 0.001; Row.Group = 17; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "Hz"; Row.Factor = 1; Row.Group = 17; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kHz"; Row.Factor = 1000; Row.Group = 17; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "MHz"; Row.Factor = 1000000; Row.Group = 17; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "GHz"; Row.Factor = 1000000000; Row.Group = 17; Row.Constant = 0; Row.IsInverse = false;

            //-------------------------HeatCapacity-------------------------
            Row.Abbr = "cal(IT)/(gm.°C)"; Row.Factor = 4186.800000482; Row.Group = 18; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "cal(IT)/(gm.°C)"; Row.Factor = 4186.800000482; Row.Group = 18; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "cal(th)/(gm.°C)"; Row.Factor = 4184; Row.Group = 18; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "CHU/(lb.°C)"; Row.Factor = 4186.800000482; Row.Group = 18; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "BTU(IT)/(lb.°F)"; Row.Factor = 4186.800000009; Row.Group = 18; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "BTU(th)/(lb.°F)"; Row.Factor = 4184; Row.Group = 18; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "BTU(IT)/(lb.°R)"; Row.Factor = 4186.800000009; Row.Group = 18; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "BTU(th)/(lb.°R)"; Row.Factor = 4184; Row.Group = 18; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "BTU(IT)/(lb.°C)"; Row.Factor = 2326.00000016; Row.Group = 18; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "J/(gm.°C)"; Row.Factor = 1000; Row.Group = 18; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "J/(kg.°C)"; Row.Factor = 1; Row.Group = 18; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "J/(kg.°K)"; Row.Factor = 1; Row.Group = 18; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kcal(IT)/(kg.°C)"; Row.Factor = 4186.800000009; Row.Group = 18; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kcal(th)/(kg.°C)"; Row.Factor = 4184; Row.Group = 18; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kcal(IT)/(kg.°K)"; Row.Factor = 4186.800000009; Row.Group = 18; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kcal(th)/(kg.°K)"; Row.Factor = 4184; Row.Group = 18; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kJ/(kg.°C)"; Row.Factor = 1000; Row.Group = 18; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kJ/(kg.°K)"; Row.Factor = 1000; Row.Group = 18; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kgf.m/(kg.°K)"; Row.Factor = 9.80665; Row.Group = 18; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "lbf.m/(kg.°K)"; Row.Factor = 5.380320456; Row.Group = 18; Row.Constant = 0; Row.IsInverse = false;

            //-------------------------Length-------------------------
            Row.Abbr = "Å"; Row.Factor = 0.0000000001; Row.Group = 19; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "AU"; Row.Factor = 149598550000; Row.Group = 19; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "barl"; Row.Factor = 0.008467; Row.Group = 19; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "cal"; Row.Factor = 0.0254; Row.Group = 19; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "cables"; Row.Factor = 182.88; Row.Group = 19; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "cables"; Row.Factor = 219.456; Row.Group = 19; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "cables"; Row.Factor = 185.2; Row.Group = 19; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "cm"; Row.Factor = 0.01; Row.Group = 19; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ch"; Row.Factor = 20.1168; Row.Group = 19; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "dm"; Row.Factor = 0.1; Row.Group = 19; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ells"; Row.Factor = 0.875; Row.Group = 19; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ems"; Row.Factor = 0.004233; Row.Group = 19; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "fm"; Row.Factor = 1.8288; Row.Group = 19; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "fm"; Row.Factor = 1E-15; Row.Group = 19; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ft"; Row.Factor = 0.3048; Row.Group = 19; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "fur"; Row.Factor = 201.168; Row.Group = 19; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "hand"; Row.Factor = 0.1016; Row.Group = 19; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "hm"; Row.Factor = 100; Row.Group = 19; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "in"; Row.Factor = 0.0254; Row.Group = 19; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "km"; Row.Factor = 1000; Row.Group = 19; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ly"; Row.Factor = 9.460528405E15; Row.Group = 19; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "li"; Row.Factor = 0.201168; Row.Group = 19; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "m"; Row.Factor = 1; Row.Group = 19; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "µm"; Row.Factor = 1E-06; Row.Group = 19; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "mile"; Row.Factor = 1609.344; Row.Group = 19; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "nmi"; Row.Factor = 1852; Row.Group = 19; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "mm"; Row.Factor = 0.001; Row.Group = 19; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "nm"; Row.Factor = 1E-09; Row.Group = 19; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "pc"; Row.Factor = 3.0856776E16; Row.Group = 19; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "pm"; Row.Factor = 1E-12; Row.Group = 19; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "rd"; Row.Factor = 5.02921; Row.Group = 19; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "verst"; Row.Factor = 1066.8; Row.Group = 19; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "yd"; Row.Factor = 0.9144; Row.Group = 19; Row.Constant = 0; Row.IsInverse = false;

            //-------------------------Luminance-------------------------
            Row.Abbr = "asb"; Row.Factor = 0.31830988618379; Row.Group = 21; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "blond"; Row.Factor = 0.31830988618379; Row.Group = 21; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "cd/m²"; Row.Factor = 1; Row.Group = 21; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "cd/in²"; Row.Factor = 1550.0031000062; Row.Group = 21; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "cd/ft²"; Row.Factor = 10.7639104167097; Row.Group = 21; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "fL"; Row.Factor = 3.42625909963539; Row.Group = 21; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "L"; Row.Factor = 3183.0988618379; Row.Group = 21; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "nit"; Row.Factor = 1; Row.Group = 21; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "skot"; Row.Factor = 0.00031830988618379; Row.Group = 21; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "sb"; Row.Factor = 10000; Row.Group = 21; Row.Constant = 0; Row.IsInverse = false;

            //-------------------------Magnetic-------------------------
            Row.Abbr = "Γ"; Row.Factor = 0.00001; Row.Group = 22; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "G"; Row.Factor = 1; Row.Group = 22; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "T"; Row.Factor = 10000; Row.Group = 22; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "Wb/m²"; Row.Factor = 10000; Row.Group = 22; Row.Constant = 0; Row.IsInverse = false;

            //-------------------------Mass-------------------------
            Row.Abbr = "carat"; Row.Factor = 0.0002; Row.Group = 23; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "cental"; Row.Factor = 45.359237; Row.Group = 23; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "dr"; Row.Factor = 0.00177184519531250; Row.Group = 23; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "gr"; Row.Factor = 0.000065; Row.Group = 23; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "g"; Row.Factor = 0.001; Row.Group = 23; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "cwt"; Row.Factor = 45.359237; Row.Group = 23; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kg"; Row.Factor = 1; Row.Group = 23; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "µg"; Row.Factor = 0.000000001; Row.Group = 23; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "mg"; Row.Factor = 0.000001; Row.Group = 23; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "oz"; Row.Factor = 0.02835; Row.Group = 23; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "t oz"; Row.Factor = 0.031103; Row.Group = 23; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "pood"; Row.Factor = 16.3805; Row.Group = 23; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "lbm"; Row.Factor = 0.45359237; Row.Group = 23; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "t lbm"; Row.Factor = 0.373242; Row.Group = 23; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "slug"; Row.Factor = 14.5939029; Row.Group = 23; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "stone"; Row.Factor = 6.350293; Row.Group = 23; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "t"; Row.Factor = 1000; Row.Group = 23; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ton"; Row.Factor = 1016.046909; Row.Group = 23; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ton"; Row.Factor = 907.18474; Row.Group = 23; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kip"; Row.Factor = 453.59237; Row.Group = 23; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ztr"; Row.Factor = 50; Row.Group = 23; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ztr"; Row.Factor = 100; Row.Group = 23; Row.Constant = 0; Row.IsInverse = false;

            //-------------------------Power-------------------------
            Row.Abbr = "B/h"; Row.Factor = 0.29301067; Row.Group = 24; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "B/min"; Row.Factor = 17.56863; Row.Group = 24; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "B/s"; Row.Factor = 1055.056; Row.Group = 24; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "cal/s"; Row.Factor = 4.183076; Row.Group = 24; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ft.lbf/s"; Row.Factor = 1.355840282; Row.Group = 24; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "GW"; Row.Factor = 1000000000; Row.Group = 24; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "hp"; Row.Factor = 745.69987158227; Row.Group = 24; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kW"; Row.Factor = 1000; Row.Group = 24; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "MW"; Row.Factor = 1000000; Row.Group = 24; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "VA"; Row.Factor = 1; Row.Group = 24; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "W"; Row.Factor = 1; Row.Group = 24; Row.Constant = 0; Row.IsInverse = false;

            //-------------------------Pressure-------------------------
            Row.Abbr = "atm"; Row.Factor = 101325; Row.Group = 25; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "Pa"; Row.Factor = 1; Row.Group = 25; Row.Constant = 0; Row.IsInverse = false;
            
            
            Row.Abbr = "bar"; Row.Factor = 100000; Row.Group = 25; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "dyn/cm²"; Row.Factor = 0.1; Row.Group = 25; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ftH2O"; Row.Factor = 2989.06692; Row.Group = 25; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "hPa"; Row.Factor = 100; Row.Group = 25; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "inH2O"; Row.Factor = 249.08891; Row.Group = 25; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "inHg"; Row.Factor = 3386.388; Row.Group = 25; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kgf/cm²"; Row.Factor = 98066.5; Row.Group = 25; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kgf/m²"; Row.Factor = 9.80665; Row.Group = 25; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kPa"; Row.Factor = 1000; Row.Group = 25; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "mH2O"; Row.Factor = 9806.65; Row.Group = 25; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "µbar"; Row.Factor = 0.1; Row.Group = 25; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "mbar"; Row.Factor = 100; Row.Group = 25; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "mmHg"; Row.Factor = 133.322; Row.Group = 25; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "mmH2O"; Row.Factor = 9.80665; Row.Group = 25; Row.Constant = 0; Row.IsInverse = false;
            
            
            Row.Abbr = "N/m²"; Row.Factor = 1; Row.Group = 25; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "N/cm²"; Row.Factor = 1E4; Row.Group = 25; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "N/mm²"; Row.Factor = 1E6; Row.Group = 25; Row.Constant = 0; Row.IsInverse = false;

            Row.Abbr = "lbm/ft²"; Row.Factor = 47.88026; Row.Group = 25; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "psi"; Row.Factor = 6894.76; Row.Group = 25; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "at"; Row.Factor = 98066.5; Row.Group = 25; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "torr"; Row.Factor = 133.322; Row.Group = 25; Row.Constant = 0; Row.IsInverse = false;

            //-------------------------SIPrefixes-------------------------
            //Y, Z, E, P, T, G, M, k, h, da, d, c, m, µ, n, p, f, a, z, y
            Row.Abbr = "Y"; Row.Factor = 1E+24; Row.Group = 27; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "Z"; Row.Factor = 1E+21; Row.Group = 27; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "E"; Row.Factor = 1E+18; Row.Group = 27; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "P"; Row.Factor = 1E+15; Row.Group = 27; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "T"; Row.Factor = 1E+12; Row.Group = 27; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "G"; Row.Factor = 1E+9; Row.Group = 27; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "M"; Row.Factor = 1E+6; Row.Group = 27; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "k"; Row.Factor = 1000; Row.Group = 27; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "h"; Row.Factor = 100; Row.Group = 27; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "da"; Row.Factor = 10; Row.Group = 27; Row.Constant = 0; Row.IsInverse = false;

            Row.Abbr = "d"; Row.Factor = 0.1; Row.Group = 27; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "c"; Row.Factor = 0.01; Row.Group = 27; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "m"; Row.Factor = 0.001; Row.Group = 27; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "µ"; Row.Factor = 0.000001; Row.Group = 27; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "n"; Row.Factor = 0.000000001; Row.Group = 27; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "p"; Row.Factor = 0.000000000001; Row.Group = 27; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "f"; Row.Factor = 1E-15; Row.Group = 27; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "a"; Row.Factor = 1E-18; Row.Group = 27; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "z"; Row.Factor = 1E-21; Row.Group = 27; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "y"; Row.Factor = 1E-24; Row.Group = 27; Row.Constant = 0; Row.IsInverse = false;

            //-------------------------Speed-------------------------
            Row.Abbr = "m/s"; Row.Factor = 1; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "m/min"; Row.Factor = 60; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "m/h"; Row.Factor = 3600; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "m/d"; Row.Factor = 86400; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "m/y"; Row.Factor = 31536000; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;

            Row.Abbr = "in/s"; Row.Factor = 0.0254; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "in/min"; Row.Factor = 0.000423333; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "in/h"; Row.Factor = 7.05556E-06; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "in/d"; Row.Factor = 2.93981E-07; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "in/y"; Row.Factor = 8.05429E-10; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;

            Row.Abbr = "cm/s"; Row.Factor = 0.01; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "cm/min"; Row.Factor = 0.00016666666666667; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "cm/h"; Row.Factor = 0.00000277777777777780; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "cm/d"; Row.Factor = 1.157407E-07; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "cm/y"; Row.Factor = 3.1709792E-10; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;

            Row.Abbr = "mm/s"; Row.Factor = 0.0001; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "mm/min"; Row.Factor = 0.0000016666666666667; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "mm/h"; Row.Factor = 0.000000027777777777778; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "mm/d"; Row.Factor = 0.0000000011574070; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "mm/y"; Row.Factor = 3.1709792E-12; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;

            Row.Abbr = "ft/s"; Row.Factor = 0.305; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ft/min"; Row.Factor = 0.005083333; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ft/h"; Row.Factor = 8.47222E-05; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ft/d"; Row.Factor = 3.53009E-06; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ft/y"; Row.Factor = 9.67149E-09; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;

            Row.Abbr = "km/s"; Row.Factor = 1000; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "km/min"; Row.Factor = 16.666666666667; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "km/h"; Row.Factor = 0.277777777777780; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "km/d"; Row.Factor = 0.011574074; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "km/y"; Row.Factor = 3.17098E-05; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;

            Row.Abbr = "yd/s"; Row.Factor = 0.9144; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "yd/min"; Row.Factor = 0.01524; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "yd/h"; Row.Factor = 0.000254; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "yd/d"; Row.Factor = 1.05833E-05; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "yd/y"; Row.Factor = 2.89954E-08; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;

            Row.Abbr = "kn"; Row.Factor = 0.514444; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "mps"; Row.Factor = 1609.344; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "mpm"; Row.Factor = 26.8224; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "mph"; Row.Factor = 0.44704; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "c"; Row.Factor = 299792458; Row.Group = 28; Row.Constant = 0; Row.IsInverse = false;

            //-------------------------Temperature-------------------------
            Row.Abbr = "°C"; Row.Factor = 1.00000; Row.Group = 30; Row.Constant = 273.15; Row.IsInverse = false;
            Row.Abbr = "°De"; Row.Factor = -0.6666666666666660; Row.Group = 30; Row.Constant = 373.15; Row.IsInverse = false;
            Row.Abbr = "eV"; Row.Factor = 11605; Row.Group = 30; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "°F"; Row.Factor = 0.5555555555555550; Row.Group = 30; Row.Constant = 255.372222222222; Row.IsInverse = false;
            Row.Abbr = "K"; Row.Factor = 1; Row.Group = 30; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "°Ra"; Row.Factor = 0.555555555555555; Row.Group = 30; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "°Ré"; Row.Factor = 1.25; Row.Group = 30; Row.Constant = 273.15; Row.IsInverse = false;
            Row.Abbr = "°Rø"; Row.Factor = 1.9047619047619; Row.Group = 30; Row.Constant = 258.864285714285; Row.IsInverse = false;

            //-------------------------Tension-------------------------
            Row.Abbr = "N/m"; Row.Factor = 1; Row.Group = 31; Row.Constant = 0; Row.IsInverse = false; Tension.Add(Row.Abbr, Row);
            // mN/m = 0.001 N/m, so 72 mN/m converts to 0.072 N/m.
            Row.Abbr = "mN/m"; Row.Factor = 0.001; Row.Group = 31; Row.Constant = 0; Row.IsInverse = false; Tension.Add(Row.Abbr, Row);
            // gf/cm is 0.00980665 N spread over 0.01 m, which gives 0.980665 N/m.
            Row.Abbr = "gf/cm"; Row.Factor = 0.980665; Row.Group = 31; Row.Constant = 0; Row.IsInverse = false; Tension.Add(Row.Abbr, Row);
            // dyn/cm = 1e-5 N / 0.01 m = 0.001. erg/cm² = 1e-7 J / 1e-4 m² gives the same 0.001,
            // so those two convert one to one.
            Row.Abbr = "dyn/cm"; Row.Factor = 0.001; Row.Group = 31; Row.Constant = 0; Row.IsInverse = false; Tension.Add(Row.Abbr, Row);
            Row.Abbr = "erg/cm²"; Row.Factor = 0.001; Row.Group = 31; Row.Constant = 0; Row.IsInverse = false; Tension.Add(Row.Abbr, Row);
            // erg/mm² = 1e-7 J / 1e-6 m² = 0.1 N/m.
            Row.Abbr = "erg/mm²"; Row.Factor = 0.1; Row.Group = 31; Row.Constant = 0; Row.IsInverse = false; Tension.Add(Row.Abbr, Row);
            // pdl/in = 0.138254954376 / 0.0254 ≈ 5.4431, and lbf/in = 4.448222 / 0.0254 ≈ 175.127.
            Row.Abbr = "pdl/in"; Row.Factor = 5.443108494; Row.Group = 31; Row.Constant = 0; Row.IsInverse = false; Tension.Add(Row.Abbr, Row);
            Row.Abbr = "lbf/in"; Row.Factor = 175.12684; Row.Group = 31; Row.Constant = 0; Row.IsInverse = false; Tension.Add(Row.Abbr, Row);
            // Registered under "Tension", the name stored for category 31.
            AllUnits.Add("Tension", Tension);

            //-------------------------ThermalConductivity-------------------------
            Row.Abbr = "BTU(IT).in/(s.ft².°F)"; Row.Factor = 519.22039991052; Row.Group = 32; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "BTU(IT).in/(s.ft².°F)"; Row.Factor = 518.87316165757; Row.Group = 32; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "BTU(IT).ft/(h.ft².°F)"; Row.Factor = 1.7307346663714; Row.Group = 32; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "BTU(IT).ft/(h.ft².°F)"; Row.Factor = 1.7295772055252; Row.Group = 32; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "BTU(IT).in/(h.ft².°F)"; Row.Factor = 0.1442278888642; Row.Group = 32; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "BTU(th).in/(h.ft².°F)"; Row.Factor = 0.14413143379394; Row.Group = 32; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "cal(IT)/(s.cm.°C)"; Row.Factor = 418.68000000087; Row.Group = 32; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "cal(th)/(s.cm.°C)"; Row.Factor = 418.39999999942; Row.Group = 32; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kW/(m.°K)"; Row.Factor = 1000; Row.Group = 32; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kcal(IT)/(h.m.°C)"; Row.Factor = 1.163; Row.Group = 32; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kcal(th)/(h.m.C)"; Row.Factor = 1.1622222222217; Row.Group = 32; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "W/(m.°K)"; Row.Factor = 1; Row.Group = 32; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "W/(cm.°C)"; Row.Factor = 100; Row.Group = 32; Row.Constant = 0; Row.IsInverse = false;

            //-------------------------Time-------------------------
            Row.Abbr = "century"; Row.Factor = 3155692599.36; Row.Group = 33; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "day"; Row.Factor = 86400; Row.Group = 33; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "decade"; Row.Factor = 315569259.936000; Row.Group = 33; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "h"; Row.Factor = 3600; Row.Group = 33; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "millennium"; Row.Factor = 31556925993.6; Row.Group = 33; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "min"; Row.Factor = 60; Row.Group = 33; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "month"; Row.Factor = 2629743.83280; Row.Group = 33; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "s"; Row.Factor = 1; Row.Group = 33; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ms"; Row.Factor = 0.00100000000000000; Row.Group = 33; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "μs"; Row.Factor = 0.00000100000000000000; Row.Group = 33; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ns"; Row.Factor = 0.00000000100000000000; Row.Group = 33; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ps"; Row.Factor = 0.00000000000100000000; Row.Group = 33; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "week"; Row.Factor = 604800; Row.Group = 33; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "year"; Row.Factor = 31556925.9936; Row.Group = 33; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "S"; Row.Factor = 1E-13; Row.Group = 33; Row.Constant = 0; Row.IsInverse = false;

            //-------------------------Torque-------------------------
            Row.Abbr = "dyn.m"; Row.Factor = 0.00001; Row.Group = 34; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "dyn.cm"; Row.Factor = 0.0000001; Row.Group = 34; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "dyn.mm"; Row.Factor = 0.00000001; Row.Group = 34; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "gf.m"; Row.Factor = 0.00980665; Row.Group = 34; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "gf.cm"; Row.Factor = 0.000098066; Row.Group = 34; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "gf.mm"; Row.Factor = 0.0000098066; Row.Group = 34; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kgf.m"; Row.Factor = 9.80665; Row.Group = 34; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kgf.cm"; Row.Factor = 0.0980665; Row.Group = 34; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kgf.mm"; Row.Factor = 0.00980665; Row.Group = 34; Row.Constant = 0; Row.IsInverse = false;

            Row.Abbr = "kN.m"; Row.Factor = 1000; Row.Group = 34; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "N.m"; Row.Factor = 1; Row.Group = 34; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "N.cm"; Row.Factor = 0.01; Row.Group = 34; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "N.mm"; Row.Factor = 0.001; Row.Group = 34; Row.Constant = 0; Row.IsInverse = false;

            Row.Abbr = "ozf.ft"; Row.Factor = 0.084738624; Row.Group = 34; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ozf.in"; Row.Factor = 0.007061552; Row.Group = 34; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "lbf.ft"; Row.Factor = 1.355818; Row.Group = 34; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "lbf.in"; Row.Factor = 0.112984833; Row.Group = 34; Row.Constant = 0; Row.IsInverse = false;

            //-------------------------KinematicViscosity-------------------------
            Row.Abbr = "m²/s"; Row.Factor = 1; Row.Group = 36; Row.Constant = 0; Row.IsInverse = false; KinematicViscosity.Add(Row.Abbr, Row);
            // m²/h = 1 / 3600 m²/s ≈ 0.000277778.
            Row.Abbr = "m²/h"; Row.Factor = 0.0002777777778; Row.Group = 36; Row.Constant = 0; Row.IsInverse = false; KinematicViscosity.Add(Row.Abbr, Row);
            // cm²/s = 0.01² = 1e-4, and mm²/s = 0.001² = 1e-6.
            Row.Abbr = "cm²/s"; Row.Factor = 0.0001; Row.Group = 36; Row.Constant = 0; Row.IsInverse = false; KinematicViscosity.Add(Row.Abbr, Row);
            Row.Abbr = "mm²/s"; Row.Factor = 1E-06; Row.Group = 36; Row.Constant = 0; Row.IsInverse = false; KinematicViscosity.Add(Row.Abbr, Row);
            // ft²/s is 0.3048² = 0.09290304. ft²/h is that divided by 3600 ≈ 2.58064e-05, and
            // in²/s is 0.0254² = 0.00064516.
            Row.Abbr = "ft²/s"; Row.Factor = 0.09290304; Row.Group = 36; Row.Constant = 0; Row.IsInverse = false; KinematicViscosity.Add(Row.Abbr, Row);
            Row.Abbr = "ft²/h"; Row.Factor = 2.58064E-05; Row.Group = 36; Row.Constant = 0; Row.IsInverse = false; KinematicViscosity.Add(Row.Abbr, Row);
            Row.Abbr = "in²/s"; Row.Factor = 0.00064516; Row.Group = 36; Row.Constant = 0; Row.IsInverse = false; KinematicViscosity.Add(Row.Abbr, Row);

            // St equals cm²/s, so both carry 1e-4 and convert one to one.
            Row.Abbr = "St"; Row.Factor = 0.0001; Row.Group = 36; Row.Constant = 0; Row.IsInverse = false; KinematicViscosity.Add(Row.Abbr, Row);
            // Each prefixed stokes row is its SI prefix times 1e-4. ESt = 1e18 × 1e-4 = 1e14, PSt
            // = 1e11, and so on down to aSt = 1e-18 × 1e-4 = 1e-22.
            Row.Abbr = "ESt"; Row.Factor = 1E+14; Row.Group = 36; Row.Constant = 0; Row.IsInverse = false; KinematicViscosity.Add(Row.Abbr, Row);
            Row.Abbr = "PSt"; Row.Factor = 1E+11; Row.Group = 36; Row.Constant = 0; Row.IsInverse = false; KinematicViscosity.Add(Row.Abbr, Row);
            Row.Abbr = "TSt"; Row.Factor = 100000000; Row.Group = 36; Row.Constant = 0; Row.IsInverse = false; KinematicViscosity.Add(Row.Abbr, Row);
            Row.Abbr = "GSt"; Row.Factor = 100000; Row.Group = 36; Row.Constant = 0; Row.IsInverse = false; KinematicViscosity.Add(Row.Abbr, Row);
            Row.Abbr = "MSt"; Row.Factor = 100; Row.Group = 36; Row.Constant = 0; Row.IsInverse = false; KinematicViscosity.Add(Row.Abbr, Row);
            Row.Abbr = "kSt"; Row.Factor = 0.1; Row.Group = 36; Row.Constant = 0; Row.IsInverse = false; KinematicViscosity.Add(Row.Abbr, Row);
            Row.Abbr = "hSt"; Row.Factor = 0.01; Row.Group = 36; Row.Constant = 0; Row.IsInverse = false; KinematicViscosity.Add(Row.Abbr, Row);
            Row.Abbr = "daSt"; Row.Factor = 0.001; Row.Group = 36; Row.Constant = 0; Row.IsInverse = false; KinematicViscosity.Add(Row.Abbr, Row);
            Row.Abbr = "dSt"; Row.Factor = 1E-05; Row.Group = 36; Row.Constant = 0; Row.IsInverse = false; KinematicViscosity.Add(Row.Abbr, Row);
            // cSt = 1e-2 × 1e-4 = 1e-6, the same factor as mm²/s. 5 cSt therefore converts to 5 ×
            // 1e-6 / 1e-6 = 5 mm²/s.
            Row.Abbr = "cSt"; Row.Factor = 1E-06; Row.Group = 36; Row.Constant = 0; Row.IsInverse = false; KinematicViscosity.Add(Row.Abbr, Row);
            Row.Abbr = "mSt"; Row.Factor = 1E-07; Row.Group = 36; Row.Constant = 0; Row.IsInverse = false; KinematicViscosity.Add(Row.Abbr, Row);
            Row.Abbr = "µSt"; Row.Factor = 1E-10; Row.Group = 36; Row.Constant = 0; Row.IsInverse = false; KinematicViscosity.Add(Row.Abbr, Row);
            Row.Abbr = "nSt"; Row.Factor = 1E-13; Row.Group = 36; Row.Constant = 0; Row.IsInverse = false; KinematicViscosity.Add(Row.Abbr, Row);
            Row.Abbr = "pSt"; Row.Factor = 1E-16; Row.Group = 36; Row.Constant = 0; Row.IsInverse = false; KinematicViscosity.Add(Row.Abbr, Row);
            Row.Abbr = "fSt"; Row.Factor = 1E-19; Row.Group = 36; Row.Constant = 0; Row.IsInverse = false; KinematicViscosity.Add(Row.Abbr, Row);
            Row.Abbr = "aSt"; Row.Factor = 1E-22; Row.Group = 36; Row.Constant = 0; Row.IsInverse = false; KinematicViscosity.Add(Row.Abbr, Row);
            // The name "KinematicViscosity" must match UnitCategories[36] for Codes(36) to return
            // these keys.
            AllUnits.Add("KinematicViscosity", KinematicViscosity);

            //-------------------------Voltage-------------------------
            Row.Abbr = "V"; Row.Factor = 1; Row.Group = 37; Row.Constant = 0; Row.IsInverse = false; Voltage.Add(Row.Abbr, Row);
            Row.Abbr = "W/A"; Row.Factor = 1; Row.Group = 37; Row.Constant = 0; Row.IsInverse = false; Voltage.Add(Row.Abbr, Row);
            // stV carries 299.792458 V, so 1 stV converts to about 299.79 V and 1 V to about
            // 0.0033356 stV.
            Row.Abbr = "stV"; Row.Factor = 299.792458; Row.Group = 37; Row.Constant = 0; Row.IsInverse = false; Voltage.Add(Row.Abbr, Row);
            // Registered as "Voltage", the name of category 37.
            AllUnits.Add("Voltage", Voltage);

            //-------------------------Volume-------------------------
            Row.Abbr = "bbl"; Row.Factor = 117.34780; Row.Group = 38; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "bbl"; Row.Factor = 158.987295; Row.Group = 38; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "bu"; Row.Factor = 36.36872; Row.Group = 38; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "bu"; Row.Factor = 35.2390701669; Row.Group = 38; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "cl"; Row.Factor = 0.01; Row.Group = 38; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "cm³"; Row.Factor = 0.001; Row.Group = 38; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "dm³"; Row.Factor = 1; Row.Group = 38; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ft³"; Row.Factor = 28.316846592; Row.Group = 38; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "in³"; Row.Factor = 0.016387064; Row.Group = 38; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "m³"; Row.Factor = 1000; Row.Group = 38; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "mm³"; Row.Factor = 0.000001; Row.Group = 38; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "yd³"; Row.Factor = 764.554857984; Row.Group = 38; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "cp"; Row.Factor = 0.236588; Row.Group = 38; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "dl"; Row.Factor = 0.1; Row.Group = 38; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "fl oz"; Row.Factor = 0.028413; Row.Group = 38; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "fl oz"; Row.Factor = 0.029574; Row.Group = 38; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "gal"; Row.Factor = 4.54609; Row.Group = 38; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "gal"; Row.Factor = 4.404884; Row.Group = 38; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "gal"; Row.Factor = 3.785411784; Row.Group = 38; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "L"; Row.Factor = 1; Row.Group = 38; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "dl"; Row.Factor = 0.1; Row.Group = 38; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ml"; Row.Factor = 0.001; Row.Group = 38; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "pk"; Row.Factor = 8.809768; Row.Group = 38; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "pt"; Row.Factor = 0.568261; Row.Group = 38; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "pt"; Row.Factor = 0.55061; Row.Group = 38; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "pt"; Row.Factor = 0.473176475; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "qt"; Row.Factor = 1.136523; Row.Group = 38; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "qt"; Row.Factor = 1.136523; Row.Group = 38; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "qt"; Row.Factor = 1.136523; Row.Group = 38; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "tbsp"; Row.Factor = 0.014787; Row.Group = 38; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "tsp"; Row.Factor = 0.004929; Row.Group = 38; Row.Constant = 0; Row.IsInverse = false;


            //-------------------------VolumeFlow-------------------------
            Row.Abbr = "ac.ft/y"; Row.Factor = 0.000039114; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ac.ft/d"; Row.Factor = 0.014276467; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ac.ft/h"; Row.Factor = 0.342635214; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "bbl(US)/d"; Row.Factor = 0.0000018400000; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "bbl(US)/h"; Row.Factor = 0.000044163; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "bbl(US)/min"; Row.Factor = 0.00264978800; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "bbl(US)/s"; Row.Factor = 0.158987295; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "cm³/d"; Row.Factor = 1.157407407E-11; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "cm³/h"; Row.Factor = 2.777777778E-10; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "cm³/min"; Row.Factor = 0.0000000170000000000000; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "cm³/s"; Row.Factor = 0.0000010000000000000; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "m³/d"; Row.Factor = 0.0000115740000000000; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "m³/h"; Row.Factor = 0.000277778; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "m³/min"; Row.Factor = 0.01666666700; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "m³/s"; Row.Factor = 1; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "yd³/h"; Row.Factor = 0.000212376; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "yd³/min"; Row.Factor = 0.01274258100; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "yd³/s"; Row.Factor = 0.764554858; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ft³/h"; Row.Factor = 0.000007866; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ft³/min"; Row.Factor = 0.00047194700; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ft³/s"; Row.Factor = 0.028316847; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "in³/h"; Row.Factor = 0.000000005; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "in³/min"; Row.Factor = 0.00000027300000; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "in³/s"; Row.Factor = 0.000016387; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "gal(US)/d"; Row.Factor = 0.000000044; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "gal(US)/h"; Row.Factor = 0.000001052; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "gal(US)/min"; Row.Factor = 0.00006309000; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "gal(US)/s"; Row.Factor = 0.003785412; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "gal(UK)/d"; Row.Factor = 0.000000053; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "gal(UK)/h"; Row.Factor = 0.000001263; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "gal(UK)/min"; Row.Factor = 0.00007576800; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "gal(UK)/s"; Row.Factor = 0.00454609; Row.Group = 30; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "kbbl(US)/d"; Row.Factor = 0.001840131; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "l/d"; Row.Factor = 0.000000012; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "l/h"; Row.Factor = 0.00000027800000; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "l/min"; Row.Factor = 0.00001666700; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "l/s"; Row.Factor = 0.001; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ml/d"; Row.Factor = 1.157407407E-11; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ml/h"; Row.Factor = 2.777777778E-10; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ml/min"; Row.Factor = 0.0000000170000000000000; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "ml/s"; Row.Factor = 0.0000010000000000000; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "oz/h"; Row.Factor = 0.000000008; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "oz/min"; Row.Factor = 0.00000049300000; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "oz/s"; Row.Factor = 0.000029574; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "oz(UK)/h"; Row.Factor = 0.000000008; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "oz(UK)/min"; Row.Factor = 0.00000047400000; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "oz(UK)/s"; Row.Factor = 0.000028413; Row.Group = 39; Row.Constant = 0; Row.IsInverse = false;


            //-------------------------MassFlow-------------------------
            Row.Abbr = "kg/s"; Row.Factor = 1; Row.Group = 40; Row.Constant = 0; Row.IsInverse = false; MassFlow.Add(Row.Abbr, Row);
            // g/s = 0.001 kg/s.
            Row.Abbr = "g/s"; Row.Factor = 0.001; Row.Group = 40; Row.Constant = 0; Row.IsInverse = false; MassFlow.Add(Row.Abbr, Row);
            // g/min = 0.001 / 60 ≈ 1.6667e-05. The g/h and g/d rows divide by 3600 and 86400
            // instead.
            Row.Abbr = "g/min"; Row.Factor = 1.666666667E-05; Row.Group = 40; Row.Constant = 0; Row.IsInverse = false; MassFlow.Add(Row.Abbr, Row);
            Row.Abbr = "g/h"; Row.Factor = 2.777777778E-07; Row.Group = 40; Row.Constant = 0; Row.IsInverse = false; MassFlow.Add(Row.Abbr, Row);
            Row.Abbr = "g/d"; Row.Factor = 1.157407407E-08; Row.Group = 40; Row.Constant = 0; Row.IsInverse = false; MassFlow.Add(Row.Abbr, Row);
            // Milligram rates start from 1e-6 kg: mg/min = 1e-6 / 60 ≈ 1.6667e-08.
            Row.Abbr = "mg/min"; Row.Factor = 1.666666667E-08; Row.Group = 40; Row.Constant = 0; Row.IsInverse = false; MassFlow.Add(Row.Abbr, Row);
            Row.Abbr = "mg/h"; Row.Factor = 2.777777778E-10; Row.Group = 40; Row.Constant = 0; Row.IsInverse = false; MassFlow.Add(Row.Abbr, Row);
            Row.Abbr = "mg/d"; Row.Factor = 1.157407407E-11; Row.Group = 40; Row.Constant = 0; Row.IsInverse = false; MassFlow.Add(Row.Abbr, Row);
            // kg/min, kg/h and kg/d are 1/60, 1/3600 and 1/86400. For example, 3600 kg/h ×
            // 0.0002777777778 ≈ 1 kg/s.
            Row.Abbr = "kg/min"; Row.Factor = 0.01666666667; Row.Group = 40; Row.Constant = 0; Row.IsInverse = false; MassFlow.Add(Row.Abbr, Row);
            Row.Abbr = "kg/h"; Row.Factor = 0.0002777777778; Row.Group = 40; Row.Constant = 0; Row.IsInverse = false; MassFlow.Add(Row.Abbr, Row);
            Row.Abbr = "kg/d"; Row.Factor = 1.157407407E-05; Row.Group = 40; Row.Constant = 0; Row.IsInverse = false; MassFlow.Add(Row.Abbr, Row);
            // The year here is 365 × 86400 = 31 536 000 s, so kg/year = 1 / 31 536 000 ≈
            // 3.171e-08.
            Row.Abbr = "kg/year"; Row.Factor = 3.170979198E-08; Row.Group = 40; Row.Constant = 0; Row.IsInverse = false; MassFlow.Add(Row.Abbr, Row);
            // Each prefixed gram rate is its prefix times 0.001 kg. Eg/s = 1e18 g = 1e15 kg, and
            // Mg/s = 1e6 g = 1000 kg.
            Row.Abbr = "Eg/s"; Row.Factor = 1E+15; Row.Group = 40; Row.Constant = 0; Row.IsInverse = false; MassFlow.Add(Row.Abbr, Row);
            Row.Abbr = "Pg/s"; Row.Factor = 1E+12; Row.Group = 40; Row.Constant = 0; Row.IsInverse = false; MassFlow.Add(Row.Abbr, Row);
            Row.Abbr = "Tg/s"; Row.Factor = 1000000000; Row.Group = 40; Row.Constant = 0; Row.IsInverse = false; MassFlow.Add(Row.Abbr, Row);
            Row.Abbr = "Gg/s"; Row.Factor = 1000000; Row.Group = 40; Row.Constant = 0; Row.IsInverse = false; MassFlow.Add(Row.Abbr, Row);
            Row.Abbr = "Mg/s"; Row.Factor = 1000; Row.Group = 40; Row.Constant = 0; Row.IsInverse = false; MassFlow.Add(Row.Abbr, Row);
            // hg/s, dag/s, dg/s, cg/s and mg/s are 100, 10, 0.1, 0.01 and 0.001 g, which give 0.1,
            // 0.01, 1e-4, 1e-5 and 1e-6 kg/s.
            Row.Abbr = "hg/s"; Row.Factor = 0.1; Row.Group = 40; Row.Constant = 0; Row.IsInverse = false; MassFlow.Add(Row.Abbr, Row);
            Row.Abbr = "dag/s"; Row.Factor = 0.01; Row.Group = 40; Row.Constant = 0; Row.IsInverse = false; MassFlow.Add(Row.Abbr, Row);
            Row.Abbr = "dg/s"; Row.Factor = 0.0001; Row.Group = 40; Row.Constant = 0; Row.IsInverse = false; MassFlow.Add(Row.Abbr, Row);
            Row.Abbr = "cg/s"; Row.Factor = 1E-05; Row.Group = 40; Row.Constant = 0; Row.IsInverse = false; MassFlow.Add(Row.Abbr, Row);
            Row.Abbr = "mg/s"; Row.Factor = 1E-06; Row.Group = 40; Row.Constant = 0; Row.IsInverse = false; MassFlow.Add(Row.Abbr, Row);
            Row.Abbr = "µm/s"; Row.Factor = 1E-09; Row.Group = 40; Row.Constant = 0; Row.IsInverse = false; MassFlow.Add(Row.Abbr, Row);
            // The ton rows use 1000 kg. ton/y uses the same 365-day year as kg/year: 1000 / 31 536
            // 000 ≈ 3.171e-05.
            Row.Abbr = "ton/s"; Row.Factor = 1000; Row.Group = 40; Row.Constant = 0; Row.IsInverse = false; MassFlow.Add(Row.Abbr, Row);
            Row.Abbr = "ton/min"; Row.Factor = 16.66666667; Row.Group = 40; Row.Constant = 0; Row.IsInverse = false; MassFlow.Add(Row.Abbr, Row);
            Row.Abbr = "ton/h"; Row.Factor = 0.2777777778; Row.Group = 40; Row.Constant = 0; Row.IsInverse = false; MassFlow.Add(Row.Abbr, Row);
            Row.Abbr = "ton/d"; Row.Factor = 0.01157407407; Row.Group = 40; Row.Constant = 0; Row.IsInverse = false; MassFlow.Add(Row.Abbr, Row);
            Row.Abbr = "ton/y"; Row.Factor = 3.170979198E-05; Row.Group = 40; Row.Constant = 0; Row.IsInverse = false; MassFlow.Add(Row.Abbr, Row);
            // lb/s is 0.45359237 kg/s. lb/min and lb/h divide that by 60 and 3600, giving ≈
            // 0.0075599 and ≈ 0.00012600.
            Row.Abbr = "lb/s"; Row.Factor = 0.45359237; Row.Group = 40; Row.Constant = 0; Row.IsInverse = false; MassFlow.Add(Row.Abbr, Row);
            Row.Abbr = "lb/min"; Row.Factor = 0.007559872833; Row.Group = 40; Row.Constant = 0; Row.IsInverse = false; MassFlow.Add(Row.Abbr, Row);
            Row.Abbr = "lb/h"; Row.Factor = 0.0001259978806; Row.Group = 40; Row.Constant = 0; Row.IsInverse = false; MassFlow.Add(Row.Abbr, Row);
            // lb/d and lb/y divide 0.45359237 by 86 400 and 31 536 000.
            Row.Abbr = "lb/d"; Row.Factor = 5.24991169E-06; Row.Group = 40; Row.Constant = 0; Row.IsInverse = false; MassFlow.Add(Row.Abbr, Row);
            Row.Abbr = "lb/y"; Row.Factor = 1.43833197E-08; Row.Group = 40; Row.Constant = 0; Row.IsInverse = false; MassFlow.Add(Row.Abbr, Row);
            // Registered under "MassFlow" to match category 40.
            AllUnits.Add("MassFlow", MassFlow);

            //-------------------------LiquidConsumption-------------------------
            Row.Abbr = "dam/l"; Row.Factor = 10; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "cm/l"; Row.Factor = 0.01; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "Em/l"; Row.Factor = 1000000000000000000; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "gal(US)/mi"; Row.Factor = 425.14370749800; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "gal(US)/100 mi"; Row.Factor = 42514.3707497630; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "gal(UK)/mi"; Row.Factor = 354.0061899560; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "gal(UK)/100 mi"; Row.Factor = 35400.618995591900; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "Gm/l"; Row.Factor = 1000000000; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "hm/l"; Row.Factor = 100; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "km/l"; Row.Factor = 1000; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "km/gal(US)"; Row.Factor = 264.1720524; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "l/m"; Row.Factor = 1; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "l/100 km"; Row.Factor = 100000; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "Mm/l"; Row.Factor = 1000000; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "m/l"; Row.Factor = 1; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "m/gal(US)"; Row.Factor = 0.26417205200000; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "m/gal(UK)"; Row.Factor = 0.21996879900000; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "m/m3"; Row.Factor = 0.001; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "m/cm3"; Row.Factor = 1000; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "m/yd3"; Row.Factor = 0.001307951; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "m/ft3"; Row.Factor = 0.035314667; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "m/in3"; Row.Factor = 61.02374409; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "m/qr(US)"; Row.Factor = 1.056688209; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "m/qr(UK)"; Row.Factor = 0.87987519500000; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "m/pt(US)"; Row.Factor = 2.113376419; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "m/pt(UK)"; Row.Factor = 1.759750389; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "m/cup(US)"; Row.Factor = 4.226752838; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "m/cup(UK)"; Row.Factor = 3.519500777; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "m/fl oz(US)"; Row.Factor = 33.8140227; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "m/fl oz(UK)"; Row.Factor = 35.19500777; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "mi(US)/l"; Row.Factor = 1609.344; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "mi/gal(US)"; Row.Factor = 425.1437075; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "mi/gal(UK)"; Row.Factor = 354.00619; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "n.mil/l"; Row.Factor = 1853.24496; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "n.mile/gal(US)"; Row.Factor = 489.5755247; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "Pm/l"; Row.Factor = 1000000000000000; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
            Row.Abbr = "Tm/l"; Row.Factor = 1000000000000; Row.Group = 41; Row.Constant = 0; Row.IsInverse = false;
        }


        /// <summary>
        /// Maps a category name to its table of rows keyed by abbreviation. getUnit and Codes walk
        /// this map, so a table absent from it cannot be found by getUnit, TEXT, GETCODE or
        /// CONVERT. Each key must equal its category's name in UnitCategories.
        /// </summary>
        public Dictionary<string, Dictionary<string, UnitInfo>> AllUnits = new Dictionary<string, Dictionary<string, UnitInfo>>();


        /// <summary>
        /// Maps an alias to an abbreviation. The target is looked up again in AllUnits, so an alias
        /// resolves only when its target is a key of a table there. The map is private, but the
        /// static helpers of this class reach it through Catalogue.
        /// </summary>
        private Dictionary<string, string> Unitnames = new Dictionary<string, string>();

        /// <summary>
        /// Maps a category id to its name. Codes indexes this map with the caller's id: an absent
        /// id throws KeyNotFoundException there, while an id whose name has no table in AllUnits
        /// yields an empty list.
        /// </summary>
        public Dictionary<byte, string> UnitCategories = new Dictionary<byte, string>();
        /// <summary>
        /// Returns the row for an abbreviation, or for the abbreviation an alias names. The first
        /// loop checks the tables in enumeration order and returns on the first hit, so if two
        /// tables shared a key the earlier one would win. Only when that loop misses does the alias
        /// map come into play; the search then repeats with the resolved text. For example,
        /// "galileo" is not a key but resolves to "cm/s²", so the row with Factor 0.01 comes back.
        /// </summary>
        public UnitInfo getUnit(string unitname = "mm")
        {
            Boolean found = false;
            // A freshly constructed UnitInfo, returned unchanged when both searches miss.
            UnitInfo tmp = new UnitInfo();
            // Tables are visited in the order AllUnits enumerates them, and each is probed with an
            // exact, case-sensitive key lookup.
            foreach (var item in AllUnits)
            {
                var p = item.Key;
                if (item.Value.ContainsKey(unitname))
                {
                    found = true;
                    tmp = item.Value[unitname];
                    return tmp;
                }
            }

            // Reached only when the first loop found nothing, because every hit there returns at
            // once.
            if (!found && Unitnames.ContainsKey(unitname))
            {
                // The parameter is replaced by the alias target, and the loop below repeats the
                // same exact-key search with it.
                unitname = Unitnames[unitname];
                foreach (var item in AllUnits)
                {
                    var p = item.Key;
                    if (item.Value.ContainsKey(unitname))
                    {
                        found = true;
                        tmp = item.Value[unitname];
                        return tmp;
                    }
                }
            }

            // Both searches missed: the text is neither a key nor an alias whose target is a key.
            // Callers must cope with a row holding only UnitInfo's constructed values.
            return tmp;
        }

        /// <summary>
        /// Backing field for Catalogue. It stays null until Catalogue is first read.
        /// </summary>
        private static UNIT catalogue;
        /// <summary>
        /// The one catalogue the static helpers read, loaded on first use.
        /// </summary>
        internal static UNIT Catalogue
        {
            get
            {
                // The first read constructs the instance and loads it; every later read returns
                // the same instance without loading again. A second LoadUnits on the same instance
                // would throw on its first Add.
                if (catalogue == null)
                {
                    catalogue = new UNIT();
                    catalogue.LoadUnits();
                }
                return catalogue;
            }
        }

        /// <summary>
        /// Abbreviations of a category in catalogue order; category 0 stands for all registered
        /// categories. A unit code is a position in this list plus one, so 0 stays "unknown".
        /// </summary>
        private static List<string> Codes(byte category)
        {
            // Collects table keys in the order AllUnits yields its tables and each table yields
            // its keys. A code is a position in this list plus one, so adding or reordering rows
            // renumbers the codes after them.
            List<string> abbrs = new List<string>();
            // With category 0, the list joins every table, so positions differ from those of a
            // single category. A code made with one category id must therefore be read back with
            // the same id.
            foreach (var item in Catalogue.AllUnits)
                if (category == 0 || Catalogue.UnitCategories[category] == item.Key)
                    abbrs.AddRange(item.Value.Keys);
            // Empty when no table name matches the category's name, as for a category registered
            // without a table. TEXT then throws for any nonzero code, and GETCODE returns 0.
            return abbrs;
        }

        internal static string TEXT(byte category, byte code)
        {
            // Code 0 means no unit and yields the literal "UNKOWN". CONVERT tests for the same
            // spelling, so a VALUE labelled from code 0 is only relabelled, never rescaled.
            if (code == 0)
                return "UNKOWN";
            // Code n reads list position n - 1. A code greater than the list count makes the List
            // indexer throw ArgumentOutOfRangeException.
            return Codes(category)[code - 1];
        }

        /// <summary>
        /// Returns 0 for a text that is neither an abbreviation nor an alias of one.
        /// </summary>
        internal static byte GETCODE(byte category, string text)
        {
            // Builds the same list TEXT reads, so TEXT(c, GETCODE(c, t)) gives back t whenever t
            // is an abbreviation in category c.
            List<string> abbrs = Codes(category);
            // An alias is replaced by its target only when the text is not already in the list. A
            // target in another category still misses: GETCODE(3, "gal") resolves to "cm/s²",
            // which is absent from the area list, so the result is 0.
            if (!abbrs.Contains(text) && Catalogue.Unitnames.ContainsKey(text))
                text = Catalogue.Unitnames[text];
            // IndexOf returns -1 on a miss, so adding one turns a miss into 0 and the first
            // position into 1. With repeated entries, the first position wins. In the default
            // unchecked context the byte cast wraps past 255; the tables in AllUnits hold 128 keys
            // in all, so the category 0 list stays within a byte.
            return (byte)(abbrs.IndexOf(text) + 1);
        }

        /// <summary>
        /// Converts v into unit through the base unit of their group and relabels it. A value with
        /// no unit is only relabelled; a missing value stays missing.
        /// </summary>
        internal static void CONVERT(VALUE v, string unit)
        {
            // A VALUE labelled with the "UNKOWN" marker has no row to start from, so its number is
            // kept as is and only the label below changes.
            if (v.Unit != "UNKOWN")
            {
                // Both ends are resolved through getUnit, so either side may be an abbreviation or
                // an alias.
                UnitInfo from = Catalogue.getUnit(v.Unit);
                UnitInfo to = Catalogue.getUnit(unit);
                // Rows share a base unit only within one group. On a mismatch, both unit texts and
                // the name CONVERT are passed to ERROR.ThrowError.
                if (from.Group != to.Group)
                    ERROR.ThrowError(v.Unit + " to " + unit, " are not of one group", "CONVERT");
                // Converts into the base unit as value × Factor + Constant, then out again by
                // subtracting the target's Constant and dividing by its Factor. Every row that
                // reaches AllUnits has Constant 0, so this reduces to a ratio: 250 cm/s² becomes
                // 250 × 0.01 / 1 = 2.5 m/s², and 3 kB becomes 3 × 8192 / 1 = 24 576 b.
                v.XXXX = (v.XXXX * from.Factor + from.Constant - to.Constant) / to.Factor;
            }
            // The label takes unit exactly as passed, so converting to the alias "gal" stores
            // "gal", not "cm/s²". This also runs when the starting unit was the unknown marker.
            v.Unit = unit;
        }
    }
}
