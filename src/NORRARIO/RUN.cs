using NORRARIO.Units;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NORRARIO
{
    /// <summary>
    /// Evaluates expressions on one shared interpreter, created and reset only on first use. Later
    /// calls keep its state.
    /// </summary>
    public class RUN {
        internal static Interpreter Engin;
        internal static FormVariables formVars;
        public RUN(string expression) {
            if (Engin == null) {
                Engin = new Interpreter();
                Engin.resetall();
            }
            List<string> varray = new List<string>();
            // RESULT is static, so every evaluation overwrites the previous result for all
            // callers. The ref variable list is discarded.
            RESULT = Engin.Eval(expression, ref varray).value;
        }
        public static string RESULT;
        /// <summary>
        /// Lets a plain string be assigned to RUN, which evaluates it immediately.
        /// </summary>
        public static implicit operator RUN(string expression) {
            if (Engin == null) {
                Engin = new Interpreter();
                Engin.resetall();
            }
            return new RUN(expression);
        }
        /// <summary>
        /// A map result comes back as the path of a grid of its own (ResultMap1.asc, ResultMap2.asc,
        /// ... in the working directory), any other result as its value.
        /// </summary>
        public static string FromText(string expression) {
            List<string> varray = new List<string>();
            Engine().ResultMapName = NewResultName();
            Interpreter.VAR result = Engin.Eval(expression, ref varray);
            if (result.type == Interpreter.TYPE.Raster)
                return Engin.GetVariable(result.value, 0, 0).value;
            return result.value;
        }
        static int results;
        internal static string NewResultName() {
            return "ResultMap" + (++results);
        }
        /// <summary>
        /// Registers a grid under its name, so expressions run here can use it.
        /// </summary>
        internal static void Register(string name, string path) {
            Engine().SaveVariable(name, path, Interpreter.TYPE.Raster, 0, 0);
        }
        internal static Interpreter Engine() {
            if (Engin == null) {
                Engin = new Interpreter();
                Engin.resetall();
            }
            return Engin;
        }
    }
}
