/*
 * Breaks one line of source text into a flat list of typed tokens and hands that list to Postfix.
 * Shuntingyard walks the characters once, collecting operand text in one buffer, operator
 * characters in a second and quoted text in a third. Each time a delimiter, quote or operator ends
 * an operand, getTokens classifies the collected text as a number, unit, variable, property or
 * keyword, with SplitString, EndIndexes and ExtractMulti handling text that holds several
 * space-separated words. Brackets, braces and '!' are rewritten into operator forms, implicit
 * multiplication becomes '*' tokens, and after the scan unbalanced quotes and bracket counts are
 * reported through ThrowError. NextLineIndex, separately, picks the next line to run from a line's
 * flow-control or goto result.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Scripting;
using Microsoft.Scripting.Hosting;
using Microsoft.Scripting.Runtime;
using Microsoft.Scripting.Utils;
using IronPython.Runtime;
using System.Security.Cryptography;


namespace NORRARIO
{
    public partial class Interpreter
    {
        #region ShuntingYard
        /// <summary>
        /// Input is an expression
        /// it's extract tokens from the expression
        /// tokens: Postion . variable. numbers. unit . operator
        /// </summary>
        /// <param name="inputexpress"></param>
        /// <returns>List of Token extracted from the Expression it </returns>
        public List<TokenInfo> Shuntingyard(string inputexpress, ref List<string> TempVariables, int CurLine = 0)
        {
            // Operand text collected since the last delimiter. Spaces are kept in it so that
            // multi-word phrases reach getTokens whole and are split there.
            string chargroup = "";
            // Text of the string literal being read while inside quotes, with escape sequences
            // already translated.
            string strgroup = "";
            // Operator characters waiting to be emitted. A run such as "<=" builds up here and is
            // flushed as one token when an operand, space, bracket or quote follows.
            string operators = "";
            // True while scanning inside a quoted string; which quote kind opened it is held in
            // chr (double) and stringchar (single).
            bool Isinaqute = false;
            // Opening and closing counts of each bracket kind, compared after the scan. Only the
            // totals are compared, not their order, so ")(" passes the count check.
            int current_parant = 0;
            int close_paranth = 0;
            int open_bracket = 0;
            int close_brackt = 0;
            int open_brace = 0;
            int close_brace = 0;
            // Double-quote state: ' ' when no double-quoted string is open, '"' while one is.
            // stringchar plays the same role for single quotes.
            char chr = ' ';
            char stringchar = ' ';
            char nxtchar = ' ';
            int i = -1;
            // Column given to flushed operator tokens. While no operator is pending it follows
            // each non-space character, and each operator character added to the pending run moves
            // it to that character, so a run such as "<=" is placed at its last character.
            int NoonSpace_pos = 0;
            int nxt = 0;
            // Column of the last operand character or space added to chargroup; it is the end
            // column passed to getTokens when an operator flushes the operand.
            int LastSpacepos = 0;
            List<TokenInfo> finalTokens = new List<TokenInfo>();
            List<TokenInfo> ExpressTokens = new List<TokenInfo>();
            Start();
            Isinaqute = false;

            #region Tokenising / Breaking Expression into Tokens
            // i starts at -1 and is incremented at the top of each pass, so every branch sees i as
            // the index of nxtchr. Branches that consume a second character ("!=") advance i
            // themselves, and '#' leaves the loop early.
            while (i < inputexpress.Length - 1)
            {
                #region "Increament and prepare"
                i++;
                char nxtchr = inputexpress[i];
                // Keeps the in-quote flag in line with the two quote-state characters before a
                // branch is chosen.
                if (chr == ' ' && stringchar == ' ')
                { Isinaqute = false; }
                if (Isinaqute == false && nxtchr != ' ' && operators.Length==0)
                {
                    NoonSpace_pos = i;
                }

                #endregion
                if (Isinaqute == false)
                {
                    if (nxtchr == '\"')
                    {
                       
                            
                            #region Value
                            // Each delimiter first flushes the pending operand through getTokens,
                            // with i - 1 as the column of its last character, then any pending
                            // operator, so tokens keep source order. The same pattern repeats in
                            // the branches below.
                            if (chargroup.Trim().Length >= 1)
                        {
                            ExpressTokens.Clear();
                            ExpressTokens = getTokens(inputexpress, chargroup, CurLine, i - 1);
                            chargroup = "";

                        }
                        if (ExpressTokens.Count >= 1)
                        {
                            finalTokens.AddRange(ExpressTokens); ExpressTokens.Clear();
                        }
                        if (operators.Length >= 1)
                        {
                            finalTokens.Add(MakeToken(operators, TokenType.Operator, CurLine,NoonSpace_pos));
                            operators = "";
                        }
                            #endregion
                        // Opens a double-quoted string: the buffer is reset and the following
                        // characters go to the quote branch until the matching '"'.
                        if (chr == ' ')
                        {
                            chr = '\"';
                            
                            strgroup = "";
                            Isinaqute = true;
                        }
                        else if (chr == '\"')
                        {
                            continue;
                        }
                    }
                    else if (nxtchr == '\'')
                    {
                        #region Value
                        if (chargroup.Trim().Length >= 1)
                        {
                            ExpressTokens.Clear();
                            ExpressTokens = getTokens(inputexpress, chargroup, CurLine, i - 1);
                            chargroup = "";
                        }
                        if (ExpressTokens.Count >= 1)
                        {
                            finalTokens.AddRange(ExpressTokens); ExpressTokens.Clear();
                        }
                        if (operators.Length >= 1)
                        {
                            finalTokens.Add(MakeToken(operators, TokenType.Operator, CurLine,NoonSpace_pos));
                            operators = "";
                        }
                        #endregion
                        // Single-quoted strings use stringchar as their state, so a '"' inside
                        // them is ordinary text, and a single quote inside a double-quoted string
                        // is ordinary text too.
                        if (stringchar == ' ')
                        {
                            stringchar = '\'';
                            
                            strgroup = "";
                            Isinaqute = true;
                        }
                        else if (stringchar == '\'')
                        {
                            continue;
                        }
                    } // Explicit Parant Open
                    else if (nxtchr == '[')
                    {
                       #region Value
                        if (chargroup.Trim().Length >= 1)
                        {
                            ExpressTokens.Clear();
                            ExpressTokens = getTokens(inputexpress, chargroup, CurLine, i - 1);
                            chargroup = "";
                        }
                        if (ExpressTokens.Count >= 1)
                        {
                            finalTokens.AddRange(ExpressTokens); ExpressTokens.Clear();
                        }
                            #endregion
                        open_bracket++;
                        strgroup = "";
                        chargroup = "";
                        if (operators.Length >= 1)
                        {
                            finalTokens.Add(MakeToken(operators, TokenType.Operator, CurLine,NoonSpace_pos));
                            operators = "";
                        }
                        // Square brackets are rewritten as a call: "a[1]" yields a, APPLYBRACKET,
                        // (, 1, ), so the index expression becomes a parenthesised group led by an
                        // APPLYBRACKET token.
                        finalTokens.Add(MakeToken("APPLYBRACKET", TokenType.Any, CurLine,NoonSpace_pos));
                        finalTokens.Add(MakeToken("(", TokenType.Operator, CurLine,NoonSpace_pos));
                    }
                    else if (nxtchr == ']')
                    {
                        #region Value
                        if (chargroup.Trim().Length >= 1)
                        {
                            ExpressTokens.Clear();
                            ExpressTokens = getTokens(inputexpress, chargroup, CurLine, i - 1);
                            chargroup = "";
                        }
                        if (ExpressTokens.Count >= 1)
                        {
                            finalTokens.AddRange(ExpressTokens); ExpressTokens.Clear();
                        }
                            #endregion
                        
                        strgroup = "";
                        chargroup = "";
                        if (operators.Length >= 1)
                        {
                            finalTokens.Add(MakeToken(operators, TokenType.Operator, CurLine,NoonSpace_pos));
                            operators = "";
                        }
                        // A ']' closes the "(" that was emitted for its '['.
                        finalTokens.Add(MakeToken(")", TokenType.Operator, CurLine,NoonSpace_pos));
                        close_brackt++;

                    }
                    else if (nxtchr == '!')
                    {
                        #region Value
                        if (chargroup.Trim().Length >= 1)
                        {
                            ExpressTokens.Clear();
                            ExpressTokens = getTokens(inputexpress, chargroup, CurLine, i - 1);
                            chargroup = "";
                        }
                        if (ExpressTokens.Count >= 1)
                        {
                            finalTokens.AddRange(ExpressTokens); ExpressTokens.Clear();
                        }
                        if (operators.Length >=1)
                        {
                            finalTokens.Add(MakeToken(operators, TokenType.Operator, CurLine,i));
                            operators = "";
                        }
                        NoonSpace_pos = i;
                            #endregion
                        // The next non-space character decides the form: "!=" is one token and
                        // consumes the '=', otherwise '!' stands alone. GetNextchar returns '#' at
                        // the end of the text.
                        nxtchar = GetNextchar(inputexpress, i + 1);
                        strgroup = "";
                        chargroup = "";
                        if (nxtchar == '=')
                        {
                            finalTokens.Add(MakeToken("!=", TokenType.Operator, CurLine,i+1));
                            i++;
                        }
                        else
                        {
                            finalTokens.Add(MakeToken(nxtchr.ToString(), TokenType.Operator, CurLine,i));
                        }
                        // When a character that Token.IsOperator does not accept follows, as in
                        // "!x", a '*' is inserted after '!', giving !, *, x. A following '('
                        // instead leaves "*" pending, and the '(' branch emits it before its own
                        // token.
                        if (nxtchar!=' ' && nxtchar!='#' && !Token.IsOperator(nxtchar) && nxtchar != '(')
                        {
                            finalTokens.Add(MakeToken("*", TokenType.Operator, CurLine,i));
                        }
                        if (nxtchar == '(' && nxtchar != ' ')
                        {
                            operators = "*";
                        }
                        nxtchar = ' ';

                    }
                    else if (nxtchr == '(')
                    {
                         #region Value
                        if (chargroup.Trim().Length >= 1)
                        {
                            ExpressTokens.Clear();
                            ExpressTokens = getTokens(inputexpress, chargroup, CurLine, i - 1);
                            chargroup = "";
                        }
                        if (ExpressTokens.Count >= 1)
                        {
                            finalTokens.AddRange(ExpressTokens); ExpressTokens.Clear();
                        }
                            #endregion
                        current_parant++;
                        strgroup = "";
                        chargroup = "";
                        if (operators.Length >= 1)
                        {
                            finalTokens.Add(MakeToken(operators, TokenType.Operator, CurLine,NoonSpace_pos));
                            operators = "";
                        }
                        finalTokens.Add(MakeToken(nxtchr.ToString(), TokenType.Operator, CurLine, i));
                    } // Explicit Parant Close
                    else if (nxtchr == ')')
                    {
                        #region Value
                        if (chargroup.Trim().Length >= 1)
                        {
                            ExpressTokens.Clear();
                            ExpressTokens = getTokens(inputexpress, chargroup, CurLine, i - 1);
                            chargroup = "";
                        }
                        if (ExpressTokens.Count >= 1)
                        {
                            finalTokens.AddRange(ExpressTokens); ExpressTokens.Clear();
                        }
                        #endregion
                        close_paranth=close_paranth+1;
                        // When the closes so far equal the opens, this ')' ends an outermost
                        // group, and a ParantClose token is placed before the ')' operator. In
                        // "(a+(b))" only the second ')' gets one.
                        if (current_parant == close_paranth)
                        {
                            TokenInfo tempinfo = MakeToken(nxtchr.ToString(), TokenType.ParantClose, CurLine, i);

                            finalTokens.Add(tempinfo);
                        }
                        strgroup = "";
                        chargroup = "";
                        if (operators.Length >= 1)
                        {
                            finalTokens.Add(MakeToken(operators, TokenType.Operator, CurLine,NoonSpace_pos));
                            operators = "";
                        }
                        finalTokens.Add(MakeToken(nxtchr.ToString(), TokenType.Operator, CurLine, i));
                        // Looks past spaces to the character after ')' to detect implicit
                        // multiplication.
                        nxt = i + 1;
                        nxtchar = ' ';
                        while (nxt < inputexpress.Length && inputexpress[nxt] == ' ' && inputexpress.Length >= (nxt + 1))
                        {
                            nxt++;
                        }
                        nxtchar = inputexpress[nxt];
                        
                        // "(a)(b)" becomes ( a ) * ( b ): a '*' is inserted between a ')' and a
                        // following '('.
                        if (nxtchar == '(' && nxtchar != ' ' && finalTokens.Count>=1 && finalTokens[finalTokens.Count-1].Modality!=TokenType.String)
                        {
                            finalTokens.Add(MakeToken("*", TokenType.Operator, CurLine, i));
                        }
                        nxtchar = ' ';  // Explicit Curly brace open
                    }

                    else if (nxtchr == '{')
                    {
                        #region Value
                        if (chargroup.Trim().Length >= 1)
                        {
                            ExpressTokens.Clear();
                            ExpressTokens = getTokens(inputexpress, chargroup, CurLine, i - 1);
                            chargroup = "";
                        }
                        if (ExpressTokens.Count >= 1)
                        {
                            finalTokens.AddRange(ExpressTokens); ExpressTokens.Clear();
                        }
                            #endregion
                        open_brace++;
                        strgroup = "";
                        chargroup = "";
                        if (operators.Length >= 1)
                        {
                            finalTokens.Add(MakeToken(operators, TokenType.Operator, CurLine,NoonSpace_pos));
                            operators = "";
                        }
                        // Braces are rewritten the same way as brackets: "{...}" yields an ARRAY
                        // token followed by a "(" ... ")" group holding the elements.
                        finalTokens.Add(MakeToken("ARRAY", TokenType.Any, CurLine,i));
                        finalTokens.Add(MakeToken("(", TokenType.Operator, CurLine,i));
                    }// Explicit Curley brace close
                    else if (nxtchr == '}')
                    {
                        #region Value
                        if (chargroup.Trim().Length >= 1)
                        {
                            ExpressTokens.Clear();
                            ExpressTokens = getTokens(inputexpress, chargroup, CurLine, i - 1);
                            chargroup = "";
                        }
                        if (ExpressTokens.Count >= 1)
                        {
                            finalTokens.AddRange(ExpressTokens); ExpressTokens.Clear();
                        }
                        #endregion
                        close_brace++;
                        strgroup = "";
                        chargroup = "";
                        if (operators.Length >= 1)
                        {
                            finalTokens.Add(MakeToken(operators, TokenType.Operator, CurLine,NoonSpace_pos));
                            operators = "";
                        }
                        // A '}' closes the group opened after ARRAY and is counted for the brace
                        // balance check.
                        finalTokens.Add(MakeToken(")", TokenType.Operator, CurLine,i));

                    }
                    #region Unary
                    else if (nxtchr == '#')
                    {
                       #region Value
                        // '#' ends the expression: the text after it is never scanned, and the
                        // counts and quote states checked after the loop reflect only the text
                        // before it.
                        if (chargroup.Trim().Length >= 1)
                        {
                            ExpressTokens.Clear();
                            ExpressTokens = getTokens(inputexpress, chargroup, CurLine, i - 1);
                            chargroup = "";
                        }
                        // A pending operator (a trailing "++") is flushed too.
                        if (operators.Length >= 1)
                        {
                            finalTokens.Add(MakeToken(operators, TokenType.Operator, CurLine,NoonSpace_pos));
                        }
                        if (ExpressTokens.Count < 1)
                        {
                            break;
                        }
                        else
                        {
                            finalTokens.AddRange(ExpressTokens); ExpressTokens.Clear();
                            break;
                        }
                    #endregion
                    }
                    else if (nxtchr != ' ' && !Token.IsOperator(nxtchr))
                    {
                        // Any other character that is not an operator extends the operand.
                        // Starting an operand also emits a pending operator run, which is how
                        // "a<=b" separates "<=" from b.
                        chargroup = chargroup + nxtchr;
                        LastSpacepos = i;
                        if (operators.Length >= 1)
                        {
                            finalTokens.Add(MakeToken(operators, TokenType.Operator, CurLine,NoonSpace_pos));
                            operators = "";
                        }
                    }
                    else if(nxtchr == ' ')
                    {
                        // A space ends a pending operator run unless spaces already trail the
                        // operand. The space itself is kept in chargroup, so phrases such as "x
                        // AND y" stay one group for getTokens to split.
                        LastSpacepos = i;
                        if (operators.Length >= 1 && !chargroup.EndsWith(" "))
                        {
                            finalTokens.Add(MakeToken(operators, TokenType.Operator, CurLine,NoonSpace_pos));
                            operators = "";
                        }
                        
                        chargroup = chargroup + nxtchr;
                       
                    }
                    #endregion
                    else if (Token.IsOperator(nxtchr) &&  nxtchr !=' ')
                    {
                        if (chargroup.Length >= 1)
                        {
                            if (chargroup.Trim().Length >= 1)
                            {
                                ExpressTokens.Clear();
                                // LastSpacepos is the operand's last column here, which can be a
                                // trailing space that getTokens then trims.
                                ExpressTokens = getTokens(inputexpress, chargroup, CurLine, LastSpacepos);
                                chargroup = "";
                            }
                            if (ExpressTokens.Count >= 1)
                            {
                                finalTokens.AddRange(ExpressTokens); ExpressTokens.Clear();
                            }
                        }
                        // ';' is treated as the separator ',' from here on.
                        if (nxtchr == ';') { nxtchr = ','; }
                        if (!Token.IsOperator(inputexpress[i]))
                        {
                            finalTokens.Add(MakeToken(operators + nxtchr, TokenType.Operator, CurLine, i));
                            operators = "";
                        }
                        else if ((inputexpress[i] == '-' && nxtchr != '-') || (inputexpress[i] == '+' && nxtchr != '+') || (inputexpress[i] == ' ' || inputexpress[i] == '(' || inputexpress[i] == '[' || inputexpress[i] == '{' || inputexpress[i] == ')' || inputexpress[i] == ']' || inputexpress[i] == '}'))
                        {
                            finalTokens.Add(MakeToken(operators + nxtchr, TokenType.Operator, CurLine,i));
                            operators = "";
                        }
                        else if ((i > 1 && (inputexpress[i - 2] == '-' && nxtchr == '-')) || (i > 1 && inputexpress[i - 2] == '+' && nxtchr == '+'))
                        {
                            // A third sign in a row, where the character two back is the same '-'
                            // or '+', closes the run. In "a---b" the first two signs wait in
                            // operators and the third emits "---" as one token.
                            finalTokens.Add(MakeToken(operators + nxtchr, TokenType.Operator, CurLine, i));
                            operators = "";
                        }
                        else if (nxtchr != ' ')
                        {
                            
                            // Other operator characters are held so that consecutive ones join
                            // into a single token, such as "==" or "<=". The run is emitted once a
                            // non-operator character, space, bracket or quote arrives.
                            operators = operators + nxtchr;
                            NoonSpace_pos = i;
                            
                        }
                        else if (i + 1 >= inputexpress.Length)
                        {
                            if (chargroup.Trim().Length >= 1)
                            {
                                ExpressTokens.Clear();
                                ExpressTokens = getTokens(inputexpress, chargroup, CurLine, i-1);
                                chargroup = "";
                            }
                            if (ExpressTokens.Count >= 1)
                            {
                                finalTokens.AddRange(ExpressTokens); ExpressTokens.Clear();
                            }
                            if (operators.Length > 0)
                            {
                                finalTokens.Add(MakeToken(operators,TokenType.Operator, CurLine,i));
                                 operators = "";
                            }
                        }

                    }
                }
                else if (Isinaqute == true)//in a quote
                {
                    #region "String Included in quote'"
                    #region "Escape Char"
                    // Inside a double-quoted string, the matching '"' closes it and emits the
                    // collected text as one String token, which may be empty. An escaped quote
                    // of either kind stays in the text.
                    if (nxtchr == '\"')
                    {
                        if (chr == '\"' && stringchar == ' ' && !strgroup.EndsWith("\\"))
                        {
                            NoonSpace_pos = i;
                            finalTokens.Add(MakeToken(strgroup, TokenType.String, CurLine,NoonSpace_pos));
                            chr = ' ';
                            Isinaqute = false;
                        }
                        else
                        {
                            // An escaped double quote replaces the trailing backslash, so a
                            // backslash followed by a double quote stores a plain double quote and
                            // keeps the string open.
                            if (strgroup.EndsWith("\\"))
                            {
                                strgroup = strgroup.Substring(0, strgroup.Length - 1) + '\"';
                            }
                            else
                            {
                                strgroup = strgroup + nxtchr;
                            }
                        }
                    }
                    else if (nxtchr == '\'')
                    {
                        // A single quote closes the string only when the string was opened with a
                        // single quote and the quote is not escaped. The text, possibly empty,
                        // becomes one String token placed at the closing quote.
                        if (stringchar == '\'' && !strgroup.EndsWith("\\"))
                        {
                            NoonSpace_pos = i;
                            finalTokens.Add(MakeToken(strgroup, TokenType.String, CurLine,NoonSpace_pos));
                            stringchar = ' ';
                            Isinaqute = false;
                        }
                        else
                        {
                            if (strgroup.EndsWith("\\"))
                            {
                                strgroup = strgroup.Substring(0, strgroup.Length - 1) + '\'';
                            }
                            else
                            {
                                strgroup = strgroup + nxtchr;
                            }
                        }
                    }
                    else if (nxtchr == 'a')
                    {
                        // Escape sequences are resolved one character late. The backslash is first
                        // stored as text, and when one of the characters handled here follows,
                        // that trailing backslash is replaced by the translated character, so a
                        // backslash then 'a' becomes the bell character.
                        if (strgroup.EndsWith("\\"))
                        {
                            strgroup = strgroup.Substring(0, strgroup.Length - 1) + '\a';
                        }
                        else
                        {
                            strgroup = strgroup + nxtchr;
                        }
                    }
                    else if (nxtchr == 'b')
                    {
                        if (strgroup.EndsWith("\\"))
                        {
                            strgroup = strgroup.Substring(0, strgroup.Length - 1) + '\b';
                        }
                        else
                        {
                            strgroup = strgroup + nxtchr;
                        }
                    }
                    else if (nxtchr == 'c')
                    {
                        if (strgroup.EndsWith("\\"))
                        {
                            // Besides the standard control escapes, a backslash followed by c, d,
                            // *, m or p yields ©, °, ×, µ and ± respectively.
                            strgroup = strgroup.Substring(0, strgroup.Length - 1) + '©';
                        }
                        else
                        {
                            strgroup = strgroup + nxtchr;
                        }
                    }
                    else if (nxtchr == 'd')
                    {
                        if (strgroup.EndsWith("\\"))
                        {
                            strgroup = strgroup.Substring(0, strgroup.Length - 1) + '°';
                        }
                        else
                        {
                            strgroup = strgroup + nxtchr;
                        }
                    }
                    else if (nxtchr == '*')
                    {
                        if (strgroup.EndsWith("\\"))
                        {
                            strgroup = strgroup.Substring(0, strgroup.Length - 1) + '×';
                        }
                        else
                        {
                            strgroup = strgroup + nxtchr;
                        }
                    }
                    else if (nxtchr == 'm')
                    {
                        if (strgroup.EndsWith("\\"))
                        {
                            strgroup = strgroup.Substring(0, strgroup.Length - 1) + 'µ';
                        }
                        else
                        {
                            strgroup = strgroup + nxtchr;
                        }
                    }
                    else if (nxtchr == 'p')
                    {
                        if (strgroup.EndsWith("\\"))
                        {
                            strgroup = strgroup.Substring(0, strgroup.Length - 1) + '±';
                        }
                        else
                        {
                            strgroup = strgroup + nxtchr;
                        }
                    }
                    else if (nxtchr == 'f')
                    {
                        if (strgroup.EndsWith("\\"))
                        {
                            strgroup = strgroup.Substring(0, strgroup.Length - 1) + '\f';
                        }
                        else
                        {
                            strgroup = strgroup + nxtchr;
                        }
                    }
                    else if (nxtchr == 'n')
                    {
                        if (strgroup.EndsWith("\\"))
                        {
                            strgroup = strgroup.Substring(0, strgroup.Length - 1) + '\n';
                        }
                        else
                        {
                            strgroup = strgroup + nxtchr;
                        }
                    }
                    else if (nxtchr == '0')
                    {
                        if (strgroup.EndsWith("\\"))
                        {
                            strgroup = strgroup.Substring(0, strgroup.Length - 1) + '\0';
                        }
                        else
                        {
                            strgroup = strgroup + nxtchr;
                        }
                    }
                    else if (nxtchr == '\\')
                    {
                        // Two backslashes collapse into one stored backslash.
                        if (strgroup.EndsWith("\\"))
                        {
                            strgroup = strgroup.Substring(0, strgroup.Length - 1) + '\\';
                        }
                        else
                        {
                            strgroup = strgroup + nxtchr;
                        }
                    }
                    else if (nxtchr == 'r')
                    {
                        if (strgroup.EndsWith("\\"))
                        {
                            strgroup = strgroup.Substring(0, strgroup.Length - 1) + '\r';
                        }
                        else
                        {
                            strgroup = strgroup + nxtchr;
                        }
                    }
                    else if (nxtchr == 't')
                    {
                        if (strgroup.EndsWith("\\"))
                        {
                            strgroup = strgroup.Substring(0, strgroup.Length - 1) + '\t';
                        }
                        else
                        {
                            strgroup = strgroup + nxtchr;
                        }
                    }
                    else if (nxtchr == 'v')
                    {
                        if (strgroup.EndsWith("\\"))
                        {
                            strgroup = strgroup.Substring(0, strgroup.Length - 1) + '\v';
                        }
                        else
                        {
                            strgroup = strgroup + nxtchr;
                        }
                    }
                    #endregion
                    else
                    {
                        // Characters outside the escape set are kept as they are. After a
                        // backslash the backslash stays too, so a backslash then 'q' remains two
                        // characters.
                        strgroup = strgroup + nxtchr;
                    }
                    #endregion
                }
            }
            #endregion
            #region "Applying Grammar Check"

            // After the scan, a string still open in single or double quotes is reported, since
            // its text never became a token.
            if (stringchar!=' ')
            {
                ThrowError('\'' + " expected. Text is not well-formated. ", "Text format error", CurLine, CurLine);
            }

            if (chr != ' ')
            {
                
                ThrowError('\"'+" expected. Text is not well-formated.", "Text format error", CurLine, CurLine);
            }
            // Bracket, brace and parenthesis totals are compared and the difference is reported.
            // "((a)" has two opens and one close, giving "1 expected )".
            if (open_bracket > close_brackt)
            {
                ThrowError((open_bracket - close_brackt) + " expected ]", "Error during gramarey check", CurLine, CurLine);
            }
            if (open_bracket < close_brackt)
            {
                ThrowError((close_brackt - open_bracket) + " expected [", "Error during gramarey check", CurLine, CurLine);
            }

            if (open_brace > close_brace)
            {
                ThrowError((open_brace - close_brace) + " expected }", "Error during gramarey check", CurLine, CurLine);
            }
            if (open_brace < close_brace)
            {
                ThrowError((close_brace - open_brace) + " expected {", "Error during gramarey check", CurLine, CurLine);
            }
            if (current_parant < close_paranth)
            {
                ThrowError((close_paranth - current_parant) + " expected (", "Error during gramarey check", CurLine, CurLine);
            }

            if (current_parant > close_paranth)
            {
                ThrowError((current_parant - close_paranth) + " expected )", "Error during gramarey check", CurLine, CurLine);
            }
            #endregion

            string k = "";
            foreach (TokenInfo tky in finalTokens)
            {
                k = "";
               
                // Each token's end column is checked against the expression length, and one that
                // lies at or beyond it is shown in a message box. The tokens are passed on either
                // way.
                if (tky.PosOfend < inputexpress.Length)
                {
                    for (int Y = 0; Y <= tky.PosOfend; Y++)
                    {
                        k += inputexpress[Y].ToString();
                    }
                }
                else
                    MessageBox.Show("tky.PosOfend is out of rane " + inputexpress.Length+": "+tky.PosOfend);
                
            }
            // The infix token list goes to Postfix together with the line number, and Postfix's
            // result is what Shuntingyard returns.
            return Postfix(finalTokens,CurLine);
        }


        /// <summary>
        /// Builds one token and rejects multi-character operator runs ending in ',' or ';'. Such
        /// runs arise when a separator is typed directly after another operator, as in "+,"; a lone
        /// ',' passes.
        /// </summary>
        private TokenInfo MakeToken(string stroprat, TokenType tokenType, int CurLine, int CurCol)
        {
            if (stroprat.Length > 1 && stroprat.EndsWith(","))
            {
                this.ThrowError("Missing space between operators and ','", "Shuntingyard", CurLine, CurCol);
                
            }
            else if (stroprat.Length > 1 && stroprat.EndsWith(";"))
            {
                this.ThrowError("Missing space between operators and ';'", "Shuntingyard", CurLine, CurCol);
            }
            // PosOfend is one past the given column, so a '(' at index 3 gets 4.
            return new TokenInfo { Modality = tokenType, Token = stroprat, PosOfend = CurCol + 1 };
        }
        /// <summary>
        /// Chooses the index of the next line to run from the result of the current one. It starts
        /// from JumpLine, so any other result type or value keeps the caller's choice.
        /// </summary>
        private int NextLineIndex(VAR ResltOfLine, int CurrentLine, int JumpLine, int LastLine, int blockSrart, int blockEnd)
        {
            int nxtline=JumpLine;
            if (ResltOfLine.type == Interpreter.TYPE.FlowControl)
                switch (ResltOfLine.value)
                {
                    // "True" moves on to the following line, CONTINUE jumps to blockSrart and
                    // BREAK to blockEnd.
                    case "True":
                        nxtline=CurrentLine+1;
                        break;
                    case "CONTINUE":
                        nxtline = blockSrart;
                        break;
                    case "BREAK":
                        nxtline = blockEnd;
                        break;
                    case "ABORT":
                        // ABORT goes to the index just before LastLine.
                        nxtline = LastLine - 1;
                        break;
                }
            // A goto target is a literal line number when it starts with a digit. Otherwise it is
            // the name of a variable, looked up first among integers and then among doubles. An
            // unknown name keeps JumpLine.
            if (ResltOfLine.type == Interpreter.TYPE.GotoLine)
            {
                string jxt = ResltOfLine.value;
                if (jxt.Length>0 && char.IsDigit(jxt[0]))
                {
                    // Convert.ToInt32 parses the whole value and fails with a FormatException when
                    // non-digit characters follow, as in "12a".
                    nxtline = Convert.ToInt32(ResltOfLine.value);
                }
                else if (integers.ContainsKey(jxt))
                {
                    nxtline = integers[jxt];
                }
                else if (doubles.ContainsKey(jxt))
                {
                    // Convert.ToInt32 rounds a double to the nearest integer, with halves going to
                    // the even number: 4.5 gives 4 and 5.5 gives 6.
                    nxtline = Convert.ToInt32(doubles[jxt]);
                }

            }
            return nxtline;
        }
        /// <summary>
        /// Input is the an argument of the expression
        /// it's extract which token is argument and return it
        /// MakeToken :
        /// --Positon
        /// --variables
        /// --number
        /// --unit
        /// --operator
        /// </summary>
        /// <param name="inputexpress"></param>
        /// <returns>List of arguments</returns>
        public List<TokenInfo> getTokens(string inputexpress, string currenToken, int CurLine, int CurCol)
        {
            // CurCol is the column in inputexpress of the group's last character. The group is
            // trimmed using that column. A leading number is then read, with an optional trailing
            // unit or variable; otherwise the words are split and sorted into variables,
            // properties, methods and keywords.
            List<TokenInfo> returntokens = new List<TokenInfo>();
            List<TokenInfo> tempList = new List<TokenInfo>();
            // A whitespace-only group yields no tokens.
            if (currenToken.Trim().Length == 0)
            {
                return returntokens;
            }
            List<string> strarray = new List<string>();
            int CustPos = CurCol;
            char chr;
            char nxtchr = ' ';
            int i = 0;
            int begpos = CurCol;
            int begedposition;
            string strvar = "";
            string strgroup = "";
            returntokens.Clear();
            tempList.Clear();
            TokenInfo tokinfo=default(TokenInfo);
            int startposition = 0;
            int lengt = 0;
            
            // begedposition becomes the group's first non-space column and begpos its last. For "
            // ab " ending at column 10, begedposition starts at 7 and the leading space moves it
            // to 8. The trailing space moves begpos to 9, and the trimmed text "ab" has length 2.
            begedposition = CurCol - currenToken.Length + 1;
            if (currenToken[currenToken.Length - 1] == ' ')
            {
                for (int A = currenToken.Length - 1; A >= 0 && currenToken[A] == ' '; A--)
                {
                    begpos--;
                }
            }
            if (currenToken[0] == ' ')
            {
                startposition = 0;
                for (; startposition < currenToken.Length && currenToken[startposition] == ' '; startposition++) ;
                begedposition += startposition;
            }
            if (begedposition > begpos)
            {
                lengt = 0;
                return returntokens;
            }
            else
                lengt = begpos - begedposition + 1;
            // From here on currenToken holds only the trimmed text.
            currenToken = currenToken.Substring(startposition, lengt);
            chr = currenToken[0];
            // A lone '.' is not a valid expression term.
            if (chr == '.' && currenToken.Length == 1)
            {
                ThrowError(strvar + "Invalid expression term '.'", "Reading code", CurLine, CurCol);
            }
            // Numbers start with a digit, or with '.' followed by a digit. ".5" is read as "0.5"
            // because a '0' is put in front before the digits are copied.
            if (char.IsDigit(chr) || (chr == '.' && char.IsDigit(currenToken[1])))
            {
                if (chr == '.' && char.IsDigit(currenToken[1]))
                {
                    strvar = '0' + strvar;
                }
                i = 0;
                // Characters are copied while Token.IsNumbericChr accepts them, and i is left at
                // the first one it rejects.
                for (; i < currenToken.Length && Token.IsNumbericChr(currenToken[i]); i++)
                {

                    strvar = strvar + currenToken[i];
                }
                // The number's end column is its start column plus the length of the number text.
                CurCol = begedposition + strvar.Length;
                tokinfo.Token = strvar;
                tokinfo.Modality = TokenType.Number;
                tokinfo.PosOfend = CurCol;
                returntokens.Add(tokinfo);
                CustPos = CurCol;
                // A '(' right after the number, past spaces, means implicit multiplication: "2(x)"
                // gets a '*' between 2 and the group.
                if (GetNextchar(inputexpress, CustPos) == '(')
                {
                    tokinfo.Token = "*";
                    tokinfo.Modality = TokenType.Operator;
                    returntokens.Add(tokinfo);
                    tokinfo.PosOfend = CustPos;
                }
                // A number ending in '.', such as "3.", is reported.
                if (strvar.EndsWith("."))
                {
                    ThrowError(strvar + " is not valid as a number becuse it ends with '.'", "Reading numbers", CurLine, CurCol);
                }

                strgroup = "";
                // Text left after the number is a unit or a variable. "5kg" gives 5, kg when
                // IsUnit accepts "kg", while "5x" gives 5, *, x.
                if (i < currenToken.Length)
                {
                    for (; i < currenToken.Length; i++)
                    {
                        strgroup = strgroup + currenToken[i];
                    }
                    if (strgroup.Length >= 1)
                    {
                        // Moves CurCol past any spaces between the number and the rest, then to
                        // the end of the rest; the new value is used for the error report below.
                        if (inputexpress[CurCol] == ' ') { for (; CurCol < inputexpress.Length && inputexpress[CurCol] == ' '; CurCol++) ; }
                        CurCol = CurCol + strgroup.Length;




                        string[] strSpltVal = strgroup.TrimStart().Split(' ');

                        // A remainder of several words, as in "5 x AND y", is passed back to
                        // getTokens as a group of its own, and that result is returned at once.
                        if (strSpltVal.Length > 1)
                        {
                            returntokens.AddRange(getTokens(inputexpress, strgroup, CurLine, begpos));
                            return returntokens;
                        }
                            
                        // A single word that IsUnit does not accept is a factor, so a '*' is
                        // placed between the number and that word.
                        if (!IsUnit(strgroup.Trim()))
                        {
                            tokinfo.Token = "*";
                            tokinfo.Modality = TokenType.Operator;
                            tokinfo.PosOfend = begpos - strgroup.TrimStart().Length + 1;
                            returntokens.Add(tokinfo);
                        }
                        // The word is stored as a Variable token either way, ending one past
                        // begpos.
                        tokinfo.Token = strgroup.Trim();
                        tokinfo.PosOfend = begpos + 1;
                        tokinfo.Modality = TokenType.Variable;

                        returntokens.Add(tokinfo);
                        // A remainder that begins with '.' is reported.
                        if (strgroup.StartsWith("."))
                        {
                            ThrowError(strgroup + " could not started with '.'", "Reading Variables", CurLine, CurCol);
                        }
                    }
                }


            }
            else
            {
                // Non-numeric groups are split into space-separated words taken from the source
                // text between the trimmed bounds.
                strarray = SplitString(inputexpress, begedposition, begpos);
                if (currenToken.Length >= 1 && strarray.Count == 1)
                {
                    tempList.Clear();

                    // A single word without '.' goes to extractvar. A dotted word becomes a
                    // PropertiMethod when a '(' follows the group, as in "obj.run(", and a
                    // Properites token otherwise.
                    string[] valuAry = currenToken.Split('.');
                    if (valuAry.Length == 1)
                        tempList = extractvar(currenToken, CurCol,begedposition);
                    else if (GetNextchar(inputexpress, CustPos + 1) == '(')
                    {

                        tokinfo.PosOfend = CurCol;
                        tokinfo.Token = currenToken;

                        tokinfo.Modality = TokenType.PropertiMethod;
                        tempList.Add(tokinfo);
                    }
                    else
                    {
                        tokinfo.PosOfend = CurCol;
                        tokinfo.Token = currenToken;
                        tokinfo.Modality = TokenType.Properites;
                        tempList.Add(tokinfo);
                    }


                    if (tempList.Count >= 1)
                    {
                        foreach (TokenInfo tmpmodNAme in tempList )
                        {
                            
                            TokenInfo tempinf = tmpmodNAme;
                            // All tokens from a single word share the end column one past the
                            // word's last character.
                            tempinf.PosOfend = begpos+ 1;
                            returntokens.Add(tempinf);
                        }
                    }
                }
                else if (currenToken.Length >= 1 && strarray.Count >= 1)
                {
                    // For several words, EndIndexes supplies each word's end column in step with
                    // SplitString's words, and ExtractMulti pairs and classifies them.
                    CurCol = begedposition;
                    List<int> ednPosArr = new List<int>();
                    ednPosArr.Clear();
                    ednPosArr = EndIndexes(inputexpress, CurCol, begpos);
                    returntokens = ExtractMulti(inputexpress, currenToken, strarray, begpos, ednPosArr, CurLine,CurCol);

                }
                
            }


            if (returntokens.Count >= 1) { tokinfo = returntokens[returntokens.Count - 1]; }
            if (tokinfo.Modality == TokenType.Number || tokinfo.Modality == TokenType.Variable)
            {
                if (nxtchr == '(' && nxtchr != ' ')
                {
                    tokinfo.Token = "*";
                    tokinfo.Modality = TokenType.Operator;
                    returntokens.Add(tokinfo);
                }
            }



            return returntokens;


        }
        
        /// <summary>
        /// Walks the words of a multi-word group. At each position it first tries the word joined
        /// to the next one by a single space as a two-word keyword, checking the Any, Binary,
        /// Ternary, Unary and Directive lists in that order; a match consumes both words. Otherwise
        /// the word alone is tried against the same lists. Anything unmatched goes back to
        /// getTokens as a group of its own.
        /// </summary>
        private List<TokenInfo> ExtractMulti(string inputexpress, string Tokenstr, List<string> tokenarray, int EndposPos, List<int> endlist, int CurLine, int CurCol)
        {
            int endpos = 0;
            int i = 0;
            string nxtToken = "";
            TokenInfo tempToken;
            tempToken = default(TokenInfo);
            List<TokenInfo> templist = new List<TokenInfo>();
            List<TokenInfo> returnList = new List<TokenInfo>();
            string strtoken = "";
            nxtToken = "";
            for (; i < tokenarray.Count; i++)
            {
                strtoken = "";
                strtoken = tokenarray[i];
                // endlist[i] is one past the last column of word i, matching the word at the same
                // index of tokenarray.
                endpos = endlist[i];
                if (i + 1 < tokenarray.Count)
                {
                    nxtToken = tokenarray[i + 1];
                }
                // Two-word forms are tried first, so a phrase whose first word is also a keyword
                // on its own is still read as the phrase. The pair token ends where the second
                // word ends, and i is advanced past that word.
                if (strtoken != " " && strtoken != "" && nxtToken != " " && nxtToken != "" && Token.IsAny(strtoken + " " + nxtToken))
                {
                    endpos = endlist[i + 1];

                    tempToken.Token = strtoken + " " + nxtToken;
                    tempToken.Modality = TokenType.Any;
                    tempToken.PosOfend = endpos;
                    returnList.Add(tempToken);
                    i++;

                }
                else if (strtoken != " " && strtoken != "" && nxtToken != " " && nxtToken != "" && Token.IsBinary(strtoken + " " + nxtToken))
                {
                    endpos = endlist[i + 1];
                    tempToken.PosOfend = endpos;
                    tempToken.Token = strtoken + " " + nxtToken;
                    tempToken.Modality = TokenType.Binary;
                    returnList.Add(tempToken);
                    i++;
                }
                else if (strtoken != " " && strtoken != "" && nxtToken != " " && nxtToken != "" && Token.IsTernary(strtoken + " " + nxtToken))
                {
                    endpos = endlist[i + 1];
                    tempToken.PosOfend = endpos;
                    tempToken.Token = strtoken + " " + nxtToken;
                    tempToken.Modality = TokenType.Ternary;
                    returnList.Add(tempToken);
                    i++;
                }
                else if (strtoken != " " && strtoken != "" && nxtToken != " " && nxtToken != "" && Token.IsUnary(strtoken + " " + nxtToken))
                {
                    endpos = endlist[i + 1];
                    tempToken.PosOfend = endpos;
                    tempToken.Token = strtoken + " " + nxtToken;
                    tempToken.Modality = TokenType.Unary;
                    returnList.Add(tempToken);
                    i++;
                }
                else if (strtoken != " " && strtoken != "" && nxtToken != " " && nxtToken != "" && Token.IsDirective(strtoken + " " + nxtToken))
                {
                    endpos = endlist[i + 1];
                    tempToken.PosOfend = endpos;
                    tempToken.Token = strtoken + " " + nxtToken;
                    tempToken.Modality = TokenType.Directive;
                    returnList.Add(tempToken);
                    i++;
                }
                else if (strtoken != " " && strtoken != "" && Token.IsAny(strtoken))
                {
                    // Single-word matches keep the word's own end column.
                    tempToken.Token = strtoken;
                    tempToken.PosOfend = endpos;
                    tempToken.Modality = TokenType.Any;
                    returnList.Add(tempToken);
                }
                else if (strtoken != " " && strtoken != "" && Token.IsBinary(strtoken))
                {
                    tempToken.Token = strtoken;
                    tempToken.PosOfend = endpos;
                    tempToken.Modality = TokenType.Binary;
                    returnList.Add(tempToken);
                }
                else if (strtoken != " " && strtoken != "" && Token.IsTernary(strtoken))
                {
                    tempToken.Token = strtoken;
                    tempToken.PosOfend = endpos;
                    tempToken.Modality = TokenType.Ternary;
                    returnList.Add(tempToken);
                }
                else if (strtoken != " " && strtoken != "" && Token.IsUnary(strtoken))
                {
                    tempToken.Token = strtoken;
                    tempToken.PosOfend = endpos;
                    tempToken.Modality = TokenType.Unary;
                    returnList.Add(tempToken);
                }
                else if (strtoken != " " && strtoken != "" && Token.IsDirective(strtoken))
                {
                    tempToken.PosOfend = endpos;
                    // The directive words AND and OR are turned into the operators '&' and '|', so
                    // "x AND y" gives x, &, y when the Directive list holds AND.
                    if (strtoken == "AND")
                    {
                        tempToken.Modality = TokenType.Operator;
                        tempToken.Token = "&";
                    }
                    else if (strtoken == "OR")
                    {
                        tempToken.Modality = TokenType.Operator;
                        tempToken.Token = "|";
                    }
                    else
                    {
                        tempToken.Modality = TokenType.Directive;
                        tempToken.Token = strtoken;
                    }

                    returnList.Add(tempToken);
                }
                else if (strtoken.Length >= 1)
                {
                    // An unmatched word is classified as a group of its own, with endpos - 1 as
                    // the column of its last character.
                    returnList.AddRange(getTokens(inputexpress, strtoken, CurLine,endpos-1));
                }
            }
            return returnList;
        }
        #endregion
        /// <summary>
        /// Returns the first non-space character at or after the position, or '#' when only spaces
        /// remain, so a real '#' and the end of the text look the same to callers.
        /// </summary>
        public char GetNextchar(string inputexp, int positionofchr)
        {
            int i = positionofchr;
            for (; i < inputexp.Length && inputexp[i] == ' '; i++) ;
            if (i >= inputexp.Length)
            {
                return '#';
            }
            else
            { return inputexp[i]; }
        }
       
        /// <summary>
        /// Walks the columns from CurrentPostion to Endposition inclusive and records, for each
        /// space-separated word, the column one past its last character. A '#' is skipped without
        /// ending a word. For "ab cd" over columns 0 to 4 the result is 2 and 5.
        /// </summary>
        private List<int> EndIndexes(string inputexpress, int CurrentPostion, int Endposition)
        {
            int i = CurrentPostion;
            StringBuilder buider = new StringBuilder();
            List<int> endlist = new List<int>();
            int temPos = 0;
            for (; i <= Endposition; i++)
            {
                if (inputexpress[i] == ' ' && buider.Length >= 1)
                {
                    endlist.Add(temPos + 1);
                    buider.Clear();
                }
                else if (inputexpress[i] != ' ' && inputexpress[i] != '#')
                {
                    buider.Append(inputexpress[i]);
                    temPos = i;
                }
            }
            if (buider.Length >= 1)
            {
                endlist.Add(temPos + 1);
            }
            return endlist;
        }
        /// <summary>
        /// Uses the same walk and word rules as EndIndexes but collects the word text instead, so
        /// the two lists line up index by index. For "ab cd" over columns 0 to 4 it gives "ab" and
        /// "cd". ExtractMulti relies on that pairing, so both methods must change together.
        /// </summary>
        private List<string> SplitString(string inputexpress, int CurrentPostion, int Endposition)
        {
            int i = CurrentPostion;
            StringBuilder buider = new StringBuilder();
            List<string> strlist = new List<string>();
            for (; i <= Endposition; i++)
            {
                if (inputexpress[i] == ' ' && buider.Length >= 1)
                {
                    strlist.Add(buider.ToString());
                    buider.Clear();
                }
                else if (inputexpress[i] != ' ' && inputexpress[i] != '#')
                {
                    buider.Append(inputexpress[i]);
                }
            }
            if (buider.Length >= 1)
            {
                strlist.Add(buider.ToString());
            }
            return strlist;
        }

    }
}
