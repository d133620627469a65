using System.Linq;

namespace NORRARIO
{
  /// <summary>
  /// SERIS saves data in nullable double appropriate for Excel so that each cell can have zero data.
  /// </summary>
  /// <remarks>SERIS is a universal data type that is not dependent on the size of the data, it can be used to save as hundreds of thousands of rows.<para/>
  /// The data can be modified by using <c>xx.AddData(value)</c> or <c>xx.FromValue(valueArray)</c> or <c>xx.FromText(string)</c>.<para/>
  /// Most of the importnant operators are defined in the class so that it can be used directly on variables.
  /// A few implicit convectors (type converter) are also defined in the class so that it can directly used on similar variables on different languages.</remarks> 
  public struct SERIS 
  {    
    /// <summary>
    /// Brif: Data access/updater object.
    /// details: This is an access object. However, you can update it by usign <c>ser.Data = new_data</c>.
    /// note: This object can only be used for the <c>DataTypes: NULL, SERIES, NUMBERS, BOLEAN, LOGICAL</c> for other types of data, you need to use either <c>assignVariable.OBJECTs = xx</c> to set the value or <c>retreivVariable = assignVariable.OBJECTs.obj;</c> to get the data in assignVariable.
    /// </summary>
    public System.Nullable<double>[] Data { get { return _Data; } set { _Data = value; NoOfData = value == null ? 0 : value.Length; } }
    private System.Nullable<double>[] _Data;
    /// <summary>
    /// Brif: Container to save the number of data.
    /// </summary>
    private int NoOfData;
    /// <summary>
    /// Brif: Container to save the unit of the data variable of the object.
    /// </summary>
    private string _Unit;
    /// <summary>
    /// Brif: Container to save the Description of the data variable of the object.
    /// </summary>
    private string _Description;
    /// <summary>
    /// Brif: Container to save the Data type of the data of the object.
    /// Datatype Could be 'TEXT','ERROR','NULL','SERIES','NUMBER','LOGICAL','OBJECT','DATETIME','TIME'.
    /// Reading of the type is done smartly within the calss, you do not need to enter the type manually as there is enough information witin the object to determine the type of data.
    /// However, the type of the variable can be manully changed. This is allowed beacuase different programings laquages have different method to reserve memory and they do not behave the same. 
    /// In such situatin uses can check the type of variable such as `xx.DataType == "TEXT"`.
    /// </summary>   
    private string _DataType;
    /// <summary>
    /// Brif: Container to determine if the data contained in the object is visible or invisible for new calculations.
    /// </summary>   
    public bool Visible;
    /// <summary>
    /// Brif: Container to save changeability to the data contained in the object.
    /// </summary>   
    public bool ReadOnly;
    /// <summary>
    /// Brif: Container to save changeability to the data contained in the object and locks all its properties protecting them for useless changes.
    /// </summary>  
    public bool Frozen;
    /// <summary>
    /// Brif: Container to save sortability to the data contained in the object in the backend. This is only important on the GUI database edting environment.
    /// </summary>    
    public bool Sortable;
    /// <summary>
    /// Brif: Container to save a null identifier to the data contained in the object.
    /// </summary>    
    public bool IsNull;
    /// <summary>
    /// Brif: Container to save a persistance data to the data contained in the object to identify itself uniqly.
    /// </summary>    
    private int _ID;
    /// <summary>
    /// Brif: Container to save appropriate length of field if the object is of type text.
    /// </summary>    
    private int _MaxLength;
    /// <summary>
    /// Brif: Container to save minimum length of field if the object is of type text.
    /// </summary>  
    private int _MinLength;
    /// <summary>
    /// Brif: Emcompasing object to save data for type which can not be defined within the object.
    /// </summary> 
    public OBJECT OBJECTs;
    /// <summary>
    /// Brif: Main constructor to create a new single value SERIS object.
    /// input:
    /// params System.Nullable<double>[]  value: Type an array of nullable double (e.g. <c>double?[] data = {1,2,Null,5},SERIS ser = new SERIS(data)</c>).
    /// OBJECT OBJECTS: Needed internally; in all cases leave it untouched.
    /// string Datatype: Needed internally; in all cases leave it untouched.
    /// string unit: Input the unit of the data; Usefull to track the changes made to the data when its meaning across the time. e.g  <c>double?[] data = {1,5}, SERIS ser = new SER(data,"second")</c>.
    /// string description = "": Input the description of the data; Usefull to take notes on the data e.g  <c>double?[] data = {1,5}, SERIS ser = new SER(data,, "inputs")</c>.
    /// bool isNull = true: This is optional; leave it untouched.
    /// bool visible = true: Internally used to determine if the data is representative; should always be true.
    /// bool readOnly = false: Internal used to secure write access to the object; Should always be false.
    /// bool frozen = false: Internal used to secure properties of the object; Should always be false.
    /// int minLength = 5: Internal used to define minimum length of string; Should always be 5.
    /// int maxLength = 100: Internal used to define maximum length of string; Should always be 100.
    /// bool sortable = true: Internal used to secure rank and order location of the object in a datababe; Should always be true.
    /// int id = int.MinValue: Internal used to identify uniqely the object in a datatabase; Should always be int.MinValue().
    /// </summary>
    private SERIS(System.Nullable<double>[] value, OBJECT OBJECTS = null, string Datatype = "", string unit = "unkown", string description = "", bool isNull = true, bool visible = true, bool readOnly = false, bool frozen = false, int minLength = 5, int maxLength = 100, bool sortable = true, int id = int.MinValue)
    {
      // NoOfData caches the array length, and every operator loops over NoOfData rather than
      // Data.Length, so anything that replaces Data must also update this count; the Data setter does.
      if (value != null) { NoOfData = value.Length; } else { NoOfData = 0; }
      this.OBJECTs = OBJECTS;
      this._Data = value;
      this._Description = description;
      this._Unit = unit;
      this._DataType = Datatype;
      this.Visible = visible;
      this.IsNull = isNull;
      this.ReadOnly = readOnly;
      this.Frozen = frozen;
      this.Sortable = sortable;
      this._ID = id;
      this._MinLength = minLength;
      this._MaxLength = maxLength;
      // The isNull argument has no lasting effect: IsNull is always recomputed here and is true
      // only when there is no array or the array has zero length.
      if (NoOfData == 0 || value == null) { IsNull = true; } else { IsNull = false; }
    }
    #region "Interface Assigmnet of Basic Types"
/// <summary>
/// Brif: This defines how a single variable of SERIS will react to a logical if command; e.g <c> SERIS ser = new SERIS(nulualbe double {1}, if (ser){<Do Sthg>};</c>.
/// </summary>
/// <details>Technical: Conventionally, if the first input is 1 it will retrun true and execute the statement within the curly brackets, othewise it will be false.</details>
/// <param name="value"> this is the single value SERIS object: e.g. <c> SERIS ser = new SERIS(nulualbe double {1}, bool? x = ser),</c>.</param>
/// <returns>Returns either true or false; return false means execuation of the statment will be terminated.</returns> 
    public static implicit operator bool(SERIS value)
    {
      // Only a first element of exactly 1 counts as true; 2, 0.5, a missing value or a series
      // without numbers (text, date, object) all give false.
      if (value.Data != null && value.Data.Length > 0 && (value.Data[0] == 1) && (value.Data[0].HasValue == true)) { return true; }
      else  { return false; }
    }
/// <summary>
/// Brif: This defines how converstion from a boolean type to a SERIS will be handled e.g. <c> SERIS ser = _Globale_Bool &xx& yy; </c>.
/// </summary>
/// <details>Technical: SERIS only deals with the variabels of nullable double, when one convertes a bool to a SERIS it will be set to either 1, or 0 values.</details>
/// <param name="value"> this is the boolean variable: e.g. <c> SERIS ser = _Globale_Bool &xx& yy; </c> where xx and yy are boolean type.</param>
/// <returns>Returns a single value SERIS.</returns>
    public static implicit operator SERIS(bool value)
    {      
      double?[]  dblsed= new double?[1];
      if (value == true)  dblsed[0]= 1; 
      else  dblsed[0]= 0;      
      // Tagging the value as LOGICAL makes ToString print TRUE or FALSE instead of the number.
      SERIS sr = new SERIS(dblsed, null, "LOGICAL");
      return sr;
    }
/// <summary>
/// Brif: This defines how a SERIS will be converted to a DateTime e.g <c>DateTime xx = ser;</c>.
/// </summary>
/// <details>Technical: SERIS can deal with different variable types but not with built-in class; hence, the DateTime is read from OBJECTs.obj.</details>
/// <param name="value"> Brif: This is the variable that we want to convert e.g <c>DateTime xx = ser;</c> -> here ser is of type SERIS. </param>
/// <returns>the converted variable <c>DateTime xx = ser;</c> </returns>
    public static implicit operator System.DateTime(SERIS value)
    {
      return (System.DateTime)value.OBJECTs.obj;
    }
/// <summary>
/// Brif: This defines how a DateTime variable will be converted to SERIS e.g <c>DateTime xx=DateTime.Today; SERIS ser=xx;</c>.
/// </summary>
/// <details>Technical: SERIS can deal with different variable types but not with built-in class; hence, when converting from an object it will be set to OBJECTs.obj.</details>
/// <param name="value"> Brif: This is the variable that we want to convert e.g <c>DateTime xx=DateTime.Today; SERIS ser=xx;</c> -> here xx is of type datetime. </param>
/// <returns>the converted variable <c> DateTime xx=DateTime.Today; SERIS ser=xx;</c> </returns>
    public static implicit operator SERIS(System.DateTime value)
    {
      NORRARIO.OBJECT obj = new global:: NORRARIO.OBJECT();
      obj.obj = value;
      // Dates live only in OBJECTs, so Data is null, NoOfData is 0 and IsNull is true. Arithmetic
      // operators see this value as a series of length zero.
      SERIS sr = new SERIS(null,obj, "DATETIME");
      return sr;
    }
/// <summary>
/// Brif: This defines how a SERIS will be converted to a built-in object e.g <c> OBJECT yy = ser;</c>.
/// </summary>
/// <details>Technical: SERIS can deal with different variable types but not with built-in class; hence, the object is read from OBJECTs.</details>
/// <param name="value"> Brif: This is the variable that we want to convert e.g <c> OBJECT yy = ser;</c> -> here ser is of type SERIS. </param>
/// <returns>the converted variable <c> OBJECT yy = ser;</c></returns>
    public static implicit operator NORRARIO.OBJECT(SERIS value)
    {
      return value.OBJECTs;
    }
/// <summary>
/// Brif: This defines how a built-in object variable will be converted to SERIS e.g <c>SERIS ser = yy;</c>.
/// </summary>
/// <details>Technical: SERIS can deal with different variable types but not with built-in class; hence, when converting from an object it will be set to OBJECTs.obj.</details>
/// <param name="value"> Brif: This is the variable that we want to convert e.g <c>SERIS ser = yy;</c> -> here yy is of type OBJECT. </param>
/// <returns>the converted variable <c>SERIS ser = yy;</c></returns>
    public static implicit operator SERIS(NORRARIO.OBJECT value)
    {
      NORRARIO.OBJECT obj = new global:: NORRARIO.OBJECT();
      // The new wrapper shares the inner value but is a separate OBJECT, so assigning a new obj on
      // one side leaves the other unchanged.
      obj.obj = value.obj;
      SERIS sr = new SERIS(null,obj,"OBJECT");
      return sr;
    }
/// <summary>
/// Brif: This defines how a SERIS will be converted to a TimeSpan e.g <c> TimeSpan tin = ser;</c>.
/// </summary>
/// <details>Technical: SERIS can deal with different variable types but not with built-in; hence, the TimeSpan is read from OBJECTs.obj.</details>
/// <param name="value"> Brif: This is the variable that we want to convert e.g <c> TimeSpan tin = ser;</c> -> here ser is of type SERIS. </param>
/// <returns>the converted variable <c> TimeSpan tin = ser;</c></returns>
    public static implicit operator System.TimeSpan(SERIS value)
    {
      return (System.TimeSpan)value.OBJECTs.obj;
    }
/// <summary>
/// Brif: This defines how a TimeSpan type variable will be converted to SERIS e.g <c> TimeSpan  tin =...; SERIS ser=tin;</c>.
/// </summary>
/// <details>Technical: SERIS can deal with different variable types but not with built-in; hence, when converting from an object it will be set to OBJECTs.obj.</details>
/// <param name="value"> Brif: This is the variable that we want to convert e.g <c> TimeSpan  tin =...; SERIS ser=tin;</c> -> here tin is of type TimeSpan. </param>
/// <returns>the converted variable <c> TimeSpan  tin =...; SERIS ser=tin;</c></returns>
    public static implicit operator SERIS(System.TimeSpan value)
    {
      NORRARIO.OBJECT obj = new global:: NORRARIO.OBJECT();
      obj.obj = value;
      SERIS sr = new SERIS(null,obj, "TIME");
      return sr;
    }
/// <summary>
/// Brif: This defines how data object is handled when converted from an array of nullable double into SERIS e.g <c> double?[] xx; SERIS ser=xx;</c>.
/// </summary>
/// <param name="value"> Brif: This is the variable that we want to convert e.g <c> double?[] xx; SERIS ser=xx;</c> -> here xx is of type array of double nullable data type. </param>
/// <returns>the converted variable <c> double?[] xx; SERIS ser=xx;</c></returns>
    public static implicit operator SERIS(System.Nullable<double>[] value)
    {
      // The type string stays empty here, so DataType reports SERIES for such a value.
      return new SERIS(value);
    }
/// <summary>
/// Brif: This defines how SERIS is converted to array of nullable double e.g <c> double?[] xx= ser;</c>.
/// </summary>
/// <param name="value"> Brif: This is the variable that we want to convert e.g <c> double?[] xx= ser;</c> -> here xx is of type array of double nullable data type. </param>
/// <returns>the converted variable <c> double?[] xx= ser;</c></returns>
    public static implicit operator System.Nullable<double>[] (SERIS value)
    {
      // This hands out the same array the SERIS holds, not a copy, so writing into the returned
      // array changes this SERIS too.
      return value.Data;
    }
/// <summary>
/// Brif: This defines how SERIS is converted to scalar nullable double e.g <c> double? xx = ser;</c>.
/// </summary>
/// <details>Technical: When conversion to a sclar value is requried all internal array nullable values are summed up and returned as a sclar.</details>
/// <param name="value"> Brif: This is the variable that we want to convert e.g <c> double? xx = ser;</c> -> here we expect numerical result and ser has to be converted to a scalar value </param>
/// <returns>the retruened variable <c> double? xx = ser;</c></returns>
    public static implicit operator System.Nullable<double>(SERIS value)
    {
      // Enumerable.Sum over nullable doubles skips missing values, so {1, null, 2} becomes 3, and
      // an all-missing or empty series becomes 0 rather than null.
      return value.Data.Sum();
    }
/// <summary>
/// Brif: This defines how double nullable is converted to SERIS e.g <c>double? xx = Null;SERIS ser = xx;</c>.
/// </summary>
/// <param name="value"> Brif: This is the variable that we want to convert e.g <c>double? xx = Null;SERIS ser = xx;</c> -> here xx becomes the single value of ser </param>
/// <returns>the retruened variable <c>double? xx = Null;SERIS ser = xx;</c></returns>
    public static implicit operator SERIS(System.Nullable<double> value)
    {           
      // Even a null input becomes a one-element array, so the result has NoOfData 1 and IsNull
      // false.
      System.Nullable<double>[] dblsed = new System.Nullable<double>[1]{value};            
      SERIS sr = new SERIS(dblsed, null, "NUMBER");
      return sr;
    }
/// <summary>
/// Brif: Ths defines how a double is cenverted to SERIS e.g <c>SERIS ser = 1;</c>.
/// </summary>
/// <param name="value"> Brif: This is the variable that we want to convert e.g <c> SERIS ser = 1;</c> -> convert 1 (int type) to ser of double type. </param>
/// <returns>the converted variable <c> SERIS ser = 1;</c> </returns> 
    public static implicit operator SERIS(double value)
    {
      System.Nullable<double>[] dblsed = new System.Nullable<double>[1]{value};            
      SERIS sr = new SERIS(dblsed, null, "NUMBER");
      return sr;
    }   
/// <summary>
/// Brif: This defines how SERIS is converted to its text representation e.g <c>string s = ser;</c>.
/// </summary>
/// <param name="value"> Brif: This is the variable that we want to convert e.g <c>string s = ser;</c></param>
/// <returns>the converted variable <c>string s = ser;</c></returns>
    public static implicit operator string(SERIS value)
    {
      return value.ToString();
    }
/// <summary>
/// Brif: This defines how string will be converterd into SERIS e.g <c>SERIS ser = "Hellp";SERIS ser2 = "1,30.9,From,Lbj,45.9"</c>.
///  Brif: This defines how string of nullable double will be converterd into SERIS e.g. <c> string text = "1,30.9"; SERIS ser=text;</c>. Note that the numerical seperator has to be ','.
/// </summary>
/// <details>Technical: Strings are directly loaded into string container of the object becasue they drain a lot of memory.</details>
/// <param name="value"> Brif: This is the variable that we want to convert e.g., <c> SERIS ser = "Hellp";SERIS ser2 = "1,30.9,From,Lbj,45.9"</c></param>
/// <returns>the converted variable <c> SERIS ser = "1,32.5";SERIS ser2 = "Hellp"</c> </returns> 
    public static implicit operator SERIS(string text)
    {
      // The word null in any letter case, ignoring surrounding blanks, gives a NULL-typed value
      // with no data.
      if (text == null || text.Trim().ToLower() == "null") return new SERIS(null, null, "NULL");
      bool isNumeric = true;
      string[] cms = text.Split(',');
      System.Nullable<double>[] rs = new System.Nullable<double>[cms.Length];          
      double sd ;
      string i;
      for (int t = 0; t < cms.Length; t++)
      {
        i = cms[t];
        // Parsing uses the current culture. A single unparsable part, including an empty one as in
        // "1,,2", turns the whole input into TEXT.
        if (double.TryParse(i,out sd)) { rs[t]= sd; }
        else { rs[t]= null ; isNumeric = false; }
      }
      // Only an input whose every part parses becomes a series; "1,30.9" gives {1, 30.9}.
      if (isNumeric)
        return new SERIS(rs, null, "SERIES");
      OBJECT ob = new global:: NORRARIO.OBJECT();
      ob.obj = text;      
      SERIS msger = new SERIS(null,ob,"TEXT");
      return msger;
    }
/// <summary>
/// Brif: Returns the hash code of the object.
/// </summary>
    public override int GetHashCode()
    {
      // This uses the default struct hash, which Equals below does not necessarily agree with.
      return base.GetHashCode();
    } 
/// <summary>
/// Brif: Defines how data equality can be tested between SERIS and scalar or SERIS object; e.g. ser.Equal(x) if x is a scalar or ser.Equals(xs) if xs is a SERIS obejct.
/// </summary>
    public override bool Equals(object obj)
    {
      if (obj == null)  return false;
      if (obj is SERIS)
      {
        SERIS other = (SERIS)obj;
        // Array Equals compares references, so two series with equal values in separate arrays are
        // not equal here.
        if (!object.Equals(Data, other.Data) || !object.Equals(OBJECTs?.obj, other.OBJECTs?.obj))                  
          return false;
      }
      else { return false; }
      return true;
    }    
#endregion 
    #region "Interface Assigmnet of Basic Types"
/// <summary>
/// Brif: A placeholder operator which does nothing; however, this has been implemented to support the syntax like <c> ser =+ ser2 </c>.
/// </summary>
/// <param name="single"> Brif: This is the varible to which we apply the function, e.g., <c> SERIS ser=+ ser2 </c> -> here ser= (+ser2)</param>
/// <returns> Retruns modified ser <c> ser = ser2 </c> </returns> 
	public static SERIS operator +(SERIS single)
	{
		return single;
	}
/// <summary>
/// Brif: An Operator which changes the sign of the single values of ser; it can be used as <c> SERIS ser = new SERIS( -ser); </c>.
/// </summary>
/// <param name="single"> Brif: This is the SERIS object to which the operator (-) will be applied, e.g., <c> SERIS first,  SERIS result = -first; </c> -> here result will have the value of (-first). </param>
/// <returns>returns - ser if possible, <c> SERIS first,  SERIS result = -first; </c> .</returns> 
	public static SERIS operator -(SERIS single)
	{
    System.Nullable<double>[] data = new System.Nullable<double>[single.NoOfData];
		System.Nullable<double> num = null; 
		for (int i = 0; i < single.NoOfData; i++)
		{
      num = single.Data[i];
      if (num.HasValue == true) 
        data[i] = (-1 * num);
      else
        data[i] = null;
		}            
    // Results built from a bare array carry no unit, description, type or flags from the operands;
    // only the values are kept.
    return new SERIS(data);
	} 
	public static SERIS operator +(SERIS first, double secondVal)
	{
    System.Nullable<double>[] data = new System.Nullable<double>[first.NoOfData];
		System.Nullable<double> data1 = null;      
		for (int i = 0; i < first.NoOfData; i++)
		{
			data1 = first.Data[i];
      if (data1.HasValue == true) 
        data[i] = (data1 + secondVal);
      else
        data[i] = null;
		}
    SERIS result = new SERIS(data);
		return result;
	}
	public static SERIS operator +(double firstVal, SERIS second)
	{
      System.Nullable<double>[] data = new System.Nullable<double>[second.NoOfData];
      System.Nullable<double> data1 = null;	
      for (int i = 0; i < second.NoOfData; i++)
		  {
			  data1 = second.Data[i];
        if (data1.HasValue == true) 
          data[i] = (firstVal + data1);
        else
          data[i] = null;
		  }
		SERIS result = new SERIS(data);      
		return result;
	}
    public static SERIS operator +(SERIS first, string second)
	{
		NORRARIO.OBJECT obj = new global:: NORRARIO.OBJECT();
		obj.obj = first.ToString() + second;
		SERIS sr = new SERIS(null,obj, "TEXT");
		return sr;
	}
	public static SERIS operator +(string first,SERIS second)
	{
		NORRARIO.OBJECT obj = new global:: NORRARIO.OBJECT();
		obj.obj = first + second.ToString();
		SERIS sr = new SERIS(null,obj, "TEXT");
		return sr;
	}
    public static SERIS operator +(SERIS first, SERIS second)
	{
      System.Nullable<double>[] data = new System.Nullable<double>[first.NoOfData];
      System.Nullable<double> x = null;
      System.Nullable<double> y = null;     
        string firstDatatype = first.DataType;
        string secondDatatype = second.DataType;   
        // The order of the checks matters: NULL with NULL first, then a TEXT operand on either
        // side, then object-only operands. Element-wise addition is reached only when none of
        // these apply.
        if (firstDatatype == "NULL" && secondDatatype == "NULL") 
        { return new SERIS(null, null, "NULL"); }                 
        if (firstDatatype == "TEXT") 
        {
          OBJECT obj = new OBJECT();
          object sObj = new object();
          sObj = first.ToString() + second.ToString();
          obj.obj = sObj;
          SERIS sr = new SERIS(null,obj, "TEXT");
          return sr;
        }
        if (secondDatatype == "TEXT") 
        {
          OBJECT obj = new OBJECT();
          object sObj = new object();
          sObj = first.ToString() + second.OBJECTs.obj;
          obj.obj = sObj;
          SERIS sr = new SERIS(null,obj, "TEXT");
          return sr;
        }
        // A non-text value on the left with a series on the right is joined as text. The result is
        // TEXT, not a sum.
        if (first.Data == null && second.Data != null && first.OBJECTs.obj !=null) 
        {
          OBJECT ob = new OBJECT();
          object o = new object();
          o = first.OBJECTs.obj + second.ToString();
          ob.obj = o;
          SERIS sr = new SERIS(null,ob, "TEXT");
          return sr;
        }        
        if (second.Data == null && first.Data != null && second.OBJECTs.obj !=null) 
        {
          OBJECT ob = new OBJECT();
          object o = new object();
          o = first.ToString() + second.OBJECTs.obj;
          ob.obj = o;
          SERIS sr = new SERIS(null,ob, "TEXT");
          return sr;
        }
        // When both sides hold only objects, such as two dates, each is turned into text and the
        // two are concatenated. They are not added.
        if (first.Data == null && second.Data == null && first.OBJECTs.obj !=null && second.OBJECTs.obj !=null)
        {
          OBJECT ob = new OBJECT();
          object o = new object();
          object fi = first.OBJECTs.obj;
          o = fi.ToString() + second.OBJECTs.obj.ToString();
          ob.obj = o;
          SERIS sr = new SERIS(null,ob, "TEXT");
          return sr;
        }               
		   // Series sizes are compared by NoOfData, and any mismatch throws before a result array
		   // is filled. The text and object branches above return earlier, so joining text never
		   // needs equal lengths.
		   if (!CheckSize(first, second)) { throw new System.Exception("Failed due to diffrences in size of input data"); }
      if (!CheckSize(first, second)) { throw new System.Exception("Number of data in '" + first.ToString() + "' and '" + second.ToString() + " are diffrent"); }
		  for (int i = 0; i < first.NoOfData; i++)
		    {
			  x = first.Data[i];
        y = second.Data[i];
        // A missing value on either side makes that position missing, so {1, null} + {2, 3} gives
        // {3, null}.
        if (x.HasValue == true && y.HasValue == true) 
          data[i] = x + y;
        else
          data[i] = null;
		    }
      SERIS result = new SERIS(data);      
      return result;
	}
    public static SERIS operator -(SERIS first, double secondVal)
	{
      System.Nullable<double>[] data = new System.Nullable<double>[first.NoOfData];
      System.Nullable<double> data1 = null;
      for (int i = 0; i < first.NoOfData; i++)
      {
        data1 = first.Data[i];
        if (data1.HasValue == true) 
          data[i] = (data1 - secondVal);
        else
          data[i] = null;	
       }      
        SERIS result = new SERIS(data);      
		return result;
    }
	public static SERIS operator -(double firstVal, SERIS second)
	{
      System.Nullable<double>[] data = new System.Nullable<double>[second.NoOfData];
      System.Nullable<double> data1 = null;      
		for (int i = 0; i < second.NoOfData; i++)
		{
			data1 = second.Data[i];
      if (data1.HasValue == true) 
        data[i] = (firstVal - data1);
      else
        data[i] = null;
		}
    SERIS result = new SERIS(data);
		return result;
	}
	public static SERIS operator -(SERIS first, SERIS second)
	{
      System.Nullable<double>[] data = new System.Nullable<double>[first.NoOfData];
      System.Nullable<double> x = null;
      System.Nullable<double> y = null;     
		  if (!CheckSize(first, second)) { throw new System.Exception("Failed due to diffrences in size of input data"); }
      if (!CheckSize(first, second)) { throw new System.Exception("Number of data in '" + first.ToString() + "' and '" + second.ToString() + " are diffrent"); }
		  for (int i = 0; i < first.NoOfData; i++)
		    {
			  x = first.Data[i];
        y = second.Data[i];
        if (x.HasValue == true && y.HasValue == true) 
          data[i] = x - y;
        else
          data[i] = null;
		    }
      SERIS result = new SERIS(data);      
      return result;
	}
	public static SERIS operator *(SERIS first, double secondVal)
	{
      System.Nullable<double>[] data = new System.Nullable<double>[first.NoOfData];
      System.Nullable<double> data1 = null;      
		for (int i = 0; i < first.NoOfData; i++)
		{
			data1 = first.Data[i];
      if (data1.HasValue == true) 
        data[i] = (data1 * secondVal);
      else
        data[i] = null;
		}
    SERIS result = new SERIS(data);
		return result;
	}
	public static SERIS operator *(double firstVal, SERIS second)
	{
      System.Nullable<double>[] data = new System.Nullable<double>[second.NoOfData];
      System.Nullable<double> data1 = null;      
		for (int i = 0; i < second.NoOfData; i++)
		{
			data1 = second.Data[i];
      if (data1.HasValue == true) 
        data[i] = (firstVal * data1);
      else
        data[i] = null;
		}
    SERIS result = new SERIS(data);
		return result;
	}
	public static SERIS operator *(SERIS first, SERIS second)
	{
      System.Nullable<double>[] data = new System.Nullable<double>[first.NoOfData];
      System.Nullable<double> x = null;
      System.Nullable<double> y = null;     
		  if (!CheckSize(first, second)) { throw new System.Exception("Failed due to diffrences in size of input data"); }
      if (!CheckSize(first, second)) { throw new System.Exception("Number of data in '" + first.ToString() + "' and '" + second.ToString() + " are diffrent"); }
		  for (int i = 0; i < first.NoOfData; i++)
		    {
			  x = first.Data[i];
        y = second.Data[i];
        if (x.HasValue == true && y.HasValue == true) 
          data[i] = x * y;
        else
          data[i] = null;
		    }
        SERIS result = new SERIS(data);
      return result;
	}
	/// <summary>
	/// Dividing by zero follows double rules and gives Infinity or NaN. No #DIV/0! error is raised.
	/// </summary>
	public static SERIS operator /(SERIS first, double secondVal)
	{
      System.Nullable<double>[] data = new System.Nullable<double>[first.NoOfData];
      System.Nullable<double> data1 = null;      
		for (int i = 0; i < first.NoOfData; i++)
		{
			data1 = first.Data[i];
      if (data1.HasValue == true) 
        data[i] = (data1 / secondVal);
      else
        data[i] = null;
		}
    SERIS result = new SERIS(data);
		return result;
	}
	public static SERIS operator /(double firstVal, SERIS second)
	{
      System.Nullable<double>[] data = new System.Nullable<double>[second.NoOfData];
      System.Nullable<double> data1 = null;      
		for (int i = 0; i < second.NoOfData; i++)
		{
			data1 = second.Data[i];
      if (data1.HasValue == true) 
        data[i] = (firstVal / data1);
      else
        data[i] = null;
		}
    SERIS result = new SERIS(data);
		return result;
	}
	public static SERIS operator /(SERIS first, SERIS second)
	{
      System.Nullable<double>[] data = new System.Nullable<double>[first.NoOfData];
      System.Nullable<double> x = null;
      System.Nullable<double> y = null;     
		  if (!CheckSize(first, second)) { throw new System.Exception("Failed due to diffrences in size of input data"); }
      if (!CheckSize(first, second)) { throw new System.Exception("Number of data in '" + first.ToString() + "' and '" + second.ToString() + " are diffrent"); }
		  for (int i = 0; i < first.NoOfData; i++)
		    {
			  x = first.Data[i];
        y = second.Data[i];
        if (x.HasValue == true && y.HasValue == true) 
          data[i] = x / y;
        else
          data[i] = null;
		    }
        SERIS result = new SERIS(data);
      return result;
	}	
	/// <summary>
	/// In C# the ^ operator binds more loosely than + and *, so a + b ^ 2 is read as (a + b) ^ 2.
	/// Here it means Math.Pow, so 2 ^ 3 gives 8.
	/// </summary>
	public static SERIS operator ^(SERIS first, double secondVal)
	{
      System.Nullable<double>[] data = new System.Nullable<double>[first.NoOfData];
      System.Nullable<double> data1 = null;      
		for (int i = 0; i < first.NoOfData; i++)
		{
			data1 = first.Data[i];
      if (data1.HasValue == true) 
        data[i] = System.Math.Pow(data1.Value, secondVal);
      else
        data[i] = null;
		}
    SERIS result = new SERIS(data);
		return result;
	}
	public static SERIS operator ^(double firstVal, SERIS second)
	{
      System.Nullable<double>[] data = new System.Nullable<double>[second.NoOfData];
      System.Nullable<double> data1 = null;      
		for (int i = 0; i < second.NoOfData; i++)
		{
			data1 = second.Data[i];
      if (data1.HasValue == true) 
        data[i] = System.Math.Pow(firstVal, data1.Value);
      else
        data[i] = null;
		}
    SERIS result = new SERIS(data);
		return result;
	}
	public static SERIS operator ^(SERIS first, SERIS second)
	{
      System.Nullable<double>[] data = new System.Nullable<double>[first.NoOfData];
      System.Nullable<double> x = null;
      System.Nullable<double> y = null;     
		  if (!CheckSize(first, second)) { throw new System.Exception("Failed due to diffrences in size of input data"); }
		  for (int i = 0; i < first.NoOfData; i++)
		    {
			  x = first.Data[i];
        y = second.Data[i];
        if (x.HasValue == true && y.HasValue == true) 
          data[i] = System.Math.Pow(x.Value, y.Value);
        else
          data[i] = null;
		    }
        SERIS result = new SERIS(data);
      return result;
	}
    /// <summary>
    /// The double remainder takes the sign of the dividend, so -7 % 3 gives -1.
    /// </summary>
    public static SERIS operator %(SERIS first, SERIS second)
	{
          System.Nullable<double>[] data = new System.Nullable<double>[first.NoOfData];
          System.Nullable<double> x = null;
          System.Nullable<double> y = null;     
		  if (!CheckSize(first, second)) { throw new System.Exception("Failed due to diffrences in size of input data"); }
          if (!CheckSize(first, second)) { throw new System.Exception("Number of data in '" + first.ToString() + "' and '" + second.ToString() + " are diffrent"); }
          for (int i = 0; i < first.NoOfData; i++)
		  {
			x = first.Data[i];
            y = second.Data[i];
            if (x.HasValue == true && y.HasValue == true) 
              data[i] = x % y;
            else
              data[i] = null;
		  }
            SERIS result = new SERIS(data);
            return result;
	}
	public static SERIS operator %(double firstVal, SERIS seriesVal)
	{
      System.Nullable<double>[] data = new System.Nullable<double>[seriesVal.NoOfData];
      System.Nullable<double> num = null;
		
		for (int i = 0; i < seriesVal.NoOfData; i++)
		{
			num = seriesVal.Data[i];
      if (num.HasValue == true) 
        data[i] = (firstVal % num);
      else
        data[i] = null;
		}
    SERIS result = new SERIS(data);
		return result;
	}
    public static SERIS operator %(SERIS first, double secondVal)
	{
      System.Nullable<double>[] data = new System.Nullable<double>[first.NoOfData];
      System.Nullable<double> data1 = null;      
		for (int i = 0; i < first.NoOfData; i++)
		{
			data1 = first.Data[i];
      if (data1.HasValue == true) 
        data[i] = (data1 % secondVal);
      else
        data[i] = null;
		}
    SERIS result = new SERIS(data);
		return result;
	}
	public static SERIS operator &(SERIS first, SERIS second)
	{
      System.Nullable<double>[] data = new System.Nullable<double>[first.NoOfData];
      System.Nullable<double> x = null;
      System.Nullable<double> y = null;     
		  if (!CheckSize(first, second)) { throw new System.Exception("Failed due to diffrences in size of input data"); }
      if (!CheckSize(first, second)) { throw new System.Exception("Number of data in '" + first.ToString() + "' and '" + second.ToString() + " are diffrent"); }
		  for (int i = 0; i < first.NoOfData; i++)
		    {
			      x = first.Data[i];
            y = second.Data[i];
            // A value counts as true only when it is 1 or more, so 0.5 is false. A missing value
            // on either side gives missing, not false.
            if (x.HasValue == true && (x >= 1 && x.HasValue == true) && y.HasValue == true && (y >= 1 && y.HasValue == true)) 
              data[i] = 1;                
            else  if (x.HasValue == true && y.HasValue == true)
              data[i] = 0;
            else
              data[i] = null;
		    }
        SERIS result = new SERIS(data);      
        return result;
	}
	public static SERIS operator &(bool first, SERIS second)
	{
      System.Nullable<double>[] data = new System.Nullable<double>[second.NoOfData];
      System.Nullable<double> y = null;      
		for (int i = 0; i < second.NoOfData; i++)
		{
			y = second.Data[i];
      // Missing values stay missing even when the bool is false, so false & {null} gives {null}
      // rather than {0}.
      if (y.HasValue == true && (y >= 1 && y.HasValue == true))
      {
          if (first == true) 
            data[i] = 1;
          else            
           data[i] = 0;
      }
       else if (y.HasValue == true)
            data[i] = 0; 
        else
            data[i] = null;
      }    
        SERIS result = new SERIS(data);      
		return result;
	}
	public static SERIS operator |(bool first, SERIS second)
	{
      System.Nullable<double>[] data = new System.Nullable<double>[second.NoOfData];
      System.Nullable<double> y = null;     
		for (int i = 0; i < second.NoOfData; i++)
		{
			y = second.Data[i];
        // Missing values stay missing even when the bool is true, so true | {null} gives {null}
        // rather than {1}.
        if (y.HasValue == true && ((y >= 1) || first == true)) 
          data[i] = 1;
        else if (y.HasValue == true)
          data[i] = 0;
	    else
          data[i] = null;
	    }   
        SERIS result = new SERIS(data);      
		return result;
	}
    public static SERIS operator |(SERIS first, SERIS second)
	{
      System.Nullable<double>[] data = new System.Nullable<double>[first.NoOfData];
      System.Nullable<double> x = null;
      System.Nullable<double> y = null;     
		  if (!CheckSize(first, second)) { throw new System.Exception("Failed due to diffrences in size of input data"); }
      if (!CheckSize(first, second)) { throw new System.Exception("Number of data in '" + first.ToString() + "' and '" + second.ToString() + " are diffrent"); }
		  for (int i = 0; i < first.NoOfData; i++)
		    {
			  x = first.Data[i];
        y = second.Data[i];
        if (x.HasValue == true && y.HasValue == true && ((x >= 1 && x.HasValue == true) || (y>=1 && y.HasValue == true))) 
          data[i] = 1;                
        else if (x.HasValue == true && y.HasValue == true)
          data[i] = 0;
        else
          data[i] = null;
		    }
        SERIS result = new SERIS(data);      
        return result;
	}
    /// <summary>
    /// Comparing two SERIS values gives a series of 1, 0 or missing, not a bool. So if (a == b)
    /// goes through the implicit bool conversion, which looks only at the first element.
    /// </summary>
    public static SERIS operator ==(SERIS first, SERIS second)
	{
      System.Nullable<double>[] data = new System.Nullable<double>[first.NoOfData];
      System.Nullable<double> x = null;
      System.Nullable<double> y = null;     
		  if (!CheckSize(first, second)) { throw new System.Exception("Failed due to diffrences in size of input data"); }
      if (!CheckSize(first, second)) { throw new System.Exception("Number of data in '" + first.ToString() + "' and '" + second.ToString() + " are diffrent"); }
		  for (int i = 0; i < first.NoOfData; i++)
		    {
			  x = first.Data[i];
        y = second.Data[i];
        if (x.HasValue == true && y.HasValue == true && x == y) 
          data[i] = 1;                
        else if (x.HasValue == true && y.HasValue == true)
          data[i] = 0;
        else
          data[i] = null;
		    }
        SERIS result = new SERIS(data);      
      return result;
	}
	/// <summary>
	/// This returns true only when every non-missing element equals the number. An empty or
	/// all-missing series compares equal to any number.
	/// </summary>
	public static bool operator ==(SERIS first, double second)
	{
		System.Nullable<double> item = null;
		bool result = true;
		for (int i = 0; i < first.NoOfData; i++)
		{
			item = first.Data[i];
            if (item.HasValue == true && item.Value != second)
			{
				return false;
			}
		}
		return result;
	}
	public static bool operator ==(SERIS first, bool second)
	{
		System.Nullable<double> item = null;
		for (int i = 0; i < first.NoOfData; i++)
		{
			item = first.Data[i];
      // Against true, any element below 1 fails. Elements of 1 or more and missing elements pass,
      // so an all-missing series equals both true and false.
      if (second == true && (item.HasValue == true && item < 1))
			{
        return false;
			}		
      if (second == false && (item.HasValue == true && (item == 1 || item > 1)))
			{
        return false;
			}				
		}
    return true;
	}
	public static bool operator ==(bool checkbool, SERIS firstser)
	{
		System.Nullable<double> item = null;
		for (int i = 0; i < firstser.NoOfData; i++)
		{
			item = firstser.Data[i];
      if (checkbool == true && (item.HasValue == true && item < 1))
			{
				return false;
			}		
      if (checkbool == false && (item.HasValue == true && (item == 1 || item > 1)))
			{
				return false;
			}				
		}
		bool result = true;
		return result;
	}
	public static SERIS operator !=(SERIS first, SERIS second)
	{
      System.Nullable<double>[] data = new System.Nullable<double>[first.NoOfData];
      System.Nullable<double> x = null;
      System.Nullable<double> y = null;     
		  if (!CheckSize(first, second)) { throw new System.Exception("Failed due to diffrences in size of input data"); }
      if (!CheckSize(first, second)) { throw new System.Exception("Number of data in '" + first.ToString() + "' and '" + second.ToString() + " are diffrent"); }
		  for (int i = 0; i < first.NoOfData; i++)
		    {
			  x = first.Data[i];
        y = second.Data[i];
        if (x.HasValue == true && y.HasValue == true && x != y) 
          data[i] = 1;                
        else if (x.HasValue == true && y.HasValue == true)
          data[i] = 0;
        else
          data[i] = null;
		    }
        SERIS result = new SERIS(data);      
        return result;
	}
	/// <summary>
	/// This returns true when any non-missing element differs from the number. An all-missing
	/// series is therefore both == and not != the number.
	/// </summary>
	public static bool operator !=(SERIS first, double second)
	{
		System.Nullable<double> item = null;
		for (int i = 0; i < first.NoOfData; i++)
		{
			item = first.Data[i];
            if (item.HasValue == true && item.Value != second)
			{
				return true;
			}
		}
		return false;
	}
	public static bool operator !=(SERIS first, bool second)
	{
		System.Nullable<double> item = null;
		for (int i = 0; i < first.NoOfData; i++)
		{
			item = first.Data[i];
              // With true, this condition comes down to a present element below 1, so it is the
              // exact negation of the == true test.
              if (second == true && (item.HasValue == true && ((item != 1 || item.HasValue == false) && (item < 1 && item.HasValue == true))))
			  {
				  return true;
			  }
              if (second == false && (item.HasValue == true && (item.HasValue == true && (item == 1 || item > 1))))
			  {
				  return true;
			  }

		}
		return false;
	}
	public static bool operator !=(bool checkbool, SERIS firstser)
	{
		System.Nullable<double> item = null;
		for (int i = 0; i < firstser.NoOfData; i++)
		{
			item = firstser.Data[i];
              if (checkbool == true && (item.HasValue == true && ((item != 1 || item.HasValue == false) && (item < 1 && item.HasValue == true))))
			  {
				  return true;
			  }
              if (checkbool == false && (item.HasValue == true && (item == 1 || item > 1)))
			  {
				  return true;
			  }
		}
		return false;
	}
	public static SERIS operator >(SERIS first, double second)
	{
          System.Nullable<double>[] data = new System.Nullable<double>[first.NoOfData];
          System.Nullable<double> x = null;      
          for (int i = 0; i < first.NoOfData; i++)
		  {
			x = first.Data[i];
            // Comparisons use three-valued results: 1 when the test holds, 0 when it fails, and
            // missing when an operand is missing.
            if (x.HasValue == true && x > second) 
              data[i] = 1;
            else if (x.HasValue == true && x <= second)
              data[i] = 0;
            else
              data[i] = null;
		  } 
        SERIS result = new SERIS(data);      
      return result;
	}
	public static SERIS operator >(double firstVal, SERIS second)
	{
          System.Nullable<double>[] data = new System.Nullable<double>[second.NoOfData];
          System.Nullable<double> y = null;      
		for (int i = 0; i < second.NoOfData; i++)
		{
			y = second.Data[i];
            if (y.HasValue == true && (firstVal > y )) 
              data[i] = 1;
            else  if (y.HasValue == true && firstVal <= y)
              data[i] = 0;
            else
              data[i] = null;
		}        
        SERIS result = new SERIS(data);      
        return result;
	}
	public static SERIS operator >(SERIS first, SERIS second)
	{
      System.Nullable<double>[] data = new System.Nullable<double>[first.NoOfData];
      System.Nullable<double> x = null;
      System.Nullable<double> y = null;     
		  if (!CheckSize(first, second)) { throw new System.Exception("Failed due to diffrences in size of input data"); }
      if (!CheckSize(first, second)) { throw new System.Exception("Number of data in '" + first.ToString() + "' and '" + second.ToString() + " are diffrent"); }
		  for (int i = 0; i < first.NoOfData; i++)
		    {
			  x = first.Data[i];
        y = second.Data[i];
        if (x.HasValue == true && y.HasValue == true && x > y) 
          data[i] = 1;                
        else if (x.HasValue == true && y.HasValue == true && x <= y)
          data[i] = 0;
        else
          data[i] = null;
		    }
        SERIS result = new SERIS(data);      
        return result;
	}
	public static SERIS operator >=(SERIS first, double second)
	{
      System.Nullable<double>[] data = new System.Nullable<double>[first.NoOfData];
      System.Nullable<double> x = null;      
		for (int i = 0; i < first.NoOfData; i++)
		{
			x = first.Data[i];
            if (x.HasValue == true && x >= second) 
              data[i] = 1;
            else if (x.HasValue == true && x < second)
              data[i] = 0;
            else
              data[i] = null;
		} 
        SERIS result = new SERIS(data);      
      return result;
	}
	public static SERIS operator >=(double firstVal, SERIS second)
	{
          System.Nullable<double>[] data = new System.Nullable<double>[second.NoOfData];
          System.Nullable<double> y = null;      
		for (int i = 0; i < second.NoOfData; i++)
		{
			y = second.Data[i];
            if (y.HasValue == true && (firstVal >= y)) 
              data[i] = 1;
            else  if (y.HasValue == true && firstVal < y)
              data[i] = 0;
            else
              data[i] = null;
		}        
        SERIS result = new SERIS(data);      
        return result;
	}
	public static SERIS operator >=(SERIS first, SERIS second)
	{
      System.Nullable<double>[] data = new System.Nullable<double>[first.NoOfData];
      System.Nullable<double> x = null;
      System.Nullable<double> y = null;     
		  if (!CheckSize(first, second)) { throw new System.Exception("Failed due to diffrences in size of input data"); }
      if (!CheckSize(first, second)) { throw new System.Exception("Number of data in '" + first.ToString() + "' and '" + second.ToString() + " are diffrent"); }
		  for (int i = 0; i < first.NoOfData; i++)
		    {
			  x = first.Data[i];
        y = second.Data[i];
        if (x.HasValue == true && y.HasValue == true && x >= y) 
          data[i] = 1;                
        else if (x.HasValue == true && y.HasValue == true && x < y)
          data[i] = 0;
        else
          data[i] = null;
		    }
        SERIS result = new SERIS(data);      
        return result;
	}
	public static SERIS operator <(SERIS first, SERIS second)
	{
      System.Nullable<double>[] data = new System.Nullable<double>[first.NoOfData];
      System.Nullable<double> x = null;
      System.Nullable<double> y = null;     
		  if (!CheckSize(first, second)) { throw new System.Exception("Failed due to diffrences in size of input data"); }
      if (!CheckSize(first, second)) { throw new System.Exception("Number of data in '" + first.ToString() + "' and '" + second.ToString() + " are diffrent"); }
		  for (int i = 0; i < first.NoOfData; i++)
		    {
			  x = first.Data[i];
        y = second.Data[i];
        if (x.HasValue == true && y.HasValue == true && x < y) 
          data[i] = 1;                
        else if (x.HasValue == true && y.HasValue == true && x >= y)
          data[i] = 0;
        else
          data[i] = null;
		    }
        SERIS result = new SERIS(data);      
        return result;
	}
	public static SERIS operator <(double firstVal, SERIS second)
	{
          System.Nullable<double>[] data = new System.Nullable<double>[second.NoOfData];
          System.Nullable<double> y = null;      
		for (int i = 0; i < second.NoOfData; i++)
		{
			y = second.Data[i];
            if (y.HasValue == true && (firstVal < y )) 
              data[i] = 1;
            else if (y.HasValue == true && firstVal >= y)
              data[i] = 0;
            else
              data[i] = null;
		}        
        SERIS result = new SERIS(data);      
        return result;
	}
	public static SERIS operator <(SERIS first, double second)
	{
		System.Nullable<double>[] data = new System.Nullable<double>[first.NoOfData];
		System.Nullable<double> x = null;      
		for (int i = 0; i < first.NoOfData; i++)
		{
			x = first.Data[i];
            if (x.HasValue == true && x < second) 
              data[i] = 1;
            else if (x.HasValue == true && x >= second)
              data[i] = 0;
            else
              data[i] = null;
		} 
        SERIS result = new SERIS(data);      
      return result;
	}
	public static SERIS operator <=(SERIS first, double second)
	{
      System.Nullable<double>[] data = new System.Nullable<double>[first.NoOfData];
      System.Nullable<double> x = null;      
		for (int i = 0; i < first.NoOfData; i++)
		{
			x = first.Data[i];
            if (x.HasValue == true && x <= second) 
              data[i] = 1;
            else if (x.HasValue == true && x > second)
              data[i] = 0;
            else
              data[i] = null;
		}   
        SERIS result = new SERIS(data);      
      return result;
	}
	public static SERIS operator <=(SERIS first, SERIS second)
	{
      System.Nullable<double>[] data = new System.Nullable<double>[first.NoOfData];
      System.Nullable<double> x = null;
      System.Nullable<double> y = null;     
		  if (!CheckSize(first, second)) { throw new System.Exception("Failed due to diffrences in size of input data"); }
      if (!CheckSize(first, second)) { throw new System.Exception("Number of data in '" + first.ToString() + "' and '" + second.ToString() + " are diffrent"); }
		  for (int i = 0; i < first.NoOfData; i++)
		    {
			  x = first.Data[i];
        y = second.Data[i];
        if (x.HasValue == true && y.HasValue == true && x <= y) 
          data[i] = 1;                
        else if (x.HasValue == true && y.HasValue == true && x > y)
          data[i] = 0;
        else
          data[i] = null;
		    }
        SERIS result = new SERIS(data);      
        return result;
	}
	public static SERIS operator <=(double firstVal, SERIS second)
	{
          System.Nullable<double>[] data = new System.Nullable<double>[second.NoOfData];
          System.Nullable<double> y = null;      
		for (int i = 0; i < second.NoOfData; i++)
		{
			y = second.Data[i];
            if (y.HasValue == true && (firstVal <= y)) 
              data[i] = 1;
            else if (y.HasValue == true && firstVal > y)
              data[i] = 0;
            else
              data[i] = null;
		}        
        SERIS result = new SERIS(data);      
        return result;
	}
    #endregion
    #region "Marshalling Data"
/// <summary>
/// Brif: This method populates the object with data in its data container 'Data' only  (generic for all different formats: SingleArray, DoubleArray, Table) which are beased on array of noluab dobule. It can be used as xx.FromValue((double?)null, 1.2234,null,1,null,9.112,789,null) or use it in double?[] data1 = { 1, 2, null };SERIS sr = new SERIS().FromValue(data1);
/// </summary>
/// <param name="values"> Brif: An array of nullable object (e.g double?[] data1 = {1,null,3,4}) also can given as double?[] data1 = (double?)null, 1.2234,null,1,null,9.112,789,null..</param>
    public void FromValue(params System.Nullable<double>[] values)
    {
      // The given array is kept by reference, not copied. Its Length is read on the next line, so
      // a null argument throws there.
      Data = values;
      _DataType = "SERIES";
      NoOfData = Data.Length;
    }    
/// <summary>
/// Brif: This method populates the object with text object and splits with desired seperator and asign null for the undefined data. It and be used as sr.FromText("54,43,6,d,null,"f",34,0.123,0.005"); or string data1 ="1,2,null";SERIS sr = new SERIS().FromText(data1,9999.9,',');
/// </summary>
/// <param name="text"> Brif: A string object with any lenght (e.g 'string x= "ds: 54,43,6,d,null,"f",34,0.123,0.005");).</param>
/// <param name="nodata"> Brif: This is the No value or NaN value to be assigned instead of missing data- default value -9999.0 e.g sr.FromText("ds: 54,43,6,d,null,"f",34,0.123,0.005",9999.9);.</param>
/// <param name="seperator"> Brif: This is the seperator of the numerical data string object- default character is (' '); e.g string x= "ds: 54;43;6;d;null;"f";34;0.123;0.005"); SERIS sr = new SERIS().FromText(x,-9999.9,';');</param>
    public void FromText(string text, double nodata = -9999.0, char seperator = ' ')
    {       
        if (Data == null ) Data = new System.Nullable<double>[0];
        // Old values are zeroed before the resize. Otherwise elements kept by Resize would survive
        // into positions the new text does not fill.
        System.Array.Clear(Data, 0, Data.Length);
        // The default separator is a space, not a comma, so "1,2" gives one unparsable part and a
        // single missing value.
        string[] splittedBySep = text.Split(seperator);
        System.Array.Resize(ref _Data, splittedBySep.Length);
        for (int ig = 0; ig < splittedBySep.Length; ig++)
        {
            string splitData = splittedBySep[ig];
            double sd = 0;
            // The nodata value must match exactly. With the default of -9999.0, the text "-9999"
            // becomes missing but "-9999.1" does not.
            if (double.TryParse(splitData, out sd) == true && sd != nodata)
            { Data[ig] = sd; }
            else { Data[ig] = null; } 
        }
        NoOfData = Data.Length;
        _DataType = "SERIES";
    }
/// <summary>
/// Brif: This converts numerical object of series ('Data') into string; it can be applied to single, double and table sp cialized format of SERIS object (e.g. string s = sr.ToStr() or v = sr.ToStr(9999.99)).
/// </summary>
/// <param name="nodata"> Brif: This is assigned to subsitiute for the no value or NaN data (E.g. string v = sr.ToStr(9999.99)). Note that this is different form the backend nodata so the back end nodata will not be used.</param>
/// <param name="seperator"> This specifies the seperator for the unambiguos representation of the data. Deault seperator is ',' (e.g string k = sr.ToStr(9999.99,','))</param>	
    public string ToStr(string nodata = "?",char seperator = ',')
    {
      string ff = "";
      // A series with no array formats as an empty string, while an empty array also gives an
      // empty string.
      if (this.Data==null) return "";
      int DataCount = this.Data.Length;
      System.Nullable<double> item = null;      
      // The first element is written without a separator and each later one gets a leading
      // separator; {1, null, 3} gives "1,?,3".
      if (DataCount >= 1 && this.Data[0]!=null) ff = this.Data[0].ToString();
      else if (DataCount >= 1 && this.Data[0]==null) ff = nodata;
      if (DataCount > 1)
      {
        for (int i = 1; i < DataCount; i++)
        {
          item = this.Data[i];
          if (item !=null)
            ff += seperator + item.ToString();
          else
            ff += seperator + nodata;
        }
      }
      return ff;
    } 
    #endregion
    #region "MANIFEST Destributor API"
    public int ID  {get {return _ID;} set {_ID = value;  }}
/// <summary>
/// Brif: This determines the minmum length of character of the variable after adjaction of the width to the data inside to avoid big white space in GUI display.
/// </summary>
/// <remarks>This is to be used when designing data base editor.</remarks>
    public int MinLength {get {return _MinLength;} set {_MinLength = value;}}
/// <summary>
/// Brif: This determines the maximm length of character of the variable after adjaction of the width to the data inside to avoid big white space in GUI display.
/// <remarks>This is to be used when designing data base editor.</remarks>
/// </summary>
    public int MaxLength {get {return _MaxLength;} set {_MaxLength = value;}}
/// <summary>
/// Brif: Determines the current size of the variable; it can be used to read or change the dimension of the variable.
/// </summary>
///<details>Technical: Data will be redefiend with size change.</details>
    public int Size {get {return NoOfData;} set 
    {
        NoOfData=value; 
        // Shrinking drops trailing values and growing pads with missing values. A negative size
        // makes Array.Resize throw.
        System.Array.Resize(ref this._Data,value) ;
    }}
/// <summary>
/// Brif: Determines the current object data type; it can be used to read the datatype only.
/// </summary>
/// <details>Technical: If no data type is set, it is 'NULL' without data and 'SERIES' with data.</details>
    public string DataType {get {if(string.IsNullOrEmpty(_DataType) && Data == null) return "NULL";
      if(string.IsNullOrEmpty(_DataType) && Data != null ) return "SERIES";
      return _DataType;}}
/// <summary>
/// Brif:  Container for the unit of the variable saved in the object.
/// </summary>
/// <details>Technical: This is a regular variable with no function whatsoever.</details>
    public string Unit {get {if(_Unit == null) return "";return _Unit;} set {_Unit = value;}}
/// <summary>
/// Brif: Container for the description of the variable saved in the object. 
/// </summary>
/// <details>Technical: This is a regular variable with no function whatsoever.</details>
    public string Description {get {if(_Description == null) return "";return _Description;} set {_Description = value;}}
/// <summary>
/// Brif: This method appends the input cell to the end of the data container 'Data'.
/// </summary>
/// <param name="value">This is the nullable value of the cell to add to the data conatiner e.g. data = {1,2,Null} then AddDAta(3).</param>
    public void AddData(System.Nullable<double> value)
    {
      // The array grows from NoOfData, not Data.Length, so the two must agree. A null value is not
      // written, and the new slot stays missing because Resize fills with default values.
      System.Array.Resize(ref _Data, NoOfData + 1);
      if (value.HasValue == true)
      {
        Data[NoOfData] = value;
      }
      NoOfData++;
    }
/// <summary>
/// Brif: This method checks whether two objects hold the same number of data.
/// </summary>
/// <param name="first">This is the first variable to test e.q. data1={1,2,Null}</param>
/// <param name="second">This is the variable to test its size against the first e.q. data1={1,2,Null} and data2={4,Null,5} then  checksize(data1,data2)==true</param>
    private static bool CheckSize(SERIS first, SERIS second)
    {
      // Only the cached counts are compared, not the array contents.
      if (first.NoOfData == second.NoOfData) { return true; }
      return false;
    }
    public void RAISERROR(string message = "",string type = "")
    {
      Description = message;
     _DataType = "ERROR";
      // This writes into the existing OBJECTs, made here when the series has none. The type is
      // expected to be an error code such as #DIV/0!, which ToString and ToObject expand into a
      // message.
      if (OBJECTs == null) OBJECTs = new OBJECT();
      OBJECTs.obj = type;
    }
    #endregion
    #region "In String Conversion Cosnerversion"
    public override string ToString()
    {
      string tpDt = DataType;
      if (tpDt == "NULL") return "NULL";
      bool nullobj = false;
      // Every object-backed type is checked for a missing OBJECTs before it is dereferenced below.
      // This order keeps the later returns from failing on null.
      if (OBJECTs == null || OBJECTs.obj == null) nullobj = true;
      if (DataType != null) tpDt = DataType;
      if (tpDt == "NULL") return "NULL";
      if (tpDt == "OBJECT" && nullobj == true) return "NULL";
      if (tpDt == "DATETIME" && nullobj == true) return "NULL";
      if (tpDt == "ERROR" && nullobj == true) return "NULL";
      if (tpDt == "TEXT" && nullobj == true) return "NULL";
      if (tpDt == "SERIES" && Data == null) return "NULL";
      if (tpDt == "LOGICAL" && Data !=null)
      {
        if (Data[0] == 1 && Data[0].HasValue == true) { return "TRUE"; }
        return "FALSE";
      }
      if (tpDt == "OBJECT") { return OBJECTs.obj.ToString(); }      
      if (tpDt == "DATETIME") { return OBJECTs.obj.ToString(); }      
      if (tpDt == "TIME") { return OBJECTs.obj.ToString(); }      
      // An ERROR whose code is not one of the listed codes matches no branch and falls through to
      // the empty string at the end.
      if (tpDt == "ERROR" && nullobj != true) {string error = OBJECTs.obj.ToString(); if (error == "#DIV/0!") { return error + "Division by zero:\n" + Description; } if (error == "#N/A") { return error + "The result is not availabl:\n" + Description; } if (error == "#NAME?") { return error + "Referenced variable is not defined:\n" + Description; } if (error == "#NULL!") { return error + "Null value:\n" + Description; } if (error == "#REF!") { return error + "Numerical reference is not valid:\n" + Description; } if (error == "#VALUE!") { return error + "Numerical reference is not valid:\n" + Description; } if (error == "#NUM!") { return error + "Given value is not valid:\n" + Description; } }
      if (tpDt == "TEXT" && nullobj != true) { return OBJECTs.obj.ToString(); }      
      // Series text from ToString uses a tab separator and ? for missing values, unlike ToStr,
      // which defaults to a comma.
      if ((tpDt == "SERIES" || tpDt == "NUMBER") && Data != null) { return ToStr("?", '\t'); }
      return "";
    } 
    #endregion
    #region "Object Convected Convecrsion"
/// <summary>
/// Brif: Convert SERIS object to an object); This does this seemsly by detrmining automatically the original data type and the object assigned for it with its total conpatibility with the orignal data type.
/// </summary>
/// <remarks>This API does not support data convertion of string, boolen, NA.</remarks>
    public object ToObject()
    {
      object obj = new object();
      obj = null;
      string tpDt = DataType;
      if (tpDt == "NULL") return obj;
      bool nullobj = false;
      if (OBJECTs == null || OBJECTs.obj == null) nullobj = true;
      if (DataType != null) tpDt = DataType;
      if (tpDt == "NULL") return obj;
      if (tpDt == "OBJECT" && nullobj == true) return obj;
      if (tpDt == "DATETIME" && nullobj == true) return obj;
      if (tpDt == "ERROR" && nullobj == true) return obj;
      if (tpDt == "TEXT" && nullobj == true) return obj;
      if (tpDt == "SERIES" && Data == null) return obj;
      if (tpDt == "LOGICAL" && Data !=null)
      {
        // Like the bool conversion, only a first element of exactly 1 counts as true.
        if (Data[0] == 1 && Data[0].HasValue == true) { return true; }        
        return false;
      }      
      if (tpDt == "OBJECT") { return OBJECTs.obj; }       
      if (tpDt == "DATETIME") { return OBJECTs.obj; }       
      if (tpDt == "TIME") { return OBJECTs.obj; }       
      // The Exception is returned as a value, not thrown, so callers must check the result's type
      // to notice an error.
      if (tpDt == "ERROR" && nullobj != true) {string error = OBJECTs.obj.ToString(); if (error == "#DIV/0!") { return new System.Exception(error + "Division by zero:\n" + Description); } if (error == "#N/A") { return new System.Exception(error + "The result is not availabl:\n" + Description); } if (error == "#NAME?") { return new System.Exception(error + "Referenced variable is not defined:\n" + Description); } if (error == "#NULL!") { return new System.Exception(error + "Null value:\n" + Description); } if (error == "#REF!") { return new System.Exception(error + "Numerical reference is not valid:\n" + Description); } if (error == "#VALUE!") { return new System.Exception(error + "Numerical reference is not valid:\n" + Description); } if (error == "#NUM!") { return new System.Exception(error + "Given value is not valid:\n" + Description); } } 
      if (tpDt == "TEXT" && nullobj != true) { return OBJECTs.obj; }       
      // This returns the live Data array, not a copy.
      if (tpDt == "SERIES" && Data != null) {return this.Data;}
      if (tpDt == "NUMBER" && Data != null) {return this.Data[0];}
      return null;
    } 
    #endregion
  }
}
