/*
 * Defines the interpreter's token vocabulary as string constants, with the tests a parser uses to
 * classify tokens. These tests cover operator and directive membership, operand counts, sign
 * detection, spelling normalisation, and a priority table with associativity rules. Membership is
 * checked against fixed string arrays through Interpreter.Contains; some arrays are public static
 * fields and others are built inside the method that uses them. Precedence combines Priority and
 * IsRightAssociative to decide whether the operator on the stack is applied before the incoming
 * one is pushed. The switch-based and == checks compare exact text, so a token must already be in
 * the listed spelling to match.
 */
using System;
using System.Windows.Forms;

namespace NORRARIO
{
    public partial class Interpreter
    {
        /// <summary>
        /// Forwards to Token.ConvertOperator. Priority calls it through this name to normalise a
        /// token before ranking it.
        /// </summary>
        internal static string ConvertOperator(string operat)
        {
            return Token.ConvertOperator(operat);
        }

        /// <summary>
        /// Value record of the interpreter: the value's text, its TYPE, two flags and a unit
        /// string. Being a struct, it is copied on assignment and when passed by value, so setting
        /// a field on a copy leaves the original as it was.
        /// </summary>
        public struct VAR
        {

            /// <summary>
            /// The flags default to false and the unit to an empty string, so a VAR built from text
            /// and type alone carries nothing else.
            /// </summary>
            public VAR(string _Value, TYPE _Type, bool _IsString = false, bool _IsNubberic = false, string _Unit = "")
            {
                this.value = _Value;
                this.type = _Type;
                this.Isnubberic = _IsNubberic;
                this.Isstring = _IsString;
                this.Unit = _Unit;
            }
            public string value;
            public TYPE type;
            public bool Isnubberic;
            public bool Isstring;
            public string Unit;
        }

        public static partial class Token
        {


            /// <summary>
            /// Priority ranks "(" at 2. UnarySign treats "(" as a point where a sign may start, and
            /// ")" as one where it may not.
            /// </summary>
            public const string Left_Prant = "(", Right_Prant = ")";

            public const string Left_Bracket = "[", Right_Bracket = "]";

            public const string Lef_Brace = "{", Right_Brace = "}";


            /// <summary>
            /// Raises a plain Exception with the given text. Priority uses it for a token it has no
            /// rank for.
            /// </summary>
            public static void ThrowError2(string message)
            {
                throw new Exception(message);
            }
            /// <summary>
            /// UnaryMinus and UnaryPlus are spelled apart from "-" and "+", so a sign gets its own
            /// rank (80 in Priority) and right associativity. None is a single space.
            /// </summary>
            public const string

            Colon = ":",

            Add = "+",

            Divide = "/",

            Multiply = "*",

            Subtract = "-",

            Factorial = "!",

            Mod = "%",

            Less = "<",

            Greater = ">",

            And = "&",

            Or = "|",

            Power = "^",

            Separator = ",",

            Continuation = "_",

            End1 = ";",

            Store = "=",

            UnaryMinus = "u-",

            UnaryPlus = "u+",

            None = " ";


            /// <summary>
            /// The three NotEqual spellings collapse to "!=" in ConvertOperator. The compound
            /// stores are listed in IsRightAssociative and ranked 1 like "=".
            /// </summary>
            public const string
            SingleComment = "#",

            StartComment = "#*",

            EndComment = "*#",

            DivideDivide = "//",

            GreaterGreater = ">>",

            LessOrEq = "<=",

            LessLess = "<<",

            NotEqual = "!=",

            NotEqual1 = "~=",

            NotEqual2 = "<>",

            GreaterOrEq = ">=",



            PlusStore = "+=",

            SubtractStore = "-=",

            PowerStore = "^=",

            MultiplyStore = "*=",

            DivideStore = "/=",

            PercentStore = "%=",

            OrStore = "|=",

            Equality = "==",

            PlusPlus = "++",

            MinusMinus = "--",

            Assign = "=>";


            /// <summary>
            /// directives
            /// </summary>
            public const string 
            Project = "PROJECT", Class = "CLASS",

            //Commands=================================================
            Function = "FUNCTION", Define = "DEFINE", Def = "DEF",
            
            Data = "DATA", Parallel = "PARALLEL", Else = "ELSE", ElseIf = "ELSE IF", Error = "ERROR", Case = "CASE",
            
            Next = "NEXT", While = "WHILE", For = "FOR", ForEach = "FOREACH", Do = "DO",
            
            Struct = "STRUCT", Switch = "SWITCH", Try = "TRY", Catch = "CATCH", Finally = "FINALLY",
            
            Page = "PAGE", Loop = "LOOP", Lock = "LOCK", Private = "Private", Public = "Public",
            
            Comment = "Comment", Empty = "Empty";

            
            //UnaryDirectives==============================
            public const string
            Abs = "ABS", ApplyBracket = "APPLYBRACKET",
            
            Sine = "SIN", Secant = "SEC", Cosecant = "CSC", Cotangent = "COT", Cosine = "COS", Tangent = "TAN", ASine = "ASIN", ACosine = "ACOS", ATangent = "ATAN",
            
            Clip = "CLIP",
            
            Count = "COUNT",
            
            Log = "LOG", Log10 = "LOG10", Ln = "LN",
            
            Exp = "EXP",
            
            IsNullMap = "ISNULL",
            
            Round = "ROUND",
            
            Sign = "SIGN", Sqrt = "SQRT", Root = "ROOT",
            
            Mean = "MEAN", Min = "MIN", Max = "MAX", NewArray = "ARRAY",
            
            Sum = "SUM", SetNULL = "SETNULL",
            
            Enhance = "ENHANCE",
            
            Slope = "SLOPE", XSlope = "XSLOPE", YSlope = "YSLOPE",
            
            Aspect = "ASPECT", Flowdir = "FLOWDIR",
            
            Hillshade = "HILLSHADE", Curvature = "CURVATURE", Shadow = "SHADOW",
            
            Laplace = "LAPLACE",
            
            Smooth = "SMOOTH",
            
            RealArea = "REALAREA";



            //SelfDirectives==================================================
            public const string Abort = "ABORT",
            
            AND = "AND",
            
            OR = "OR",
            
            Help_ = "HELP",
            
            Copy = "COPY",
            
            Print = "PRINT", Turn_on = "TURN ON", Turn_off = "TURN OFF", Throw_Error = "THROW ERROR",
            
            Exit = "EXIT",
            
            Reset = "RESET",
            
            Pause = "PAUSE",
            
            Break = "BREAK",
            
            END = "END",
            
            Clock = "CLOCK", Today = "TODAY", Clear = "CLEAR",
            
            Hold = "HOLD",
            
            Continue = "CONTINUE",
            
            Dir = "DIR", Display = "DISPLAY", Md = "MD", Cd = "CD",
            
            Delete = "DELETE",
            
            Input = "INPUT",
            
            Not = "NOT";





            /// <summary>
            /// IF is listed as a ternary directive, in IsAny, in Function_List and as a block
            /// opener. Priority ranks it 5, beside CASE, whatever its modality.
            /// </summary>
            public const string Return = "RETURN",
            
            GoTo = "GOTO",
            
            IF = "IF";




            /// <summary>
            /// Checks against the Self_Directives field. That list has END but neither AND nor OR,
            /// while IsDirective's own list has AND and OR but no END, so the two tests can
            /// disagree.
            /// </summary>
            public static bool IsCommand(string operat)
            {
                return Interpreter.Contains(operat, Self_Directives);
            }


            /// <summary>
            /// Same membership test as IsUnary, on the Unary_Directives field.
            /// </summary>
            public static bool IsCommandI(string operat)
            {
                return Interpreter.Contains(operat, Unary_Directives);
            }

            /// <summary>
            /// Uses the four-name Binary_Directives field (CLIP, LOG, ROOT, SETNULL), not the wider
            /// list that IsBinary builds, so "+" is false here but true in IsBinary.
            /// </summary>
            public static bool IsCommandII(string operat)
            {
                return Interpreter.Contains(operat, Binary_Directives);
            }

            /// <summary>
            /// IF is the only ternary name.
            /// </summary>
            public static bool IsCommandIII(string operat)
            {
                return Interpreter.Contains(operat, ternary_Directives);
            }

            /// <summary>
            /// These arrays are public static and not readonly, so changing an element changes the
            /// answer of every test that reads the array.
            /// </summary>
            public static string[] Self_Directives = new string[]
            {
                Abort,Break,Continue,Exit,Else,Help_,Reset,Print,Turn_on,Turn_off,Throw_Error,Pause,
                Clock,Today,Clear,Hold,Dir,Display,Md,Cd,Delete,Input,Not,GoTo,Return,END
            };

            /// <summary>
            /// CASE sits among the unary math functions here, so IsUnary and functiontype treat it
            /// as a one-operand function.
            /// </summary>
            public static string[] Unary_Directives = new string[]
            {
                Abs,Sine,Cosine,Tangent,Secant,Cosecant,Cotangent,ASine,ACosine,ATangent,Ln,Log10,Exp,Sqrt,Sign,Round,IsNullMap,
                Enhance,Slope,XSlope,YSlope,Aspect,Flowdir,Hillshade,Curvature,Shadow,Laplace,Smooth,RealArea,Case
            };

            public static string[] Binary_Directives = new string[] { Clip, Log, Root, SetNULL };

            public static string[] ternary_Directives = new string[] { IF };

            /// <summary>
            /// Union of the function names: the names from IsAny without FOR and FOREACH, the four
            /// binary directives, and every unary directive. IsFunction1 checks against it.
            /// </summary>
            public static string[] Function_List = new string[]
            {
                ApplyBracket,Mean,Max,Min,Sum,Count,NewArray,IF,Clip,Log,Root,SetNULL,
                Abs,Sine,Cosine,Tangent,Secant,Cosecant,Cotangent,ASine,ACosine,ATangent,Ln,Log10,Exp,Sqrt,Sign,Round,IsNullMap,
                Enhance,Slope,XSlope,YSlope,Aspect,Flowdir,Hillshade,Curvature,Shadow,Laplace,Smooth,RealArea,Case
            };

            public static bool IsUnary(string operat)
            {
                return Interpreter.Contains(operat, Unary_Directives);
            }

            public static bool IsTernary(string operat)
            {
                return Interpreter.Contains(operat, ternary_Directives);
            }

            /// <summary>
            /// The function kind of a name, tried in the same order as GetTokenType; None when the
            /// name is no function.
            /// </summary>
            public static TokenType functiontype(string op)
            {
                // Order settles overlaps: IF is both Any and ternary and comes back Any. "LOG" is
                // Binary while "LOG10" is Unary, and "+" is Binary because IsBinary lists the
                // arithmetic operators.
                if (IsAny(op)) return TokenType.Any;
                if (IsBinary(op)) return TokenType.Binary;
                if (IsTernary(op)) return TokenType.Ternary;
                if (IsUnary(op)) return TokenType.Unary;
                return TokenType.None;
            }

            /// <summary>
            /// A "+" or "-" is a sign when the token before it is "(", ",", a directive or an
            /// operator that still waits for its right operand (not ")" and not the postfix "!",
            /// "++" and "--").
            /// </summary>
            public static bool UnarySign(string previoustoken)
            {
                // A directive before the sign makes it a sign, so in PRINT -3 the minus is a sign.
                if (previoustoken == Left_Prant || previoustoken == Separator || IsDirective(previoustoken))
                    return true;
                // An empty previous token gives false, so this method alone does not mark a sign
                // at the very start of a token stream.
                if (previoustoken.Length == 0 || previoustoken == Right_Prant || previoustoken == Factorial || previoustoken == PlusPlus || previoustoken == MinusMinus)
                    return false;
                // Any other token counts only when each character is an operator character and
                // none is a space: "*" or "==" give true, "x" or "3" give false. Because
                // IsOperator includes "]" and "}", those closers also give true.
                foreach (char c in previoustoken)
                    if (c == ' ' || !IsOperator(c))
                        return false;
                return true;
            }

            /// <summary>
            /// How many operands a directive takes from the stack, never more than the stack holds.
            /// </summary>
            public static int getArgNo(string directive, int stackcount)
            {
                // Only the listed directives take an operand. Math.Min caps it at the stack size,
                // so PRINT gets 0 with nothing pushed and 1 with three values pushed; every other
                // directive gets 0.
                switch (directive)
                {
                    case Print: case GoTo: case Return: case Not: case Turn_on: case Turn_off: case Throw_Error:
                    case Display: case Md: case Cd: case Delete: case Input:
                        return Math.Min(1, stackcount);
                    default:
                        return 0;
                }
            }

            /// <summary>
            /// Spelling variants become the one form the evaluator knows; anything else, the compound
            /// assignments included, keeps its text.
            /// </summary>
            public static string ConvertOperator(string operat)
            {
                // The switch compares exact text, so "and" or "Or" pass through unchanged. Only
                // the upper-case words and the doubled symbols map to "&" and "|".
                switch (operat)
                {
                    case NotEqual1: case NotEqual2: return NotEqual;
                    case AND: case "&&": return And;
                    case OR: case "||": return Or;
                    default: return operat;
                }
            }

            public static bool IsRightAssociative(string operat)
            {
                // Right associativity makes 2^3^2 group as 2^(3^2) and a = b = c as a = (b = c).
                // "==" and the other comparisons are not listed, so they group left to right.
                string[] RightAssociative = new string[]
                {
                    UnaryMinus,UnaryPlus,Power,Store,Assign,PlusStore,SubtractStore,PowerStore,MultiplyStore,DivideStore,PercentStore,OrStore
                };
                return Interpreter.Contains(operat, RightAssociative);
            }

            public static bool IsUnaryOperator(string operat)
            {
                // Covers the prefix signs and the postfix "!", "++" and "--". The postfix three
                // are also the tokens after which UnarySign refuses a sign.
                return operat == UnaryMinus || operat == UnaryPlus || operat == Factorial || operat == PlusPlus || operat == MinusMinus;
            }



            /// <summary>
            /// A higher number binds tighter; Precedence compares these numbers for the incoming
            /// and the stacked operator.
            /// </summary>
            private static int Priority(TokenInfo op)
            {
                // Normalising first lets "~=" or "<>" rank as "!=", and "&&" rank as "&".
                op.Token = Interpreter.ConvertOperator(op.Token);

                // IF and CASE are tested before modality, so they rank 5 even when typed as
                // function tokens. That puts them above "(", the assignments and ",", and below
                // every logical, comparison and arithmetic operator.
                if (op.Token == IF || op.Token == Case)
                {
                    return 5;
                }
                else if ((op.Modality == TokenType.Constant)
                  || (op.Modality == TokenType.Binary)
                  || (op.Modality == TokenType.Directive)
                  || (op.Modality == TokenType.Ternary)
                  || (op.Modality == TokenType.Unary)
                  || (op.Modality == TokenType.PropertiMethod))
                {
                    // Function, directive, constant and property-or-method tokens all get 100,
                    // above every operator rank in the table below.
                    return 100;
                }
                else
                    switch (op.Token.ToString())
                    {
                        // Separators and "$" rank lowest of all.
                        case ",": return 0;

                        case "$": return 0;

                        case "=": return 1;
                         
                        case Assign: return 1;

                        case OrStore: 

                        case SubtractStore: 

                        case PercentStore: case MultiplyStore: case PowerStore: case PlusStore: case DivideStore: return 1;

                        case "(": return 2;

                        case "|":                       
                            return 10;

                        case "&": return 20;

                        // "==" ranks 30, below "!=" and the relational operators at 40, so a < b
                        // == c < d groups as (a < b) == (c < d).
                        case Equality:
                            return 30;
                        case NotEqual:                        
                        case "<":
                        case ">":
                        case GreaterOrEq:
                        case LessOrEq:
                            return 40;

                        case LessLess:
                        case GreaterGreater:

                            return 50;
                        // Binary minus and plus share 60 and are left associative, so a - b + c
                        // groups as (a - b) + c.
                        case "-":
                        
                            return 60;

                        case "+":                           
                            return 60;                        

                        case "/":                        
                            return 70;
                        case DivideDivide:
                         case "*":                        
                        case "%":
                            return 70;


                        case "^":                            
                            return 80;
                        // Signs share 80 with "^". Since "^" is right associative, an incoming "^"
                        // does not pop a stacked sign, so -2^2 gives -(2^2) = -4.
                        case UnaryMinus:
                        case UnaryPlus:
                            return 80;
                        // Increment and decrement rank 90 and factorial 95, the tightest binding
                        // operators.
                        case MinusMinus:
                        case PlusPlus:
                            return 90;

                        case "!":                            
                            return 95;

                        // A token whose modality is none of those above and whose text is missing
                        // from this table, such as ":" or "?", throws through ThrowError2.
                        default:
                            Token.ThrowError2("Priority is not setted for ' " + op.Token + " ' becuase it is not supported!");
                            return -100;


                    }
            }

            /// <summary>
            /// True means the stacked operator (lastoperat) is applied before thisoperat is pushed.
            /// A directive on the stack yields only to another directive. Example: with "-"
            /// stacked, an incoming "-" gives true, so a - b - c runs as (a - b) - c; "=" against
            /// "=" gives false, so the new one waits.
            /// </summary>
            public static bool Precedence(TokenInfo  thisoperat,TokenInfo lastoperat)
            {
                #region Precedence_Rules
                if(lastoperat.Modality==TokenType.Directive)
                {
                    if(thisoperat.Modality ==TokenType.Directive)
                    {
                        return true;
                    }
                    return false;
                }

                // This rule runs before Priority is called, so two equal left-associative tokens
                // yield without consulting the rank table.
                if ((thisoperat.Token == lastoperat.Token) && !IsRightAssociative(thisoperat.Token))
                    return true;
                // operator as equal priority as the stack operator and has left-associativeness
                // evaluate precesdence on operator as stack operator
                if ((Priority(thisoperat) <=Priority(lastoperat)) && !IsRightAssociative(thisoperat.Token))
                    return true;
                // operator has higber priority as the stack operator and is right associative *
                // perform operator as stack operator before placing this operator on the stack
                if ((Priority(thisoperat) < Priority(lastoperat)) && IsRightAssociative(thisoperat.Token))
                    return true;
                else
                    return false;
                #endregion
            }


            /// <summary>
            /// Builds a local list that hides the Binary_Directives field: the four binary
            /// directives plus arithmetic, shift, comparison and compound-assignment operators.
            /// "=", "&amp;", "|" and "=&gt;" are not in it, so functiontype gives them None.
            /// </summary>
            public static bool IsBinary(string operat)
            {
                string[] Binary_Directives = new string[]
                {
                 Clip,Multiply,Divide,Subtract,Add,Power,Log,Root,Mod,Less,Greater,
                 GreaterGreater,LessOrEq,LessLess,NotEqual,GreaterOrEq,PlusStore,SubtractStore,PowerStore,MultiplyStore,DivideDivide,PercentStore,OrStore,
                 Equality,SetNULL
                };

               return Interpreter.Contains(operat, Binary_Directives);
            }



            /// <summary>
            /// FOR and FOREACH take three operands; IF, WHILE, SWITCH and DO take one; anything
            /// else takes 0. The names with a nonzero count are the six that IsBlockAny accepts.
            /// </summary>
            internal static int NoOfAnyArgs(string strline)
            {
                switch (strline)
                {
                    case IF:
                        return 1;
                    case While:
                        return 1;
                    case ForEach:
                        return 3;
                    case For:
                        return 3;
                    case Switch:
                        return 1;
                    case Do:
                        return 1;
                    default:
                        return 0;
                }


            }


            public static bool IsLogical(string operat)
            {
                // Only comparisons count as logical; "&" and "|" do not. NotEqual is the "!="
                // spelling, so "~=" or "<>" must pass through ConvertOperator first to be
                // recognised.
                if (
                    (operat == Less) ||
                    (operat == Greater) ||
                    (operat == LessOrEq) ||
                    (operat == NotEqual) ||
                    (operat == GreaterOrEq) ||
                    (operat == Equality))
                {
                    return true;
                }
                return false;
            }


            public static bool IsOperator(char nextchar)
            {
                // A space counts as an operator character, as do the brackets, "$", "?" and "~".
                // Letters, digits, ".", "_" and "#" do not, so a continuation "_" or a comment "#"
                // is not an operator character here.
                char[] operators = new char[]
                          { '=', '<', '>', '+', '-', '*',
                            ':', '%', '^', '/',
                            '!', '|', '&', '?', ' ', '~',
                            ',', ';', '(', ')',
                            '[', ']', '{', '}', '$'
                          };

                return Interpreter.ContainsChar(nextchar, operators);
            }

            public static bool IsNumbericChr(char charin)
            {
                // char.IsNumber also accepts non-ASCII numeric characters such as superscript
                // digits. "." is allowed but "," and "-" are not, so a number scanned with this
                // stops at a sign or a comma.
                if (char.IsNumber(charin) || charin == '.')
                {
                    return true;
                }
                return false;
            }





            public static bool IsFunction1(string op)
            {
                return Interpreter.Contains(op, Function_List);
            }


            /// <summary>
            /// The list matches the start of Function_List plus FOR and FOREACH, so functiontype
            /// types those two loop words as Any.
            /// </summary>
            public static bool IsAny(string op)
            {
                string[] AnyArray = new string[]
                {
                        ApplyBracket,Mean,Max,Min,Sum,
                        Count,NewArray,IF,For,ForEach
                };
                return Interpreter.Contains(op, AnyArray);


            }

            public static bool IsDirective(string op)
            {
                // UnarySign consults this list. It includes AND and OR, so a sign may follow those
                // words, and it leaves out END.
                string[] Self_CommandList = new string[]
                {
                  Abort,AND,Break,Continue,AND,
                  Exit,Else,Help_,Reset,Print,Turn_on,Turn_off,Throw_Error,Pause,
                  Clock,Today,Clear,Hold,Dir,Display,Md,Cd,Delete,Input,Not,GoTo,OR,Return
                };

               return Interpreter.Contains(op, Self_CommandList);
            }

            public static bool IsBlockCloser(string strline)
            {
                // Only END and NEXT close a block, and the match is exact, so "end" does not.
                if ((strline == END) || (strline == Next))
                {
                    return true;
                }
                return false;
            }


            public static bool IsElseCase(string strline)
            {
                // ELSE IF is matched as one string with a single space, so two spaces between the
                // words do not count as an else case.
                if ((strline == ElseIf) || (strline == Else) || (strline == Case))
                {
                    return true;
                }
                return false;
            }


            internal static bool IsBlockAny(string strline)
            {
                switch (strline)
                {
                    case IF:
                        return true;
                    case While:
                        return true;
                    case ForEach:
                        return true;
                    case For:
                        return true;
                    case Switch:
                        return true;
                    case Do:
                        return true;
                    default:
                        return false;
                }

            }
        }
    }
}
