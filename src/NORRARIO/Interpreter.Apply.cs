/*
 * Evaluates the interpreter's operators and functions. The PrepareforApply overloads resolve
 * variable operands, derive a result type and route the work to numeric, string, vector or raster
 * evaluators. Raster work runs through MapMath, which writes a temporary map named
 * "$Temp_<line>_<col>$" in workingdir. Afterwards the temporary operand maps are deleted and the
 * new map is registered with SaveVariable. The canceledbefor field is handed to every MapMath and
 * read back from it, so a cancel carries across calculations. The remaining helpers wrap string
 * operations, reset interpreter state, rename the final result map, and delete or look up raster
 * files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace NORRARIO{
public partial class Interpreter{

////////////////////////////////////////////////////////////////////////////////////////////////////

private VAR ApplyFlowControler(string funcoprate, VAR ArgumentItem, int lastOperandNo)
{

// Turns the argument's text into a FlowControl value; funcoprate and lastOperandNo are not read.
VAR v;
v = new VAR();
            // The comparison is exact and case-sensitive: only "1", "True", "T" or "Yes" give
            // "True", so "true" or "yes" give "False".
            if (ArgumentItem.value.ToString()=="1" || ArgumentItem.value.ToString() == "True" || ArgumentItem.value.ToString() == "T" || ArgumentItem.value.ToString() == "Yes")
            {
                v.value = "True";
                v.type = TYPE.FlowControl;


            }
            else
            {
                v.value = "False";
                v.type = TYPE.FlowControl;
            }

return v;
}


////////////////////////////////////////////////////////////////////////////////////////////////////

private VAR PrepareforApply(string funcoprate, VAR leftSide, VAR rightSide, int CurLine, int CurCol)
{
// Evaluates a binary operator. It resolves the operands, derives the result type from both operand
// types and evaluates in the branch for that type. For compound assignments it also stores the
// result back under the left operand's original name.
VAR applyResult;
applyResult = new VAR();
string str = leftSide.value;
string str1 = rightSide.value;
// str2 keeps the left operand's text from before lookup, which for a variable is its name; the
// compound-assignment step at the end saves under this name.
string str2 = leftSide.value;
// For a variable operand, scalars and vectors take their stored value as text, while rasters keep
// their variable name, because map code looks the data up by name.
if (leftSide.type == TYPE.Variable)
{
leftSide = GetVariable(leftSide.value, CurLine, CurCol, false);
if (leftSide.type == TYPE.Raster)
{
leftSide.value = str;
}
else
{
str = leftSide.value;
}
}
if (rightSide.type == TYPE.Variable)
{
rightSide = GetVariable(rightSide.value, CurLine, CurCol,false);
if (rightSide.type == TYPE.Raster)
{
rightSide.value = str1;
}
else
{
str1 = rightSide.value;
}
}
// ResultType receives the resolved operand types, not Variable, because both sides were looked up
// first.
applyResult.type = ResultType(leftSide.type, rightSide.type, CurLine, CurCol);
// Logical operators, as judged by Token.IsLogical, give Bool for scalar operands, while vector and
// raster comparisons keep their type so they still yield a vector or a map.
if (Token.IsLogical(funcoprate))
{
if (applyResult.type != TYPE.Vector && applyResult.type != TYPE.Raster)
applyResult.type = TYPE.Bool;
}
// A numeric right operand is treated as Double for the later arithmetic, except for vectors, and so
// is a constant on the left.
if ((rightSide.Isnubberic) && rightSide.type != TYPE.Vector)
{ str1 = rightSide.value; rightSide.type = TYPE.Double;}
if (leftSide.type == TYPE.Constant)
leftSide.type = TYPE.Double;
if (applyResult.type == TYPE.Double || applyResult.type == TYPE.Integer || applyResult.type == TYPE.Bool)
{
// This call replaces applyResult entirely, so its type comes from Math2Result; it receives the
// text forms str and str1 and the PRECISION setting.
applyResult = Numberical.Math2Result(funcoprate, str, str1, integers["PRECISION"]);
applyResult.Isnubberic = true;
}
else if (applyResult.type == TYPE.String)
{
// String2Result handles only + and &; any other operator gives an empty string.
applyResult.value = String2Result(funcoprate, str, str1, CurLine, CurCol);
applyResult.Isstring = true;
}
else if (applyResult.type == TYPE.Vector)
{
// The vector branch passes the resolved VARs themselves rather than their text, after the operator
// has gone through Numberical.BaseOperator.
applyResult = VectorsMath.ApplyVector(Numberical.BaseOperator(funcoprate), leftSide, rightSide, CurLine, CurCol, integers["PRECISION"]);
}
else if (applyResult.type == TYPE.Raster)
{
applyResult.value = Map2Result(funcoprate, leftSide, rightSide, CurLine, CurCol);
applyResult.Isstring = true;
// DelTemporaryMap removes only names of the $Temp_...$ form, so user maps passed as operands
// survive.
if (leftSide.type == TYPE.Raster)
DelTemporaryMap(leftSide.value, CurLine, CurCol);
if (rightSide.type == TYPE.Raster)
DelTemporaryMap(rightSide.value, CurLine, CurCol);
// The result is registered as a Raster under its temporary name, so an enclosing expression can
// use it as an operand and delete it in turn.
SaveVariable("$Temp_" + CurLine + "_" + CurCol + "$", applyResult.value, TYPE.Raster, CurLine, CurCol);
}

// Compound assignments save the result under the left operand's original name, using the left
// operand's resolved type. For example, x += 2 with x a Double stores the value returned for +=
// back into x.
if (funcoprate == "/=" || funcoprate == "*=" || funcoprate == "|=" || funcoprate == "%=" || funcoprate == "+=" || funcoprate == "^=" || funcoprate == "-=")
{ SaveVariable(str2, applyResult.value,leftSide.type, CurLine, CurCol);}

return applyResult;
}



////////////////////////////////////////////////////////////////////////////////////////////////////

private VAR PrepareforApply(string funcoprate, VAR leftSide, VAR middleSide, VAR rightSide, int CurLine, int CurCol)
{
// Evaluates a three-operand operator such as IF, resolving variables the same way as the binary
// form.
VAR applyResult;
            applyResult = new VAR();
string str = leftSide.value;
string str1 = middleSide.value;
            string str2 = rightSide.value;
            if (leftSide.type == TYPE.Variable)
            {
                leftSide = GetVariable(leftSide.value, CurLine, CurCol, false);
                if (leftSide.type == TYPE.Raster)
                {
                    leftSide.value = str;
                }
                else
                {
                    str = leftSide.value;
                }
            }
            if (middleSide.type == TYPE.Variable)
{
middleSide = GetVariable(middleSide.value, CurLine, CurCol, false);
            if (middleSide.type == TYPE.Raster)
            {
                middleSide.value = str1;
            }
            else
            {
                str1 = middleSide.value;
            }
}
            if (rightSide.type == TYPE.Variable)
{
                rightSide = GetVariable(rightSide.value, CurLine, CurCol, false);
                if (rightSide.type == TYPE.Raster)
            {
                rightSide.value = str2;
                }
                else
            {
                str2 = rightSide.value;
            }
            }
            
            // IF with a non-raster condition gets its type from the condition's value and the two
            // branch types. IF with a raster condition always yields Raster. Other operators are
            // typed from the first and last operands only.
            if (funcoprate == "IF" && leftSide.type!=TYPE.Raster)
            applyResult.type = ResultType(leftSide.value,middleSide.type, rightSide.type);

            else if (funcoprate == "IF" && leftSide.type == TYPE.Raster)
                applyResult.type = TYPE.Raster;
            else
            applyResult.type = ResultType(leftSide.type, rightSide.type, CurLine, CurCol);
            
            
            if (applyResult.type == TYPE.Bool || applyResult.type == TYPE.Double || applyResult.type == TYPE.Integer)
            {
                // Math3Result receives only the three text forms, with no PRECISION argument.
                applyResult = Numberical.Math3Result(funcoprate, str, str1, str2);
                applyResult.Isnubberic = true;
            }
            else if (applyResult.type == TYPE.Raster && leftSide.type==TYPE.Bool && middleSide.type == TYPE.Raster && rightSide.type == TYPE.Raster)
            {
                applyResult.value = Map3Result(funcoprate, leftSide, middleSide, rightSide, CurLine, CurCol);
                applyResult.Isnubberic = true;
            }
            else if (applyResult.type == TYPE.String)
            {
                // String3Result handles only IF; other operators give an empty string.
                applyResult.value = String3Result(funcoprate, str, str1, str2, CurLine, CurCol);
                applyResult.Isstring = true;
            }
            else if (applyResult.type == TYPE.Raster)
            {
                // Same cleanup as the binary form: temporary operand maps are deleted after the
                // calculation, and the result is then saved under this position's temporary name.
                applyResult.value = Map3Result(funcoprate, leftSide, middleSide, rightSide, CurLine, CurCol);
                if (leftSide.type == TYPE.Raster)
                    DelTemporaryMap(leftSide.value, CurLine, CurCol);
                if (middleSide.type == TYPE.Raster)
                    DelTemporaryMap(middleSide.value, CurLine, CurCol);
                if (rightSide.type == TYPE.Raster)
                    DelTemporaryMap(rightSide.value, CurLine, CurCol);
                SaveVariable("$Temp_" + CurLine + "_" + CurCol + "$", applyResult.value, TYPE.Raster, CurLine, CurCol);
            
            }
            return applyResult;
}



////////////////////////////////////////////////////////////////////////////////////////////////////

private VAR PrepareforApply(string funcoprate, List<VAR> anyarguments, int CurLine, int CurCol)
{
// Handles variadic calls. ARRAY joins argument values with tabs into a Vector, APPLYBRACKET joins
// them with commas into a ListIndex, and any other name is passed to DoAny.
VAR applyResult;
applyResult = new VAR();
string tempOperand = "";
if (funcoprate=="ARRAY")
{
// j counts items so that the first value starts the text without a leading separator. Values 1, 2
// and 3 give "1\t2\t3"; with no arguments the value stays empty.
int j = 0;
foreach (VAR ArgumentItem in anyarguments)
{
         j++;
         if (j == 1)
             tempOperand = ArgumentItem.value;
         else
             tempOperand = tempOperand + "\t" + ArgumentItem.value;
  
  
  }
  
  applyResult.value = tempOperand;
  applyResult.type = TYPE.Vector;
return applyResult;
  }
else if (funcoprate=="APPLYBRACKET")
{
// Same joining with commas, so bracket arguments 2 and 3 give the ListIndex "2,3".
int j = 0;
foreach (VAR ArgumentItem in anyarguments)
{
          j++; 
          if (j == 1)
              tempOperand = ArgumentItem.value;
          else
              tempOperand = tempOperand + "," + ArgumentItem.value;
 }
  
  applyResult.value = tempOperand;
  applyResult.type = TYPE.ListIndex;
return applyResult;
 }
 else
{
applyResult=DoAny(funcoprate,anyarguments,CurLine,CurCol);
return applyResult;
}
}


////////////////////////////////////////////////////////////////////////////////////////////////////

public void RenameResultMap(string tempmap,int CurLine, int CurCol)
{

string tempresult=""; 
// Temporary maps live in workingdir as "<name>.tmp", and the final map becomes
// "<ResultMapName>.asc". workingdir is expected to end in a separator, which resetall ensures.
tempresult = Path.GetFullPath(workingdir + tempmap + ".tmp");

// The temporary map, for example "<workingdir>$Temp_4_2$.tmp", is moved to
// "<workingdir>ResultMap.asc" when ResultMapName is "ResultMap". ResultMapName is then registered
// as a Raster pointing at that path.
string newresult = Path.GetFullPath(workingdir + ResultMapName+".asc");
try
{

// An existing target file is deleted first, because File.Move with two paths does not overwrite.
if (File.Exists(newresult))
File.Delete(newresult);
if (File.Exists(tempresult))
File.Move(tempresult, newresult);
else
ThrowError("Cannot access file '" + tempresult + "' because its being deleted before", "SaveResult",CurLine,CurCol,"");

SaveVariable(ResultMapName, workingdir + ResultMapName + ".asc", TYPE.Raster, CurLine, CurCol);
      }
      catch (Exception e)
      {
      // Any exception from the delete, the move or the registration is reported once through
      // ThrowError.
      ThrowError("Error in saving temporary maps! \n" + e.Message, "RenamMap", CurLine, CurCol, "");

      }
      
    
}


private void CleanAllTempMaps(int CurLine, int CurCol)
{
 // Scans workingdir for files whose name without extension has the $Temp_...$ form. For each, it
 // deletes the file at the path stored in the variable of that name and drops the name from
 // rasters.
 try
    {
	    string[] tfiles = Directory.GetFiles(workingdir);
      string temp = "";
      string temp1="";
      foreach (string file in tfiles)
      {
        temp = "";
        temp = Path.GetFileNameWithoutExtension(file);
        if (temp.StartsWith("$Temp_") && temp.EndsWith("$"))
        {
        temp1 = GetVariable(temp, CurLine, CurCol, false).value;
        if (File.Exists(temp1))
        File.Delete(temp1);
        removerester(temp);
        }
      }
    }
catch (Exception e)
    {
    // The try surrounds the whole loop, so a failure on one file stops the scan of the remaining
    // files.
    ThrowError("Problem with removing old temporary maps: "+ e.Message, "CleanAllTempMap", CurLine, CurCol, "");
    }
}

private void DelTemporaryMap(string mapname, int CurLine, int CurCol)
{
    try
    {
    // Names not of the $Temp_...$ form are ignored, so this can be called on any raster operand.
    if (mapname.StartsWith("$Temp_") && mapname.EndsWith("$"))
    {
    
      // The variable's stored value is taken as the file path to delete; the name is then dropped
      // from rasters whether or not that file existed.
      string temp1 = GetVariable(mapname, CurLine, CurCol, false).value;
     
		if (File.Exists(temp1))
		File.Delete(temp1);
		removerester(mapname);
    }
    }
catch (Exception e)
    {
    ThrowError("Problem with removing temporary maps: "+ e.Message, "DelTemMaps", CurLine, CurCol, "");
    }
}

public void removerester(string str)
    {
    // Unknown names are ignored; only an existing key is removed.
    if (rasters.ContainsKey(str))
    rasters.Remove(str);
    
    }

private string Map2Result(string funcoprate, VAR operand1, VAR operand2, int CurLine, int CurCol)
{
        
// Picks the MapMath mode from the operand order. Two rasters give MapMap; a Double or Integer
// before a raster gives ValueMap, and after a raster gives MapValue. NoData is fixed at -9999.
// Other pairs, such as a Bool with a raster, are reported through ThrowError, and the method then
// returns an empty string.
double NoData=-9999.00;
if (operand1.type == TYPE.Raster && operand2.type == TYPE.Raster)
{
return Map2CalResult(funcoprate, operand1.value, operand2.value, CurLine, CurCol, "MapMap",NoData);
}
else if (operand1.type == TYPE.Double && operand2.type == TYPE.Raster)
{             
return Map2CalResult(funcoprate,operand1.value, operand2.value, CurLine, CurCol, "ValueMap",NoData);
}
else if (operand1.type == TYPE.Integer && operand2.type == TYPE.Raster)
{             
return Map2CalResult(funcoprate,operand1.value, operand2.value, CurLine, CurCol, "ValueMap",NoData);
}
else if (operand1.type == TYPE.Raster && operand2.type == TYPE.Double)
{
return Map2CalResult(funcoprate,operand1.value, operand2.value, CurLine, CurCol, "MapValue",NoData);
}
else if (operand1.type == TYPE.Raster && operand2.type == TYPE.Integer)
{
return Map2CalResult(funcoprate,operand1.value, operand2.value, CurLine, CurCol, "MapValue",NoData);
}
else
    ThrowError("composition of '" + operand1.type.ToString() + " and " + operand2.type.ToString() + "' not supported by norrario ", "MapCalculations", CurLine, CurCol, "");
return "";
}


private string Map3Result(string funcoprate, VAR operand1, VAR operand2, VAR operand3, int CurLine, int CurCol)
{
// Except for IF with a Bool condition, the first operand must be a raster. The middle and last
// operands then select MapMapMap, MapValueMap, MapMapValue or MapValueValue, with Bool, Double and
// Integer all counting as values.
double NoData = -9999.00;
if (operand1.type == TYPE.Raster && operand2.type == TYPE.Raster && operand3.type==TYPE.Raster)
{
return Map3CalResult(funcoprate, operand1.value, operand2.value,operand3.value, "MapMapMap", CurLine, CurCol,NoData);
}
else if (operand1.type == TYPE.Raster && operand2.type == TYPE.Double && operand3.type == TYPE.Raster)
{
return Map3CalResult(funcoprate, operand1.value, operand2.value, operand3.value, "MapValueMap", CurLine, CurCol,NoData);
}
else if (operand1.type == TYPE.Raster && operand2.type == TYPE.Integer && operand3.type == TYPE.Raster)
{
return Map3CalResult(funcoprate, operand1.value, operand2.value, operand3.value, "MapValueMap", CurLine, CurCol,NoData);
}
else if (operand1.type == TYPE.Raster && operand2.type == TYPE.Bool && operand3.type == TYPE.Raster)
{
return Map3CalResult(funcoprate, operand1.value, operand2.value, operand3.value, "MapValueMap", CurLine, CurCol,NoData);
}
else if (operand1.type == TYPE.Raster && operand2.type == TYPE.Raster && operand3.type == TYPE.Bool)
{
return Map3CalResult(funcoprate, operand1.value, operand2.value, operand3.value, "MapMapValue", CurLine, CurCol,NoData);
}
else if (operand1.type == TYPE.Raster && operand2.type == TYPE.Raster && operand3.type == TYPE.Double)
{
return Map3CalResult(funcoprate, operand1.value, operand2.value, operand3.value, "MapMapValue", CurLine, CurCol,NoData);
}
else if (operand1.type == TYPE.Raster && operand2.type == TYPE.Raster && operand3.type == TYPE.Integer)
{
return Map3CalResult(funcoprate, operand1.value, operand2.value, operand3.value, "MapMapValue", CurLine, CurCol,NoData);
}

else if (operand1.type == TYPE.Raster && operand2.type == TYPE.Bool && operand3.type == TYPE.Bool)
{
return Map3CalResult(funcoprate, operand1.value, operand2.value, operand3.value, "MapValueValue", CurLine, CurCol,NoData);
}
else if (operand1.type == TYPE.Raster && operand2.type == TYPE.Bool && operand3.type == TYPE.Double)
{
return Map3CalResult(funcoprate, operand1.value, operand2.value, operand3.value, "MapValueValue", CurLine, CurCol,NoData);
}
else if (operand1.type == TYPE.Raster && operand2.type == TYPE.Bool && operand3.type == TYPE.Integer)
{
return Map3CalResult(funcoprate, operand1.value, operand2.value, operand3.value, "MapValueValue", CurLine, CurCol,NoData);
}

else if (operand1.type == TYPE.Raster && operand2.type == TYPE.Double && operand3.type == TYPE.Bool)
{
return Map3CalResult(funcoprate, operand1.value, operand2.value, operand3.value, "MapValueValue", CurLine, CurCol,NoData);
}
else if (operand1.type == TYPE.Raster && operand2.type == TYPE.Double && operand3.type == TYPE.Double)
{
return Map3CalResult(funcoprate, operand1.value, operand2.value, operand3.value, "MapValueValue", CurLine, CurCol,NoData);
}
else if (operand1.type == TYPE.Raster && operand2.type == TYPE.Double && operand3.type == TYPE.Integer)
{
return Map3CalResult(funcoprate, operand1.value, operand2.value, operand3.value, "MapValueValue", CurLine, CurCol,NoData);
}

else if (operand1.type == TYPE.Raster && operand2.type == TYPE.Integer && operand3.type == TYPE.Bool)
{
return Map3CalResult(funcoprate, operand1.value, operand2.value, operand3.value, "MapValueValue", CurLine, CurCol,NoData);
}
else if (operand1.type == TYPE.Raster && operand2.type == TYPE.Integer && operand3.type == TYPE.Double)
{
return Map3CalResult(funcoprate, operand1.value, operand2.value, operand3.value, "MapValueValue", CurLine, CurCol,NoData);
}
else if (operand1.type == TYPE.Raster && operand2.type == TYPE.Integer && operand3.type == TYPE.Integer)
{
return Map3CalResult(funcoprate, operand1.value, operand2.value, operand3.value, "MapValueValue", CurLine, CurCol,NoData);
}
else if (funcoprate == "IF" && operand1.type==TYPE.Bool && operand2.type==TYPE.Raster && operand3.type==TYPE.Raster)
{
if(operand1.value.ToLower()=="true" || 
operand1.value=="1")
{
return operand2.value;
}
else
      return operand3.value;
}
else
    ThrowError("composition of '" + operand1.type.ToString() + " and " + operand2.type.ToString() + "' not supported by norrario ", "MapCalculations", CurLine, CurCol, "");
return "";
}



private VAR Map1Aggregat(string operat, string inputmap, int CurLine, int CurCol,string CalcType="Map1",double NoData=-9999.00)
{
// Runs a single-map MapMath operation and returns its scalar ResultValue typed as Double.
// Exceptions become a VAR of type Error carrying the message, instead of going through ThrowError.
VAR applyResult;
applyResult = new VAR();
 try
  { 
     
string str;
string str1;  
str = inputmap;
// str is the variable name, passed as the short name; str1 is its stored value, passed as map1.
str1 = GetVariable(inputmap, CurLine, CurCol, false).value;
string tempmap = "$Temp_" + CurLine + "_" + CurCol + "$";  
// canceledbefor is handed in and then refreshed from the MapMath once it has run, so a cancel seen
// earlier carries over to later map calculations.
MapMath mmap = new MapMath(canceledbefor);
        mmap.operation = operat;
        mmap.Workingdir = workingdir;
        mmap.Precision = integers["PRECISION"];
        mmap.CalcType= CalcType;  
        mmap.ResultMap= tempmap;
        mmap.NoData=NoData;
        mmap.CalcType="MapSingle";
        mmap.map1 = str1;
        mmap.map1shortname =str;
        // canceledbefor is read back only after StartResult returns.
        mmap.StartResult();
        canceledbefor = mmap.iscanceled;
applyResult.value=mmap.ResultValue;
applyResult.type = TYPE.Double;
return applyResult;        
}
  catch (Exception e)
  {
         applyResult.value = "Error in Map Calculations:"+e.Message;
         applyResult.type = TYPE.Error;
         return applyResult;
       }
}


private string Map1CalResult(string operat, string inputmap, int CurLine, int CurCol,string CalcType="Map1",double NoData=-9999.00)
{
 // Same setup as Map1Aggregat, but returns the temporary result map name "$Temp_<line>_<col>$"
 // instead of a value. Failures go through ThrowError, and null is returned if that call returns.
 try
   {  
string str;
string str1;  
str = inputmap;
str1 = GetVariable(inputmap, CurLine, CurCol, false).value;
string tempmap = "$Temp_" + CurLine + "_" + CurCol + "$";  
MapMath mmap = new MapMath(canceledbefor);
        mmap.operation = operat;
        mmap.Workingdir = workingdir;
        mmap.Precision = integers["PRECISION"];
        mmap.CalcType= CalcType;  
        mmap.ResultMap= tempmap;
        mmap.NoData=NoData;
        mmap.CalcType="MapSingle";
        mmap.map1 = str1;
        mmap.map1shortname =str;
        mmap.StartResult();
        canceledbefor = mmap.iscanceled;
        return tempmap;        
}
  catch (Exception e)
  {
         ThrowError(e.Message, "MapCalculations", CurLine, CurCol, "");
         return null;
       }
}


private string Map2CalResult(string operat, string leftside, string rightside, int CurLine, int CurCol, string CalcType="MapMap",double NoData=-9999.00)
{
 try
   {  

string tempmap = "$Temp_" + CurLine + "_" + CurCol + "$"; 
MapMath mmap= new MapMath(canceledbefor);          
mmap.operation=operat;
mmap.Workingdir= workingdir;
mmap.Precision= integers["PRECISION"];
mmap.CalcType= CalcType;  
mmap.ResultMap= tempmap;
mmap.NoData = NoData;
string str, str1, str2, str3; 
if (CalcType=="MapMap")
{
str = leftside;
str1 = GetVariable(rightside, CurLine, CurCol, false).value;
            str2 = GetVariable(leftside, CurLine, CurCol, false).value;
str3 = rightside;
            // If both variables resolve to the same stored path, ignoring case and surrounding
            // spaces, MapSame is used instead of MapMap. An example is x + x.
            if(str2.Trim().ToLower()==str1.Trim().ToLower())
            {
            mmap.CalcType="MapSame";
            }
            else
            mmap.CalcType = "MapMap";


mmap.map1=str2;
mmap.map1shortname=str;
mmap.map2=str1;
mmap.map2shortname=str3;
mmap.StartResult();            

}
else if (CalcType=="MapValue")
{
// In MapValue the raster is the left side and the trimmed right text is the value. ValueMap
// mirrors this, so map1 always holds the raster and map1shortname its variable name.
str = leftside;
str1 = rightside.Trim();
str2 = GetVariable(leftside,CurLine,CurCol,false).value;
mmap.CalcType="MapValue";
mmap.map1=str2;
mmap.map1shortname=str;
mmap.value=str1;
mmap.StartResult();
}
else if(CalcType=="ValueMap")
{
str = rightside;
str1 = leftside.Trim();
str2 = GetVariable(rightside,CurLine,CurCol,false).value;
mmap.CalcType="ValueMap";
mmap.map1=str2;
mmap.map1shortname=str;
mmap.value=str1;
mmap.StartResult();
}
// After a short pause the cancel flag is read back. A cancel is raised as an exception, so it is
// reported through ThrowError like any other failure and no map name is returned.
System.Threading.Thread.Sleep(50);
canceledbefor = mmap.iscanceled;
if (canceledbefor)
{
throw new Exception("Calculation Cancel!");
}

return tempmap;
}
  catch (Exception e)
  {
         ThrowError(e.Message, "MapCalculations", CurLine, CurCol, "");
         return null;
       }

}


private string Map3CalResult(string operat, string leftside, string middleside, string rightside,string CalcType, int CurLine, int CurCol,double NoData=-9999.00)
{
 try
   {  

string tempmap = "$Temp_" + CurLine + "_" + CurCol + "$"; 
MapMath mmap= new MapMath(canceledbefor);          
mmap.operation=operat;
mmap.Workingdir= workingdir;
mmap.Precision= integers["PRECISION"];
mmap.CalcType= CalcType;  
mmap.ResultMap= tempmap;
mmap.NoData = NoData;
string str, str1, str2, str3, str4; 
// When two of the maps resolve to the same path, a Same mode tells MapMath which ones coincide.
// First and middle give MapSameMap, first and last give MapMapSame1, and middle and last give
// MapMapSame2.
if (CalcType=="MapMapMap")
{
            str = leftside;
            str1 = GetVariable(leftside, CurLine, CurCol, false).value;
            str2 = GetVariable(middleside, CurLine, CurCol, false).value;
            str3 = GetVariable(rightside, CurLine, CurCol, false).value;
            str4 = rightside;
            
            if(str1.Trim().ToLower()==str2.Trim().ToLower())
            {
            mmap.CalcType="MapSameMap";
            }
            else if(str1.Trim().ToLower()==str3.Trim().ToLower())
            {
            mmap.CalcType="MapMapSame1";
            }
            else if(str2.Trim().ToLower()==str3.Trim().ToLower())
            {
            mmap.CalcType = "MapMapSame2";
            }
            else if(str1.Trim().ToLower()==str2.Trim().ToLower() && str2.Trim().ToLower()==str3.Trim().ToLower())
            {
            mmap.CalcType = "MapSameSame";
            }
            else
            mmap.CalcType = "MapMapMap";
            
mmap.map1=str1;
mmap.map1shortname=str;
mmap.map2=str2;
mmap.map2shortname=str4;
mmap.map3=str3;
mmap.map3shortname=str4;
mmap.StartResult();            

}
else if (CalcType=="MapMapValue")
{
// Here the two maps are the first and middle operands and the value is the trimmed last operand.
str = leftside;
str1 = GetVariable(leftside,CurLine,CurCol,false).value;
str2 = middleside;
str3 = GetVariable(middleside,CurLine,CurCol,false).value;
str4 = rightside.Trim();
mmap.CalcType="MapMapValue";
mmap.map1=str1;
mmap.map1shortname=str;
mmap.map2=str3;
mmap.map2shortname=str2;
mmap.value=str4;
mmap.StartResult();
}
else if(CalcType=="MapValueMap")
{
// The value sits between the two maps, so map2 stays unset and the last map goes to map3.
str = leftside;
str1 = GetVariable(leftside,CurLine,CurCol,false).value;
str2 = middleside.Trim();
str3 = rightside;
str4 = GetVariable(rightside,CurLine,CurCol,false).value;
mmap.CalcType="MapValueMap";
mmap.map1=str1;
mmap.map1shortname=str;
mmap.value=str2;
mmap.map3=str4;
mmap.map3shortname=str3;
mmap.StartResult();
}
else if (CalcType=="MapValueValue")
{
str = leftside;
str1 = GetVariable(leftside,CurLine,CurCol,false).value;
// In MapValueValue the middle value is trimmed, while the last value is passed as given.
str2 = middleside.Trim();
str3 = rightside;
mmap.CalcType="MapValueValue";
mmap.map1=str1;
mmap.map1shortname=str;
mmap.value1=str2;
mmap.value2=str3;
mmap.StartResult();
}

// The cancel check matches Map2CalResult: a cancel becomes an exception reported through
// ThrowError.
System.Threading.Thread.Sleep(50);
canceledbefor = mmap.iscanceled;
if (canceledbefor)
{
throw new Exception("Calculation has been Cancelled!");
}

return tempmap;
}
  catch (Exception e)
  {
         ThrowError(e.Message, "MapCalculations", CurLine, CurCol, "");
         return null;
       }

}




//////////////


private string String2Result(string operat, string leftside, string rightside, int CurLine, int CurCol)
{
string str = leftside;
string str1 = rightside;
string str2 = "";
try
   { 
   // Both + and & concatenate, so "ab" + "cd" gives "abcd"; any other operator returns an empty
   // string.
   switch (operat)
   {
   case "+":
   str2 = str+str1;
   break;
   case"&":
   str2 = str+str1;
   break;
   }
   
   return str2;
   
   } 
   catch (Exception e)
   {
    ThrowError(e.Message, "StringCalculations", CurLine, CurCol, "");
    return null;
   }
}


private string String3Result(string operat, string leftside, string middleside, string rightside, int CurLine, int CurCol)
{
string str = leftside;
string str1 = middleside;
string str2 = rightside;
string str3 = "";
try
   { 
   switch (operat)
   {
  
   case "IF":
    if(str.ToLower()=="true" || 
    (str.ToLower()!="false" && Convert.ToDouble(str)==1.0))
    {
    str3 = str1;
    }
   else
      str3 = str2;
      break;
   }
   
   return str3;
   
   } 
   catch (Exception e)
   {
    ThrowError(e.Message, "StringCalculations", CurLine, CurCol, "");
    return null;
   }  
}



public string Reverse(string InputText, int l, int CurLine, int CurCol)
   {
   
       try
       {
           // Each call moves the first character behind the result for the rest and lowers l,
           // until l reaches 1 and the remaining text is returned as it is. With l equal to the
           // length this is a full reverse: "abc", 3 gives "c" + "b" + "a" = "cba".
           if (l == 1)
               return InputText;
           else
               return Reverse(InputText.Substring(1, InputText.Length - 1), l = l - 1, CurLine, CurCol) + InputText[0].ToString();
         
       }catch (Exception e)
       {
       ThrowError(e.Message, "Error in string manipulation: "+e.Message, CurLine, CurCol, "");
       return InputText;
       
       }
   }

public bool IsNullOrEmpty(string InputText)
{
return string.IsNullOrEmpty(InputText);
}
public string Strip(string InputText, int StartRemove, int EndRemove)
   {
       // EndRemove is a count, not an end index, so Strip("abcdef", 1, 2) gives "adef".
       return InputText.Remove(StartRemove,EndRemove);
   }

public string Normalize(string InputText)
   {
       return InputText.Normalize();
   }

public bool Contains(string InputText, string SearchTerm)
{
       return InputText.Contains(SearchTerm);
   }

public bool StartsWith(string InputText, string SearchTerm)
{
return InputText.StartsWith(SearchTerm);
}

public bool EndsWith(string InputText, string SearchTerm)
{
return InputText.EndsWith(SearchTerm);
}


public string Replace(string InputText, string OldTerm, string WithNewTerm)
{
       return InputText.Replace(OldTerm, WithNewTerm);
   }
public string LowerCase(string InputText, int Length, int Start = 0)
{
       // This overload returns Length characters starting at Start, so ("abcdef", 3, 1) gives
       // "bcd".
       return InputText.Substring(Start, Length);
   }
public string TitleCase(string InputText)
{   
	// The current thread's culture decides the casing rules. ToTitleCase keeps words that are
	// entirely uppercase, so "GIS data" becomes "GIS Data".
	CultureInfo myCI = System.Threading.Thread.CurrentThread.CurrentCulture;
	TextInfo myTI = myCI.TextInfo;
           return myTI.ToTitleCase(InputText);
        }
public string LowerCase(string InputText)
{
           return InputText.ToLower();
   }
public string UpperCase(string InputText)
{
           return InputText.ToUpper();
   }
public string Trim(string InputText)
{
 return InputText.Trim();  
}
public string LeftTrim(string InputText)
{
return InputText.TrimStart();

}
public string RightTrim(string InputText)
{
return InputText.TrimEnd();
}
public string Left(string InputText, int Length)
{
       // A Length longer than the text throws, and this method does not catch it.
       return InputText.Substring(0, Length);
   }
   
public string Right(string InputText, int Length)
{
       // Right("abcdef", 2) gives "ef"; a Length longer than the text throws.
       return InputText.Substring(InputText.Length - Length);
}

public string Before(string InputText, string Term, int CurLine, int CurCol, bool caseSensitive = true)
{       

try
{
// Before("key=val", "=") gives "key". If Term is absent, IndexOf returns -1 and Substring throws,
// so the error is reported and the whole input is returned.
int thisPosition = 0;
if (caseSensitive)
    thisPosition = InputText.IndexOf(Term);
else
    thisPosition = InputText.ToLower().IndexOf(Term.ToLower());

           return InputText.Substring(0, thisPosition);
}
catch(Exception e)
{
       ThrowError(e.Message, "Error in string manipulation: "+e.Message, CurLine, CurCol, "");
       return InputText;
}
}

public string Between(string InputText, string LeftTerm, string RightTerm,int CurLine,int CurCol,bool caseSensitive=true)
{
 string returntxt = InputText;
//get relevant text
returntxt = After(InputText, LeftTerm, CurLine, CurCol, caseSensitive);
// Takes the text after the first LeftTerm and then the text before the first RightTerm within it,
// so Between("a[b]c", "[", "]") gives "b".
returntxt = Before(returntxt, RightTerm, CurLine, CurCol, caseSensitive);
return returntxt;
}

public string After(string InputText, string Term, int CurLine, int CurCol, bool caseSensitive = true)
{


try
{
int thisPosition = 0;
if (caseSensitive)
    thisPosition = InputText.IndexOf(Term);
else
    thisPosition = InputText.ToLower().IndexOf(Term.ToLower());
           // After("key=val", "=") gives "val", because the position of Term is moved past its
           // length.
           return InputText.Substring(thisPosition + Term.Length);
}
catch (Exception e)
{
       ThrowError(e.Message, "Error in string manipulation: "+e.Message, CurLine, CurCol, "");
       return InputText;
   }
   
}

public string[] Split(string InputText, string delimiter, int CurLine, int CurCol)
{
//InputText whole string that needs to be splitted
//delimiter split sign
//CurLine & CurCol for error logging
       
       try
       {       
       // The delimiter is trimmed unless it is only spaces, so a single space still splits.
       // Longer delimiters are regular expressions, so "." or "|" must be escaped.
       if (delimiter.Trim() != "") delimiter = delimiter.Trim();
           if (delimiter.Length == 1)
           {
               // String.Split keeps empty entries, so "a,,b" split on "," gives "a", "" and "b".
               return InputText.Split(Convert.ToChar(delimiter));
           }
           else
           {
               return Regex.Split(InputText, delimiter);
           }
       }
      
       catch (Exception e)
       {
       ThrowError(e.Message, "Error in string manipulation: "+e.Message, CurLine, CurCol, "");
       return null;
   
   }

}




public void resetall()
{
// All five variable dictionaries are cleared before LoadConstants runs, so the reloaded constants
// are not wiped.
strings.Clear();
rasters.Clear();
doubles.Clear();
bools.Clear();
integers.Clear();       
// The working directory is reset to the executable's folder with a trailing separator, because
// paths elsewhere are built by plain concatenation.
workingdir=System.IO.Path.GetDirectoryName(Application.ExecutablePath);
if (!workingdir.EndsWith(Path.DirectorySeparatorChar.ToString()))
           {
           workingdir=workingdir+Path.DirectorySeparatorChar;
           }
// ResultMapName returns to "ResultMap", the name RenameResultMap uses for the output .asc file.
ResultMapName="ResultMap";           
LoadConstants();
// Clearing canceledbefor stops a cancel from the previous run from carrying into the next map
// calculation.
canceledbefor=false;
}

public  bool delraster(string mapname)
          {
          try{
          bool canedele = false;
          
          // Returns true whenever the stored path exists as a file, even if the name is not a
          // raster and nothing is deleted. Only raster names have their file deleted and their
          // entry removed.
          if (File.Exists(GetVariable(mapname,0,0,false).value))
              {
              canedele=true;
              if(IsRaster(mapname))
              {
              if (canedele)
                 {
                 string mappath = GetVariable(mapname,0,0,false).value;
                 File.Delete(mappath);
                 removerester(mapname);
              
                 } 
            }
              }
          
          
          return canedele; 
          }
          catch (Exception e)
          {
          // Errors are shown in a message box and then rethrown as a plain Exception with the same
          // message.
          MessageBox.Show(e.Message);
          throw new Exception(e.Message);
        
          }
        }





public void maplookup(string InputMap, string OutputMap, string LookupTableFile, int NameColno, int ValKeyColNo, string TableSeparator, double NoDatas=-9999.00, bool IgnorFirstRow = true)
    {
	
    try
    {
	// A raster variable name is replaced by its stored file path; any other text is passed through
	// as a path.
	if(IsRaster(InputMap))
	InputMap=GetVariable(InputMap,0,0,false).value;
	
      lookupmap lmap= new lookupmap(InputMap, OutputMap, LookupTableFile, NameColno, ValKeyColNo, TableSeparator, NoDatas, IgnorFirstRow);
      // The output is registered under its file name without extension, for example
      // "C:\\x\\lu.asc" becomes "lu", only when the dialog reported neither a cancel nor an error.
      if (!lmap.iscanceled && !lmap.goterror)
      SaveVariable(Path.GetFileNameWithoutExtension(OutputMap), OutputMap, TYPE.Raster, 0, 0);
}
catch(Exception e)
{
    // Any failure is rethrown with a hint about missing parameters or badly formatted data
    // appended to its message.
    throw new Exception(e.Message + "\r\nPlease check if lookup function is missing it's input parameters or data  well-format. ");
}
    }








}   // end of the class


}  // end of the Nameapace
