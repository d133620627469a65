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
        public static string FromText(string expression) {
            if (Engin == null) {
                Engin = new Interpreter();
                Engin.resetall();
            }

            List<string> varray = new List<string>();
            return Engin.Eval(expression, ref varray).value;
        }
    }
}
