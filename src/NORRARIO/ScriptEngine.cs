using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Reflection;
using Microsoft.CSharp;
using System.Diagnostics;
using System.IO;
using NORRARIO;
using NORRARIO.Properties;
using System.Resources;
using System.Windows.Forms;
using System.Collections;

namespace NORRARIO
{
    /// <summary>
    /// Compiler error extension class.  Handles pulling line information out
    /// of exceptions so they can be reported back as a proper error number.
    /// </summary>
    class throwError : Exception
    {
        /// <summary>
        /// Per-error details. This stays null when the message-only constructor is used.
        /// </summary>
        public List<CompileError> Errors;

        public class CompileError
        {
            public string text = string.Empty;
            public string line = string.Empty;
            public string column = string.Empty;
            public string errNumber = string.Empty;
            public string codeSnippet = string.Empty;
        }

        /// <summary>
        /// This constructor throws a plain Exception with the same message. A throwError built this
        /// way never reaches a catch for throwError.
        /// </summary>
        public throwError(string Errormessage)
            : base(Errormessage)
        {
            throw new Exception(Errormessage);
        }

        public throwError(string Errormessage, List<CompileError> Errors)
            : base(Errormessage)
        {
            this.Errors = Errors;
        }
   
    }

   


    /// <summary>
    /// Handles the run-time compiling of a script
    /// </summary>
    internal class MyScriptEngine : IDisposable
    {
        public delegate Object DelegatedFunction(params Object[] paramters);

        private CompilerParameters Parameters = new CompilerParameters();
        private Hashtable Assemblies = new Hashtable();
        private Hashtable Usings = new Hashtable();
        private Hashtable code_table = new Hashtable();
        private Hashtable External_Funcs = new Hashtable();
        private Hashtable GlobalVars = new Hashtable();
        private Hashtable GlobalVarsDefaults = new Hashtable();
        private String StrCode = "";
        /// <summary>
        /// Sets up the compiler and settings.
        /// </summary>
        public MyScriptEngine()
        {
            // Output is built in memory. These flags are partly overridden again in Compile.
            Parameters = new CompilerParameters();
            Parameters.GenerateInMemory = true;
            Parameters.GenerateExecutable = true;
            Parameters.TreatWarningsAsErrors = true;
            Parameters.CompilerOptions = "/nowarn:1633";
         
            //Default Usings
            Usings["System"] = "System";

            //Default References
            Assemblies["System.dll"] = "System.dll";
            Assemblies["mscorlib.dll"] = "mscorlib.dll";
            Assemblies["System.Data.dll"] = "System.Data.dll";
            Assemblies["System.Drawing.dll"] = "System.Drawing.dll";
            Assemblies["System.Deployment.dll"] = "System.Deployment.dll";
            Assemblies["System.Windows.Forms.dll"] = "System.Windows.Forms.dll";
          
        }

        /// <summary>
        /// The text is inserted verbatim inside the generated class. It must therefore be member
        /// declarations, not bare statements.
        /// </summary>
        internal void SourceCode(string TextCode)
        {
            this.StrCode=TextCode;
        }

        /// <summary>
        /// Imbed functionality for the hosted script to use. By exporting an object, the object is utilized at runtime and any
        /// property/field/method requested in the hosted script will be derived by that object at runtime.
        /// <para>e.g. Exporting a 'GfxInstance' will add a 'GfxInstance' object to the hosted scripts.</para>
        /// <para>When accessing this exported object type the corresponding name in the hosted script;</para>
        /// <para> GfxInstance.DrawBox(....)</para>
        /// </summary>
        public void ExportFunction(Object instance, string FuncName)
        {
            // The method is looked up by name only. Overloads make GetMethod throw, and the
            // delegate repeats the lookup on every call.
            Type classObj = instance.GetType();
            if (classObj.GetMethod(FuncName) != null)
            {
                DelegatedFunction function = null;
                function = new DelegatedFunction(
                                delegate(object[] paramters)
                                {
                                    return classObj.GetMethod(FuncName).Invoke(instance, paramters);
                                }
                            );

                // A later export with the same name replaces the earlier one.
                External_Funcs[FuncName] = function;
            }
            else
            {
                throw new throwError("Function " + FuncName + " is not declared as type of '" + classObj.FullName + "'");
            }
        }

        /// <summary>
        /// Declare a global variable, must ONLY be a .NET Framework supported Type
        /// </summary>
        /// <param name="varname">Name of variable</param>
        /// <param name="type">Type of variable e.g. typeof(String)</param>
        public void DeclareGlobal(string varname, Type type)
        {
            // Redeclaring a name replaces its type. Any default stored earlier for that name is
            // kept.
            GlobalVars[varname] = type;
        }

        /// <summary>
        /// Declare a global variable, must ONLY be a .NET Framework supported Type
        /// </summary>
        /// <param name="name">Name of variable</param>
        /// <param name="type">Type of variable e.g. typeof(String)</param>
        public void DeclareGlobal(string name, Type type, Object defaultvalue)
        {
            GlobalVars[name] = type;
            GlobalVarsDefaults[name] = defaultvalue;
        }


        /// <summary>
        /// Static functions are able to be utilized from the scripted code
        /// This functions provides a mean to export these features.
        /// </summary>
        public void ImportFunction(Type typeOfAssembly, string FuncName)
        {
           
            // Invoke is called with a null target, so only static methods can run. An instance
            // method fails when the script calls it, not here.
            MethodInfo method = typeOfAssembly.GetMethod(FuncName);
            if (method != null)
            {
                DelegatedFunction function = null;
                function = new DelegatedFunction(
                                delegate(object[] paramters)
                                {
                                    return typeOfAssembly.GetMethod(FuncName).Invoke(null, paramters);
                                }
                            );

                External_Funcs[FuncName] = function;
            }
            else
            {
                throw new throwError("Function  '" + FuncName + "' is not declared");
            }
        }


        /// <summary>
        /// Wraps the script source in a generated class, compiles it and optionally runs the output file.
        /// </summary>
        internal void Compile(string outputFilename, bool runAfter, string iconFilename, string CompileMode, string project = "Project")
        {
            CodeDomProvider provider = new Microsoft.CSharp.CSharpCodeProvider();     
            
            StringBuilder StrCode = new StringBuilder();
            StrCode.AppendLine("//Auto-generated file");

            //Add all 'usings'
            IDictionaryEnumerator en;
            // The first enumerator is overwritten straight away, so only Usings are emitted here.
            // Hashtable order is undefined, so the order of the using lines can vary.
            en = Assemblies.GetEnumerator();
            en = Usings.GetEnumerator();
            while (en.MoveNext())
            {
                StrCode.AppendLine("using " + en.Value.ToString() + ";");
            }

            //Sets the namespace and class
            StrCode.AppendLine("using NORRARIO;");
            // The project name becomes the namespace and must be a valid identifier.
            StrCode.AppendLine("namespace " + project);
            StrCode.AppendLine("{");
            StrCode.AppendLine("public class DynamicClass {");
            StrCode.AppendLine("public bool IsDynamicScript{");
            StrCode.AppendLine("     get {");
            StrCode.AppendLine("          return true;");
            StrCode.AppendLine("         } ");
            StrCode.AppendLine("}");
            

            //Add variables
            string strVarType, strVarName;
           
            en = External_Funcs.GetEnumerator();
            while (en.MoveNext())
            {
                strVarName = (string)en.Key;
                DelegatedFunction fn = (DelegatedFunction)en.Value;
                // Each export becomes a public field named after it, starting as null.
                StrCode.AppendLine("public ScriptEngine.DelegatedFunction " + strVarName + "=null;");
            }

            en = GlobalVars.GetEnumerator();
            Type TypeVar;
            while (en.MoveNext())
            {
                strVarName = (string)en.Key;
                TypeVar = (Type)en.Value;

                // Each global becomes a field plus a public property prefixed with "PropertyFunc".
                // For example, DeclareGlobal("rain", typeof(double)) emits "System.Double rain;"
                // and the property "PropertyFuncrain". A default given to DeclareGlobal becomes
                // the field's initial value, e.g. "System.Double rain = 2.5;".
                string strDefault = "";
                if (GlobalVarsDefaults.ContainsKey(strVarName))
                {
                    StringWriter literal = new StringWriter();
                    provider.GenerateCodeFromExpression(new CodePrimitiveExpression(GlobalVarsDefaults[strVarName]), literal, null);
                    strDefault = " = " + literal;
                }
                StrCode.AppendLine("" + TypeVar + " " + strVarName + strDefault + ";");
                StrCode.AppendLine("public " + TypeVar.ToString() + "  PropertyFunc" + strVarName);
                StrCode.AppendLine("{");
                StrCode.AppendLine("    get { return " + strVarName + "; }");
                StrCode.AppendLine("    set { " + strVarName + "=value; }");
                StrCode.AppendLine("}");
            }

            // The script body goes after the generated members, inside DynamicClass.
            StrCode.AppendLine(this.StrCode);
            //Close the class
            StrCode.AppendLine(" }");//Dynamic class
            StrCode.AppendLine("}");//End-class


            //Start-Compile
            Parameters.ReferencedAssemblies.Add("NORRARIO.dll");
            // Overrides the constructor setting, so warnings alone do not fail the compile.
            Parameters.TreatWarningsAsErrors = false;
            Parameters.GenerateInMemory = false;
            Parameters.OutputAssembly = outputFilename;
            en = Assemblies.GetEnumerator();
            while (en.MoveNext())
            {

                Parameters.ReferencedAssemblies.Add(en.Value.ToString());
            }
            CompilerResults results = provider.CompileAssemblyFromSource(Parameters, StrCode.ToString());
            string RESULT = "";
            foreach (string lin in results.Output)
            {
                RESULT = RESULT + lin + "\r\n";

            }
            // Errors also contains warnings. Only real errors show this dialog and skip the run step.
            if (results.Errors.HasErrors)
            {
                string errormsg = "Compile failed; see the compiler error details for '" + results.PathToAssembly + "' \r\n";
  
                foreach (CompilerError error in results.Errors)
                {
                    errormsg = errormsg + System.Environment.NewLine + error.ToString();
                   
                }
                MessageBox.Show(errormsg, "Compile Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            else
            {

                // The compiler writes outputFilename. It runs only if a file exists at that path.
                if (runAfter)
                {
                    try
                    {
                        // Start the child process. 

                        if (!File.Exists(outputFilename))
                        {

                            MessageBox.Show(string.Format("Can't find {0}", outputFilename), "Missing EXE.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        ProcessStartInfo proc = new ProcessStartInfo();
                        proc.FileName = outputFilename;
                        
                        // Starts the process and returns at once without waiting for it to exit.
                        Process.Start( proc);

                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(string.Format("Error while executing {0}", outputFilename) + e.ToString(), "Can't execute.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show("build finished successfully!");
                }


            }
            
        }

        /// <summary>
        /// Only suppresses finalization. There are no resources held here to release.
        /// </summary>
        public void Dispose()
        {

            GC.SuppressFinalize(this);

        }
    }


}
