/*
 * Turns a line's tokens into a value. GetTokenType and extractvar sort raw words into typed
 * tokens. Postfix reorders a token list into postfix order with a shunting-yard style operator
 * stack, counting function arguments and raising syntax errors along the way. Parse then evaluates
 * that postfix list on an operand stack, handing work to function, directive, operator, assignment
 * and unit-definition handlers. Parse depends on the NoOfArg counts and Unit tokens that Postfix
 * sets, so Postfix must run first. Variables go through the shared store (GetVariable,
 * SaveVariable), and raster results pass through temporary names of the form $Temp_line_col$
 * before they are renamed or copied to files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Runtime.CompilerServices;



namespace NORRARIO
{
    public partial class Interpreter
    {
        
        /// <summary>
        /// Splits a trimmed piece of text into at most two typed tokens. Every token gets
        /// positionofend as its PosOfend, and positionofstart is not read. A single word, or a
        /// two-word phrase that Token recognises as a whole, gives one token. Other two-word text
        /// gives one token per word. Empty text, or text with more than two parts, gives an empty
        /// list.
        /// </summary>
        public List<TokenInfo> extractvar(string currenToken, int positionofend, int positionofstart)
        {
            List<TokenInfo> tempToken = new List<TokenInfo>();
            tempToken.Clear();
            TokenInfo tempvar = new TokenInfo();
            int tlength = positionofend - currenToken.Length + 1;
            currenToken = currenToken.Trim();
            // Each pair of spaces is collapsed to one before splitting. For example, "sin  x"
            // becomes "sin x" and splits into two parts, so lens is 2.
            string[] ssplit = currenToken.Replace("  ", " ").Split(' ');
            int lens = ssplit.Length;
            // A single word is typed by GetTokenType, which checks the function categories, then
            // directives, then numbers, and falls back to Variable.
            if (currenToken.Length >= 1 & lens == 1)
            {
                currenToken = currenToken.TrimStart().TrimEnd();
                tlength = tlength + currenToken.Length;
                tempvar.Token = currenToken.Replace(" ", "");
                tempvar.PosOfend = positionofend;
                tempvar.Modality = GetTokenType(currenToken.TrimStart().TrimEnd());
                tempToken.Add(tempvar);
            }
            else if (currenToken.Length >= 1 & lens == 2)
            {
                tempvar.PosOfend = positionofend;
                // The whole two-word text is tried first as one function or directive name, so a
                // multi-word name stays one token and returns at once.
                if (Token.IsAny(currenToken))
                {
                    tempvar.Token = currenToken;
                    tempvar.Modality = TokenType.Any;
                    tempToken.Add(tempvar);
                    return tempToken;
                }
                else if (Token.IsBinary(currenToken))
                {
                    tempvar.Token = currenToken;
                    tempvar.Modality = TokenType.Binary;
                    tempToken.Add(tempvar);
                    return tempToken;
                }
                else if (Token.IsTernary(currenToken))
                {
                    tempvar.Token = currenToken;
                    tempvar.Modality = TokenType.Ternary;
                    tempToken.Add(tempvar);
                    return tempToken;
                }
                else if (Token.IsUnary(currenToken))
                {
                    tempvar.Token = currenToken;
                    tempvar.Modality = TokenType.Unary;
                    tempToken.Add(tempvar);
                    return tempToken;
                }
                else if (Token.IsDirective(currenToken))
                {
                    tempvar.Token = currenToken;
                    tempvar.Modality = TokenType.Directive;
                    tempToken.Add(tempvar);
                    return tempToken;
                }
                else if (Token.functiontype(currenToken) == TokenType.None & !Token.IsDirective(currenToken))
                {
                    if (Token.IsAny(ssplit[0]))
                    {
                        tempvar.Token = ssplit[0];
                        tempvar.Modality = TokenType.Any;
                        // An Any-type word is added only when it is neither empty nor a single
                        // space.
                        if (tempvar.Token != "" & tempvar.Token != " ")
                        {
                            tempToken.Add(tempvar);
                        }
                    }
                    else if (Token.IsBinary(ssplit[0]))
                    {
                        tempvar.Token = ssplit[0];
                        tempvar.Modality = TokenType.Binary;
                        tempToken.Add(tempvar);
                    }
                    else if (Token.IsTernary(ssplit[0]))
                    {
                        tempvar.Token = ssplit[0];
                        tempvar.Modality = TokenType.Ternary;
                        tempToken.Add(tempvar);
                    }
                    else if (Token.IsUnary(ssplit[0]))
                    {
                        tempvar.Token = ssplit[0];
                        tempvar.Modality = TokenType.Unary;
                        tempToken.Add(tempvar);
                    }
                    else if (Token.IsDirective(ssplit[0]))
                    {
                        tempvar.Token = ssplit[0];
                        tempvar.Modality = TokenType.Directive;
                        tempToken.Add(tempvar);
                    }
                    else
                    {
                        tempvar.Token = ssplit[0].TrimStart().TrimEnd();
                        tempvar.Modality = GetTokenType(ssplit[0].TrimStart().TrimEnd());
                        tempToken.Add(tempvar);
                    }
                    // The second word goes through the same chain as the first. Its last branch
                    // types plain words (numbers or variables) through GetTokenType.
                    if (Token.IsAny(ssplit[1]) & ssplit.Length > 1)
                    {
                        tempvar.Token = ssplit[1];
                        tempvar.Modality = TokenType.Any;
                        if (tempvar.Token != "" & tempvar.Token != " ")
                        {
                            tempToken.Add(tempvar);
                        }
                    }
                    else if (Token.IsBinary(ssplit[1]) & ssplit.Length > 1)
                    {
                        tempvar.Token = ssplit[1];
                        tempvar.Modality = TokenType.Binary;
                        tempToken.Add(tempvar);
                    }
                    else if (Token.IsTernary(ssplit[1]) & ssplit.Length > 1)
                    {
                        tempvar.Token = ssplit[1];
                        tempvar.Modality = TokenType.Ternary;
                        tempToken.Add(tempvar);
                    }
                    else if (Token.IsUnary(ssplit[1]) & ssplit.Length > 1)
                    {
                        tempvar.Token = ssplit[1];
                        tempvar.Modality = TokenType.Unary;
                        tempToken.Add(tempvar);
                    }
                    else if (Token.IsDirective(ssplit[1]) & ssplit.Length > 1)
                    {
                        tempvar.Token = ssplit[1];
                        tempvar.Modality = TokenType.Directive;
                        tempToken.Add(tempvar);
                    }
                    else if (Token.functiontype(ssplit[1]) == TokenType.None & !Token.IsDirective(ssplit[1]) & ssplit.Length > 1)
                    {
                        tempvar.Token = ssplit[1].TrimStart().TrimEnd();
                        tempvar.Modality = GetTokenType(ssplit[1].TrimStart().TrimEnd());
                        tempToken.Add(tempvar);
                    }
                }
            }
            // Falls through with an empty list for empty text or text that splits into more than
            // two parts.
            return tempToken;
        }
        
        /// <summary>
        /// Classifies a single word by testing, in this order: Any, Binary, Ternary, Unary,
        /// Directive, number. Anything left over is a Variable. For example, "3.5" gives Number and
        /// "x1" gives Variable, unless Token lists either one as a function.
        /// </summary>
        public TokenType GetTokenType(string Token1)
        {
            TokenType tok = TokenType.Variable;
            double tt;
            if (Token.IsAny(Token1))
            {
                tok = TokenType.Any;
            }
            else if (Token.IsBinary(Token1))
            {
                tok = TokenType.Binary;
            }
            else if (Token.IsTernary(Token1))
            {
                tok = TokenType.Ternary;
            }
            else if (Token.IsUnary(Token1))
            {
                tok = TokenType.Unary;
            }
            else if (Token.IsDirective(Token1))
            {
                tok = TokenType.Directive;
            }
            else if (Double.TryParse(Token1, out tt))
            {
                tok = TokenType.Number;
            }
            else
            {
                tok = TokenType.Variable;
            }
            return tok;
        }
        
        /// <summary>
        /// Raises a plain Exception built from the message alone. The process name, line, column
        /// and expression arguments do not become part of it.
        /// </summary>
        private void ThrowError(string message, string proccessname, int CurLine, int CurCol, string inputexpress = "")
        {
            throw (new Exception(message));
        }
        
        /// <summary>
        /// Debug view for Postfix. It lists the operator stack (enumerated top first) and the input
        /// tokens, each as Token[Modality], in a message box.
        /// </summary>
        public void show(List<TokenInfo> PostfixTokens, Stack<TokenInfo> PostfixStack, string tok)
        {
            string mg = ("Stack: ");
            string mg1 = "Tokens: ";
            foreach (TokenInfo item in PostfixStack)
            {
                mg = (mg + " " + item.Token + "[" + item.Modality + "]");
            }
            foreach (TokenInfo item in PostfixTokens)
            {
                mg1 = (mg1 + " " + item.Token + "[" + item.Modality + "]");
            }
            
            MessageBox.Show(mg + "\n" + mg1);
        }
        
        /// <summary>
        /// Converts an infix token list to postfix with an operator stack. For each function it
        /// also counts the arguments found between its parentheses, checks that count with
        /// NoOfArgument and stores it in the function token's NoOfArg. Leading or sign-position '+'
        /// and '-' become "u+" and "u-". A string, or a known unit name, that follows a number or
        /// variable becomes a Unit token. Unbalanced parentheses, and a function with no '(' after
        /// it, raise errors.
        /// </summary>
        public List<TokenInfo> Postfix(List<TokenInfo> InputTokens, int CurrentLine)
        {
            string ot = "";
            List<TokenInfo> Output = new List<TokenInfo>();
            Stack<TokenInfo> operatorStack = new Stack<TokenInfo>();
            // One counter per open function, pushed when the function token arrives and popped at
            // its closing ')'. It holds the number of arguments completed so far.
            Stack<int> arg_count = new Stack<int>();
            // Runs parallel to arg_count. Each entry is true once something has appeared in the
            // current argument slot, so an empty slot such as "f()" adds nothing to the count.
            Stack<bool> addArg_count = new Stack<bool>();
            // One entry per '(' saying whether that parenthesis opens a function call. Each ')'
            // pops the entry of its matching '('.
            Stack<bool> checkforarg = new Stack<bool>();
            int i = 0;
            // A blank placeholder, so the previous-token tests on the first token compare against
            // a non-function, non-string token.
            TokenInfo previuoustoken = new TokenInfo();
            previuoustoken.Token = " ";
            foreach (TokenInfo token in InputTokens)
            {
                i = i + 1;
                TokenInfo token1 = new TokenInfo();
                // When ShowPRNstages is set, a message box appears for every input token before it
                // is processed.
                if (ShowPRNstages)
                {
                    show(InputTokens, operatorStack, token.Token);
                }
                // Blank tokens are skipped, but i has already counted them. A blank first token
                // therefore means the next token is no longer treated as the first.
                if (token.Token.TrimStart().TrimEnd().Length > 0)
                {
                    // A '+' or '-' that opens the expression is a sign. Only the text changes;
                    // Modality and NoOfArg are copied across.
                    if (token.Modality != TokenType.String & token.Token == "-" & i == 1)
                    {
                        token1.Modality = token.Modality;
                        token1.NoOfArg = token.NoOfArg;
                        token1.Token = "u-";
                    }
                    else if (token.Modality != TokenType.String & token.Token == "+" & i == 1)
                    {
                        token1.Modality = token.Modality;
                        token1.NoOfArg = token.NoOfArg;
                        token1.Token = "u+";
                    }
                    else if (previuoustoken.Modality != TokenType.String & token.Modality != TokenType.String & i > 1 & token.Token == "-" & Token.UnarySign(previuoustoken.Token))
                    {
                        token1.Modality = token.Modality;
                        token1.NoOfArg = token.NoOfArg;
                        token1.Token = "u-";
                    }
                    else if (previuoustoken.Modality != TokenType.String & token.Modality != TokenType.String & i > 1 & token.Token == "+" & Token.UnarySign(previuoustoken.Token))
                    {
                        token1.Modality = token.Modality;
                        token1.NoOfArg = token.NoOfArg;
                        token1.Token = "u+";
                    }
                    else if ((token.Modality == TokenType.String || (token.Modality == TokenType.Variable && IsUnit(token.Token))) & (previuoustoken.Modality == TokenType.Number | previuoustoken.Modality == TokenType.Variable))
                    {
                        token1.Modality = TokenType.Unit;
                        token1.NoOfArg = 1;
                        token1.Token = token.Token;
                    }
                    else
                    {
                        token1 = token;
                    }
                    // A function name must be followed directly by '('. This check looks back at
                    // the previous token, so it fires on the token after the function.
                    if (i > 1 && (previuoustoken.Modality == TokenType.Any | previuoustoken.Modality == TokenType.Unary | previuoustoken.Modality == TokenType.Binary | previuoustoken.Modality == TokenType.Ternary) && token.Token != "(")
                    {
                        ThrowError("Syntax error:expecting  parenthesis after '" + previuoustoken.Token + "' function", "primaryParsing", CurrentLine, previuoustoken.PosOfend);
                    }
                    else if (i == InputTokens.Count)
                    {
                        if (token.Modality == TokenType.Any | token.Modality == TokenType.Unary | token.Modality == TokenType.Binary | token.Modality == TokenType.Ternary)
                        {
                            ThrowError("Syntax error:expecting  parenthesis after '" + token.Token + "' function", "primaryParsing", CurrentLine, previuoustoken.PosOfend);
                        }
                    }
                    if (i >= 1)
                    {
                        previuoustoken = token;
                    }
                    // Operands go straight to output. Inside a function call they mark the current
                    // argument slot as filled.
                    if (token1.Modality == TokenType.Number)
                    {
                        Output.Add(token1);
                        if (arg_count.Count >= 1 & addArg_count.Count >= 1)
                        {
                            addArg_count.Pop();
                            addArg_count.Push(true);
                        }
                    }
                    else if (token1.Modality == TokenType.Variable)
                    {
                        Output.Add(token1);
                        if (arg_count.Count >= 1 & addArg_count.Count >= 1)
                        {
                            addArg_count.Pop();
                            addArg_count.Push(true);
                        }
                    }
                    else if (token1.Modality == TokenType.Properites)
                    {
                        Output.Add(token1);
                        if (arg_count.Count >= 1 & addArg_count.Count >= 1)
                        {
                            addArg_count.Pop();
                            addArg_count.Push(true);
                        }
                    }
                    else if (token1.Modality == TokenType.String)
                    {
                        Output.Add(token1);
                        if (arg_count.Count >= 1 & addArg_count.Count >= 1)
                        {
                            addArg_count.Pop();
                            addArg_count.Push(true);
                        }
                    }
                    else if (token1.Modality == TokenType.Unit)
                    {
                        Output.Add(token1);
                    }
                    else if (token1.Modality == TokenType.Unary)
                    {
                        operatorStack.Push(token1);
                        if (addArg_count.Count >= 1)
                        {
                            addArg_count.Pop();
                            addArg_count.Push(true);
                        }
                        arg_count.Push(0);
                        addArg_count.Push(false);
                    }
                    else if (token1.Modality == TokenType.Binary)
                    {
                        operatorStack.Push(token1);
                        if (addArg_count.Count >= 1)
                        {
                            addArg_count.Pop();
                            addArg_count.Push(true);
                        }
                        arg_count.Push(0);
                        addArg_count.Push(false);
                    }
                    else if (token1.Modality == TokenType.Ternary)
                    {
                        operatorStack.Push(token1);
                        if (addArg_count.Count >= 1)
                        {
                            addArg_count.Pop();
                            addArg_count.Push(true);
                        }
                        arg_count.Push(0);
                        addArg_count.Push(false);
                    }
                    else if (token1.Modality == TokenType.Any)
                    {
                        operatorStack.Push(token1);
                        if (addArg_count.Count >= 1)
                        {
                            addArg_count.Pop();
                            addArg_count.Push(true);
                        }
                        arg_count.Push(0);
                        addArg_count.Push(false);
                    }
                    else if (token1.Modality == TokenType.PropertiMethod)
                    {
                        operatorStack.Push(token1);
                        if (addArg_count.Count >= 1)
                        {
                            addArg_count.Pop();
                            addArg_count.Push(true);
                        }
                        arg_count.Push(0);
                        addArg_count.Push(false);
                    }
                    else if (token1.Modality == TokenType.Directive)
                    {
                        operatorStack.Push(token1);
                    }
                    else if (token1.Modality == TokenType.Operator)
                    {
                        // A comma ends one argument. If the slot was filled, the innermost
                        // function's count goes up by one and the slot starts empty again.
                        if (token1.Token == ",")
                        {
                            if (operatorStack.Count == 0)
                            {
                                ThrowError("Syntax error:mismatched parenthesis", "primaryParsing", CurrentLine, token1.PosOfend);
                            }
                            if (addArg_count.Count >= 1)
                            {
                                bool bbbb = addArg_count.Pop();
                                if (bbbb)
                                {
                                    arg_count.Push(arg_count.Pop() + 1);
                                }
                                addArg_count.Push(false);
                            }
                            // Operators of the finished argument are moved to output, down to the
                            // call's '('.
                            while (operatorStack.Count >= 1 && operatorStack.Peek().Token != "(")
                            {
                                Output.Add(operatorStack.Pop());
                            }
                            // A comma outside any function call goes to the output as an operator.
                            // Parse passes it to CallOprators, which drops one operand for it.
                            if (addArg_count.Count == 0 & Output.Count >= 1)
                            {
                                if (Output[Output.Count - 1].Token != "(" | Output[Output.Count - 1].Token != "[")
                                {
                                    Output.Add(token1);
                                }
                            }
                        }
                        else if (token1.Token == "(")
                        {
                            TokenInfo tok = new TokenInfo();
                            if (operatorStack.Count >= 1)
                            {
                                tok = operatorStack.Peek();
                                if (tok.Modality == TokenType.Any | tok.Modality == TokenType.Unary | tok.Modality == TokenType.Binary | tok.Modality == TokenType.Ternary)
                                {
                                    checkforarg.Push(true);
                                }
                                else
                                    checkforarg.Push(false);
                            }
                            else
                                checkforarg.Push(false);
                            operatorStack.Push(token1);
                        }
                        else if (token1.Token == "=" | token1.Token == "=>")
                        {
                            operatorStack.Push(token1);
                        }
                        else if (token1.Token == ")")
                        {
                            if (operatorStack.Count == 0)
                            {
                                ThrowError("Syntax error:mismatched parenthesis", "primaryParsing", CurrentLine, token1.PosOfend);
                            }
                            // The last argument has no comma after it, so a filled slot is counted
                            // here. For "MAX(a, b)" the comma brings the count to 1 and this step
                            // brings it to 2.
                            if (addArg_count.Count >= 1 & checkforarg.Count >= 1 && checkforarg.Peek())
                            {
                                bool geta = addArg_count.Pop();
                                if (geta)
                                {
                                    arg_count.Push(arg_count.Pop() + 1);
                                }
                                addArg_count.Push(geta);
                            }
                            while (operatorStack.Count >= 1 && operatorStack.Peek().Token != "(")
                            {
                                Output.Add(operatorStack.Pop());
                            }
                            // If no '(' remains on the stack, the parenthesis has no opening
                            // partner and an error is raised.
                            if (operatorStack.Count >= 1 && operatorStack.Peek().Token == "(")
                            {
                                operatorStack.Pop();
                            }
                            else if (checkforarg.Count == 0)
                            {
                                ThrowError("Syntax error:mismatched parenthesis- left", "primaryParsing", CurrentLine, token1.PosOfend);
                            }
                            else
                            {
                                ThrowError("Syntax error:mismatched parenthesis- left", "primaryParsing", CurrentLine, token1.PosOfend);
                            }
                            // Defaults to an empty token when the stack is empty, so the directive
                            // test below is false.
                            TokenInfo tok_ = new TokenInfo();
                            if (operatorStack.Count >= 1)
                            {
                                tok_ = operatorStack.Peek();
                            }
                            // A function call, or a directive whose parentheses were not marked as
                            // a call, is closed here: its token moves from the stack to output.
                            // For "MAX(a, b)" the output becomes a b MAX{2}.
                            if (checkforarg.Pop() | tok_.Modality == TokenType.Directive)
                            {
                                TokenInfo pop = operatorStack.Pop();
                                // ROUND(x, digits): with a digit count ROUND runs as a
                                // binary function.
                                if (tok_.Token == Token.Round && arg_count.Peek() == 2)
                                    tok_.Modality = pop.Modality = TokenType.Binary;
                                // The counter popped here is the one pushed when the function
                                // token was seen. That pairing depends on every function push
                                // being matched by this pop. A directive pushes no counter.
                                if (tok_.Modality != TokenType.Directive)
                                {
                                    // Checks the counted arguments against the function's type. It
                                    // then discards this call's counter and slot flag, so the
                                    // enclosing call's entries are on top again.
                                    pop.NoOfArg = NoOfArgument(tok_.Token, tok_.Modality, arg_count.Pop(), CurrentLine, tok_.PosOfend);
                                    addArg_count.Pop();
                                }
                                Output.Add(pop);
                            }
                        }
                        else
                        {
                            if (operatorStack.Count >= 1)
                            {
                                TokenInfo tok1 = token1;
                                TokenInfo stk = operatorStack.Peek();
                                // When a '^' arrives over a stacked '^', the stacked one is output
                                // first. For example, 2^3^4 becomes 2 3 ^ 4 ^.
                                if (stk.Token == tok1.Token & tok1.Token == "^")
                                {
                                    Output.Add(operatorStack.Pop());
                                    if (operatorStack.Count >= 1)
                                    {
                                        stk = operatorStack.Peek();
                                    }
                                }
                                // Token.Precedence decides, for each stacked operator, whether it
                                // goes to output before the new one. stk is refreshed after each
                                // pop.
                                while (operatorStack.Count > 0 && Token.Precedence(tok1, stk))
                                {
                                    Output.Add(operatorStack.Pop());
                                    if (operatorStack.Count > 0)
                                    {
                                        stk = operatorStack.Peek();
                                    }
                                }
                            }
                            operatorStack.Push(token1);
                            // An operator inside a call also marks the current argument slot as
                            // filled.
                            if (arg_count.Count >= 1 & addArg_count.Count >= 1)
                            {
                                addArg_count.Pop();
                                addArg_count.Push(true);
                            }
                        }
                    }
                }
            }
            // Once input ends, the remaining operators go to output. Any leftover parenthesis
            // means the brackets did not balance.
            while (operatorStack.Count > 0)
            {
                TokenInfo tok = operatorStack.Pop();
                if (tok.Token == "(" | tok.Token == ")")
                {
                    ThrowError("Syntax error:mismatched parenthesis", "primaryParsing", CurrentLine, tok.PosOfend);
                }
                else
                {
                    Output.Add(tok);
                }
            }
            foreach (TokenInfo b in Output)
            {
                if (b.NoOfArg > 0)
                {
                    ot = (ot + " " + b.Token + "{" + b.NoOfArg + "}");
                }
                else
                {
                    ot = (ot + " " + b.Token);
                }
            }
            return Output;
        }
        
        /// <summary>
        /// Checks a function's counted arguments against its type. Unary needs exactly 1, Binary 2
        /// and Ternary 3; any other count raises an error. Any and PropertiMethod accept whatever
        /// was counted. Every other type returns 0.
        /// </summary>
        private int NoOfArgument(string FuncName, TokenType Funtype, int CountedArg, int CurLine, int CurCol)
        {
            int NoOFarg = 0;
            if (Funtype == TokenType.Unary)
            {
                if (CountedArg == 1)
                {
                    NoOFarg = 1;
                }
                else
                {
                    ThrowError("An insufficient number of arguments were supplied for " + FuncName + " function(single argument needed)..", "primaryParsing", CurLine, CurCol);
                }
            }
            else if (Funtype == TokenType.Binary)
            {
                if (CountedArg == 2)
                {
                    NoOFarg = 2;
                }
                else
                {
                    ThrowError("An insufficient number of arguments were supplied for " + FuncName + " function(2 arguments needed)..", "primaryParsing", CurLine, CurCol);
                }
            }
            else if (Funtype == TokenType.Ternary)
            {
                if (CountedArg == 3)
                {
                    NoOFarg = 3;
                }
                else
                {
                    ThrowError("An insufficient number of arguments were supplied for " + FuncName + " function(3 arguments needed). ", "primaryParsing", CurLine, CurCol);
                }
            }
            else if (Funtype == TokenType.Any)
            {
                NoOFarg = CountedArg;
            }
            else if (Funtype == TokenType.PropertiMethod)
            {
                NoOFarg = CountedArg;
            }
            return NoOFarg;
        }
        
        /// <summary>
        /// Evaluates a postfix token list on an operand stack and returns the top value. Literals
        /// are pushed as typed VARs, and variables are pushed by name with type Unknown so that
        /// handlers can resolve them or assign to them. Functions pop their operands and push one
        /// result. A function that finds too few operands matches no branch and reaches the final
        /// error branch.
        /// </summary>
        public VAR Parse(List<TokenInfo> PostfixTokens, int CurLine)
        {
            string funcoprate = string.Empty;
            VAR left = new VAR();
            VAR center = new VAR();
            VAR right = new VAR();
            VAR ResultOfOp = new VAR();
            VAR temp = new VAR();
            List<VAR> operands1 = new List<VAR>();
            Stack<VAR> operands = new Stack<VAR>();
            left.Unit = "Unknown";
            center.Unit = "Unknown";
            right.Unit = "Unknown";
            ResultOfOp.Unit = "Unknown";
            temp.Unit = "Unknown";
            int ct = 0;
            string iop = "";
            foreach (TokenInfo item in PostfixTokens)
            {
                ct++;
                iop = iop + " " + item.Token;
                // Number, String and Bool literals keep their source text as value and are tagged
                // with their type. For numbers, Isnubberic is also set.
                if (item.Modality == TokenType.Number)
                {
                    temp.value = item.Token;
                    temp.type = TYPE.Double;
                    temp.Isnubberic = true;
                    operands.Push(temp);
                }
                else if (item.Modality == TokenType.Variable)
                {
                    temp.value = item.Token;
                    temp.type = TYPE.Unknown;
                    operands.Push(temp);
                }
                else if (item.Modality == TokenType.String)
                {
                    temp.value = item.Token;
                    temp.type = TYPE.String;
                    temp.Isstring = true;
                    operands.Push(temp);
                }
                else if (item.Modality == TokenType.Bool)
                {
                    temp.value = item.Token;
                    temp.type = TYPE.Bool;
                    operands.Push(temp);
                }
                else if (item.Modality == TokenType.Unit & operands.Count > 0)
                {
                    right = operands.Pop();
                    left = right;
                    left.Unit = item.Token.TrimStart().TrimEnd();
                    operands.Push(left);
                }
                else if (item.Modality == TokenType.Unary & operands.Count > 0)
                {
                    funcoprate = item.Token;
                    right = operands.Pop();
                    ResultOfOp = PrepareforApply(funcoprate, right, ct, item.PosOfend);
                    operands.Push(ResultOfOp);
                }
                else if (item.Modality == TokenType.Binary & operands.Count > 1)
                {
                    funcoprate = item.Token;
                    right = operands.Pop();
                    left = operands.Pop();
                    ResultOfOp = PrepareforApply(funcoprate, left, right, ct, item.PosOfend);
                    operands.Push(ResultOfOp);
                }
                else if (item.Modality == TokenType.Ternary & operands.Count > 2)
                {
                    funcoprate = item.Token;
                    right = operands.Pop();
                    center = operands.Pop();
                    left = operands.Pop();
                    ResultOfOp = PrepareforApply(funcoprate, left, center, right, CurLine, item.PosOfend);
                    operands.Push(ResultOfOp);
                }
                else if (item.Modality == TokenType.Any & operands.Count > item.NoOfArg - 1)
                {
                    funcoprate = item.Token;
                    operands1.Clear();
                    for (int p = 1; p <= item.NoOfArg; p++)
                    {
                        operands1.Add(operands.Pop());
                    }
                    operands1.Reverse();
                    ResultOfOp = PrepareforApply(funcoprate, operands1, CurLine, item.PosOfend);
                    // An index result is joined to the operand below it. For example, list "a" and
                    // an index result "2" give "a[2]", which an assignment can then target as an
                    // element.
                    if (ResultOfOp.type == TYPE.ListIndex & operands.Count > 0)
                    {
                        VAR varname = new VAR();
                        varname = operands.Pop();
                        varname.value = varname.value + "[" + ResultOfOp.value + "]";
                        ResultOfOp = varname;
                    }
                    operands.Push(ResultOfOp);
                }
                else if (item.Modality == TokenType.PropertiMethod & operands.Count > item.NoOfArg - 1)
                {
                    funcoprate = item.Token;
                    operands1.Clear();
                    for (int p = 1; p <= item.NoOfArg; p++)
                    {
                        operands1.Add(operands.Pop());
                    }
                    operands1.Reverse();
                    DoProperties(funcoprate, operands1, ref operands, ct);
                }
                else if (item.Modality == TokenType.Directive)
                {
                    funcoprate = item.Token;
                    operands1.Clear();
                    int args = Token.getArgNo(item.Token, operands.Count);
                    for (int p = 1; p <= args; p++)
                    {
                        operands1.Add(operands.Pop());
                    }
                    operands1.Reverse();
                    ResultOfOp = Directives.ApplyDirective(funcoprate, operands1, CurLine, item.PosOfend, this);
                    if (ResultOfOp.type == TYPE.Error)
                    {
                        ThrowError(ResultOfOp.value, "ApplyDirective", CurLine, item.PosOfend);
                    }
                    else
                    {
                        operands.Push(ResultOfOp);
                    }
                }
                else if (item.Modality == TokenType.Operator)
                {
                    funcoprate = Token.ConvertOperator(item.Token);
                    operands1.Clear();
                    CallOprators(item, left, right, ref operands, funcoprate, ResultOfOp, CurLine, item.PosOfend);
                }
                else
                {
                    ThrowError("Problem in processing '" + item.Token + "'", "Parse", CurLine, 0);
                }
            }
            
            if (operands.Count == 0)
            {
                ThrowError("Operands and operators does not mached!", "Parse", CurLine, 0);
            }
            else if (operands.Peek().type == TYPE.Raster && operands.Peek().value.StartsWith("$Temp_"))
            {
                VAR tmpVAR = operands.Pop();
                RenameResultMap(tmpVAR.value, CurLine, 0);
                tmpVAR.value = ResultMapName;
                operands.Push(tmpVAR);
            }
            iop = "";
            int i = 0;
            foreach (VAR item in operands)
            {
                i++;
                iop = (iop + "\n" + i + ": " + item.value + " " + item.type + "    Unit: " + item.Unit);
            }
            VAR Final = operands.Peek();
            // A line that ends on a bare variable gives the variable's value.
            if (Final.type == TYPE.Unknown)
                Final = GetVariable(Final.value, CurLine, 0);
            // The stack is local, so the clear only drops the remaining entries. Any extra
            // operands below the top are discarded without error.
            operands.Clear();
            return Final;
        }
        
        /// <summary>
        /// Applies one postfix operator to the operand stack. It handles '=' (assignment, including
        /// list elements and raster files), '=&gt;' (defining a unit), ',' (dropping one value),
        /// unary operators and binary operators. Every branch pushes its result onto the same stack
        /// that Parse is working on.
        /// </summary>
        private void CallOprators(TokenInfo tokinfo, VAR leftside, VAR rightside, ref Stack<VAR> operands, string funcoprate, VAR ResultOfOp, int CurLine, int CurCol)
        {
            if (tokinfo.Token == "=")
            {
                // The right side is on top, so it is popped first.
                if (operands.Count >= 2)
                {
                    rightside = operands.Pop();
                    leftside = operands.Pop();
                }
                else
                {
                    ThrowError("Operands provide insuficient inputs for assignment", "Assignment", CurCol, CurCol);
                }
                // An unresolved name on the right is replaced by the variable's stored value. A
                // stored Constant is treated as a Double so the type check below compares number
                // to number.
                if (rightside.type == TYPE.Unknown & rightside.Isstring == false)
                {
                    rightside = GetVariable(rightside.value, CurLine, CurCol);
                    
                    if (rightside.type == TYPE.Constant)
                        rightside.type = TYPE.Double;
                }
                string varname = leftside.value;
                // An element target such as "a[2]" is split into ["a", "2"]. The whole "a[2]" is
                // saved using the base list's type. This path returns here, before the raster file
                // handling below.
                if (leftside.value.EndsWith("]"))
                {
                    string[] varname1 = varname.Replace("]", "").Split('[');
                    if (IsVarDefined(varname1[0]))
                    {
                        SaveVariable(varname, rightside.value, GetVariableType(varname1[0]), CurLine, CurCol);
                        operands.Push(rightside);
                        return;
                    }
                    else
                    {
                        ThrowError("variable [" + varname1[0] + "] is undefined!", "Assignment", CurLine, CurCol);
                    }
                }
                // An existing variable keeps its type. The assignment is accepted only when
                // ResultType of the stored type and the new type gives the new type back.
                if (IsVarDefined(leftside.value) == true)
                {
                    TYPE tt = TYPE.Unknown;
                    tt = GetVariableType(leftside.value);
                    if (ResultType(tt, rightside.type, CurLine, CurCol) == rightside.type)
                    {
                        SaveVariable(leftside.value, rightside.value, tt, CurLine, CurCol);
                        operands.Push(rightside);
                    }
                    else
                    {
                        ThrowError("can not assign [" + varname + "] as '" + rightside.type + "',  same name with type of '" + tt + "'  already exists!", "Assignment", CurLine, CurCol);
                    }
                }
                else
                {
                    // When AvoidAutoDefine is set, assigning to an unknown name is an error.
                    // Otherwise the variable is created with the right side's type.
                    if (AvoidAutoDefine == true)
                    {
                        ThrowError("variable [" + leftside.value + "] is undefined!", "Assignment", CurLine, CurCol);
                    }
                    if (leftside.type != TYPE.Unknown & leftside.Isstring == false)
                    {
                        leftside.type = GetVariableType(leftside.value);
                    }
                    SaveVariable(leftside.value, rightside.value, rightside.type, CurLine, CurCol);
                    operands.Push(rightside);
                }
                // A raster assignment also gives the map a file named after the target. The
                // variable is saved again, this time pointing at that file path.
                if (rightside.type == TYPE.Raster)
                {
                    bool changedName = false;
                    bool shouldBeDeleted = false;
                    string FromFn = rightside.value;
                    if (rightside.value != leftside.value)
                    {
                        changedName = true;
                    }
                    // A temporary map name such as "$Temp_3_7$" refers to the file workingdir +
                    // "$Temp_3_7$.tmp". That file is removed after it has been copied.
                    if (FromFn.StartsWith("$Temp_") && FromFn.EndsWith("$"))
                    {
                        FromFn = workingdir + FromFn + ".tmp";
                        shouldBeDeleted = true;
                    }
                    // The target file sits in the source map's folder and is named from the
                    // assignment target with an ".asc" extension. For a temporary source, that
                    // folder comes from workingdir.
                    string path = Path.Combine(Path.GetDirectoryName(FromFn), varname + ".asc");
                    SaveVariable(leftside.value, path, TYPE.Raster, CurLine, CurCol);
                    // Copying happens only when the names differ and the full paths differ,
                    // compared in lower case. An existing target file is deleted first.
                    if ((changedName) && (Path.GetFullPath(FromFn.ToLower()) != Path.GetFullPath(path.ToLower())))
                    {
                        if (File.Exists(path))
                            File.Delete(path);
                        File.Copy(FromFn, path, true);
                        if (shouldBeDeleted)
                            File.Delete(FromFn);
                    }
                    leftside.value = path;
                    leftside.Isstring = true;
                    leftside.type = TYPE.Raster;
                    // The pushed right side is swapped for the target, which now carries the
                    // raster file path as its value.
                    if (operands.Count > 0)
                        operands.Pop();
                    operands.Push(leftside);
                    return;
                }
            }
            else if (tokinfo.Token == "=>")
            {
                if (operands.Count >= 2)
                {
                    rightside = operands.Pop();
                    leftside = operands.Pop();
                    if (IsVarDefined(leftside.value))
                    {
                        ThrowError("variable [" + leftside.value + "] is defined as variable!", "Assignment", CurLine, CurCol);
                    }
                    
                    if (rightside.type != TYPE.String)
                    {
                        ThrowError("variable [" + rightside.value + "] is not a unit string!", "Assignment", CurLine, CurCol);
                    }
                    UnitInfo _UnitInfo = new UnitInfo();
                    _UnitInfo.Abbr = rightside.value;
                    units[leftside.value.ToLower()] = _UnitInfo;
                    leftside.value = rightside.value;
                    leftside.type = TYPE.String;
                    leftside.Unit = rightside.value;
                    leftside.Isstring = true;
                    operands.Push(leftside);
                        return;
                }
                ThrowError("Operands provide insuficient inputs for unit assignment", "Assignment", CurLine, CurCol);
                return;
            }
            else if (tokinfo.Token == ",")
            {
                operands.Pop();
            }
            else if (Token.IsUnaryOperator(tokinfo.Token))
            {
                rightside = operands.Pop();
                ResultOfOp = PrepareforApply(funcoprate, rightside, CurLine, tokinfo.PosOfend);
                operands.Push(ResultOfOp);
            }
            else
            {
                rightside = operands.Pop();
                leftside = operands.Pop();
                ResultOfOp = PrepareforApply(funcoprate, leftside, rightside, CurLine, tokinfo.PosOfend);
                operands.Push(ResultOfOp);
            }
        }
        
        /// <summary>
        /// Applies a one-operand function or operator. Variable names are resolved first, and the
        /// work is then sent on by the operand's type: numbers to Numberical.Math1Result, vectors
        /// to VectorsMath, rasters to Map1CalResult, and strings to their stored value. CASE goes
        /// to ApplyFlowControler before any lookup. For "++" and "--", the result is written back
        /// to the original name.
        /// </summary>
        private VAR PrepareforApply(string funcoprate, VAR inputOperand, int CurLine, int CurCol)
        {
            
            VAR returnvalue = new VAR();
            string inputOperand2 = inputOperand.value;
            if (funcoprate == "CASE")
            {
                return ApplyFlowControler(funcoprate, inputOperand, CurLine);
            }
            
            
            string inputOperand123 = inputOperand.value;
            if (inputOperand.type == TYPE.Unknown)
            {
                inputOperand = GetVariable(inputOperand.value, CurLine, CurCol);
                // Rasters keep their name instead of their contents. The map handlers below look
                // them up by that name.
                if (inputOperand.type == TYPE.Raster)
                {
                    inputOperand.value = inputOperand123;
                }
                else if (inputOperand.type == TYPE.String)
                {
                    returnvalue.value = inputOperand2;
                }
            }
            // The result starts with the operand's type. Later steps pick their branch from this
            // type.
            returnvalue.type = inputOperand.type;
            
            
            // A numeric operand is computed at once, using the "PRECISION" integer setting. The
            // type of that result then chooses the branch below.
            if ((inputOperand.Isnubberic) && (inputOperand.type != TYPE.Vector))
            {
                inputOperand2 = inputOperand.value;
                returnvalue = Numberical.Math1Result(funcoprate, inputOperand2, integers["PRECISION"]);
            }
            else if (inputOperand.type == TYPE.Vector)
            {
                inputOperand2 = inputOperand.value;
                inputOperand.type = TYPE.Vector;
            }
            else
            {
                inputOperand2 = GetVariable(inputOperand.value, CurLine, CurCol).value;
            }
            // Numeric results are recomputed from inputOperand2 and marked numeric. String results
            // take the stored value of the operand.
            if (returnvalue.type == TYPE.Double | returnvalue.type == TYPE.Integer)
            {
                returnvalue = Numberical.Math1Result(funcoprate, inputOperand2, integers["PRECISION"]);
                returnvalue.Isnubberic = true;
            }
            else if (returnvalue.type == TYPE.String)
            {
                returnvalue.value = GetVariable(inputOperand.value, CurLine, CurCol).value;
                returnvalue.Isstring = true;
            }
            else if ((returnvalue.type == TYPE.Vector))
            {
                returnvalue = VectorsMath.ApplyVector(funcoprate, inputOperand, CurLine, CurCol, integers["PRECISION"]);
                returnvalue.type = TYPE.Vector;
                returnvalue.Isnubberic = true;
            }
            else if ((returnvalue.type == TYPE.Raster))
            {
                returnvalue.value = Map1CalResult(funcoprate, inputOperand.value, CurLine, CurCol);
                // The temporary name is built from the CurLine and CurCol arguments. For example,
                // 3 and 7 give "$Temp_3_7$", the form that Parse and CallOprators later recognise
                // by its "$Temp_" prefix.
                SaveVariable("$Temp_" + CurLine + "_" + CurCol + "$", returnvalue.value, TYPE.Raster, CurLine, CurCol);
                DelTemporaryMap(inputOperand.value, CurLine, CurCol);
            }
            // Increment and decrement store their result back under the operand's original name,
            // taken before lookup, with the operand's resolved type.
            if (funcoprate == "++" | funcoprate == "--")
            {
                SaveVariable(inputOperand123, returnvalue.value, inputOperand.type, CurLine, CurCol);
            }
            return returnvalue;
        }
    }
    
}
