/*
 * Turns a directive keyword into a VAR that the caller acts on. Flow words come back as
 * FlowControl or GotoLine values. Queries such as CLOCK, TODAY, DIR and PRINT come back as
 * Strings, and NOT as a Bool. A few directives act directly: EXIT ends the application, HELP shows
 * a message box, PAUSE waits on the console, and TURN ON/OFF store a Bool variable through the
 * interpreter passed in.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace NORRARIO
{
        public  partial class Interpreter
        {
     
            public static class Directives
            {
                /// <summary>
                /// Keywords are matched exactly and case-sensitively. Directives that read
                /// anyarguments[0] need at least one argument; with an empty list the indexer
                /// throws.
                /// </summary>
                internal static VAR ApplyDirective(string DirectivOprate, List<VAR> anyarguments, int CurLine, int CurCol, Interpreter interpreter)
                {
                    VAR v = new VAR(); v.type = TYPE.Void;
                    if (DirectivOprate == "RETURN" || DirectivOprate == "BREAK" || DirectivOprate == "GOTO")
                    {
                        v.type = TYPE.FlowControl;
                    }
                    switch (DirectivOprate)
                    {
                        case "EXIT":
                            // Application.Exit asks the message loops to close; the method still
                            // returns a Void value.
                            Application.Exit();
                            v.type = TYPE.Void;
                            break;
                        case "GOTO":
                            // GOTO and RETURN both return GotoLine with the first argument's value
                            // as the target, replacing the FlowControl type set above.
                            v.type = TYPE.GotoLine;
                            v.value = anyarguments[0].value;
                            break;
                        case "RETURN":
                            v.type = TYPE.GotoLine;
                            v.value = anyarguments[0].value;
                            break;
                        case "BREAK":
                            v.type = TYPE.FlowControl;
                            v.value = "BREAK";
                            break;
                        case "CONTINUE":
                            v.type = TYPE.FlowControl;
                            v.value = "CONTINUE";
                            break;
                        case "ABORT":
                            v.type = TYPE.FlowControl;
                            v.value = "ABORT";
                            break;
                        case "ELSE":
                            // ELSE yields FlowControl with the value "True".
                            v.type = TYPE.FlowControl;
                            v.value = "True";
                            break;
                        case "HELP":
                            MessageBox.Show("Help: You are using NORRARIO");
                            v.type = TYPE.Void;
                            break;
                        case "PRINT":
                            // A variable prints its value.
                            v.value = anyarguments[0].type == TYPE.Unknown ? interpreter.GetVariable(anyarguments[0].value, CurLine, CurCol).value : anyarguments[0].value; v.type = TYPE.String;

                            break;
                        case "RESET":
                           v.type = TYPE.Void;
                            break;
                        case "NOT":
                            // Truthy texts are "1", "True", "T" and "Yes", matched exactly; any
                            // other text counts as false. So NOT "Yes" gives "0", while NOT
                            // "false" or NOT "2" gives "1". Arguments not typed Bool or Double are
                            // treated as variable names and looked up first.
                            if (anyarguments[0].type == TYPE.Bool || anyarguments[0].type == TYPE.Double)
                            {
                                if (anyarguments[0].value == "1" | anyarguments[0].value == "True" || anyarguments[0].value == "T" || anyarguments[0].value == "Yes") { v.value = "0"; } else { v.value = "1"; }

                            }
                            else
                            {
                                v = interpreter.GetVariable(anyarguments[0].value, CurLine, CurCol);
                                if (v.value == "1" | v.value == "True" || v.value == "T" || v.value == "Yes") { v.value = "0"; } else { v.value = "1"; }

                            }
                            v.type = TYPE.Bool;
                            break;
                        case "TURN OFF":
                            // Stores the named variable as Bool "0". The returned type stays Void
                            // from the start of the method.
                            v.value = "0";
                            interpreter.SaveVariable(anyarguments[0].value, "0", TYPE.Bool, CurLine, CurCol);
                            break;
                        case "TURN ON":
                            v.value = "1";
                            interpreter.SaveVariable(anyarguments[0].value, "1", TYPE.Bool, CurLine, CurCol);
                            break;
                        case "THROW ERROR":
                            // Hands the message on as an Error-typed value; nothing is thrown
                            // here.
                            v.value = anyarguments[0].value; v.type = TYPE.Error;

                            break;
                        case "PAUSE":
                            // Blocks until a line is read from the console input.
                            Console.ReadLine();
                            v.value = "";

                            v.type = TYPE.String;

                            break;
                        case "END":
                            v.value = "True"; v.type = TYPE.Void;

                            break;
                        case "CLOCK":
                            DateTime time = DateTime.Now;

                            // 24-hour time with the AM/PM designator appended, formatted by the
                            // current culture.
                            v.value = time.ToString("HH:mm:ss tt");
                            v.type = TYPE.String;
                            break;
                        case "TODAY":

                            DateTime cals = DateTime.Now;
                            // Day name, a comma, then month/day/year. '/' prints as the current
                            // culture's date separator.
                            v.value = cals.DayOfWeek + "," + DateTime.Now.ToString("M/dd/yyyy");
                            v.type = TYPE.String;

                            break;
                        case "CLEAR":

                           v.type = TYPE.Void;

                            break;
                        case "HOLD":

                            // Signals a pause to the caller through the Pause type.
                            v.type = TYPE.Pause;

                            break;
                        case "DIR":
                            // The process's current working directory.
                            v.value = Environment.CurrentDirectory;
                            v.type = TYPE.String;
                            break;

                        // Any keyword without a case returns the initial Void value.
                        default:
                            break;
                    }
                    return v;

                }

            }
          

    }
}
