// Stand-in for DevExpress: the criteria language as far as the program needs it. It keeps the custom
// functions that the program registers, and parses and evaluates the expressions of calculated fields
// (fields [Name], parameters [Parameters.Name] or ?Name, numbers, 'text', True/False/Null, + - * /,
// parentheses and calls of registered functions).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace DevExpress.Data.Filtering
{
    public abstract class CriteriaOperator
    {
        static readonly Dictionary<string, ICustomFunctionOperator> s_CustomFunctions = new Dictionary<string, ICustomFunctionOperator>(StringComparer.OrdinalIgnoreCase);

        public static void RegisterCustomFunction(ICustomFunctionOperator customFunction)
        {
            if (customFunction == null)
            {
                throw new ArgumentNullException("customFunction");
            }
            lock (s_CustomFunctions)
            {
                s_CustomFunctions[customFunction.Name] = customFunction;
            }
        }

        public static bool UnregisterCustomFunction(ICustomFunctionOperator customFunction)
        {
            if (customFunction == null)
            {
                return false;
            }
            lock (s_CustomFunctions)
            {
                ICustomFunctionOperator registered;
                if (!s_CustomFunctions.TryGetValue(customFunction.Name, out registered) || registered != customFunction)
                {
                    return false;
                }
                return s_CustomFunctions.Remove(customFunction.Name);
            }
        }

        internal static ICustomFunctionOperator GetCustomFunction(string name)
        {
            lock (s_CustomFunctions)
            {
                ICustomFunctionOperator toRet;
                s_CustomFunctions.TryGetValue(name, out toRet);
                return toRet;
            }
        }

        /// <summary>
        /// Only arithmetic, parentheses, literals, operands and function calls parse here;
        /// comparisons, And, Or and the other operators that DevExpress's criteria language accepts
        /// stop the parse and end in a FormatException.
        /// </summary>
        public static CriteriaOperator Parse(string criteria)
        {
            if (string.IsNullOrWhiteSpace(criteria))
            {
                return null;
            }
            Parser parser = new Parser(criteria);
            CriteriaOperator toRet = parser.ParseSum();
            parser.SkipBlanks();
            if (!parser.AtEnd)
            {
                throw new FormatException("Unexpected text at " + parser.Position + " in criteria: " + criteria);
            }
            return toRet;
        }

        /// <summary>Evaluates the expression; resolve answers a field name or "Parameters.Name".</summary>
        internal abstract object Evaluate(Func<string, object> resolve);

        sealed class ConstantOperand : CriteriaOperator
        {
            readonly object m_Value;

            internal ConstantOperand(object value)
            {
                m_Value = value;
            }

            internal override object Evaluate(Func<string, object> resolve)
            {
                return m_Value;
            }
        }

        sealed class PropertyOperand : CriteriaOperator
        {
            readonly string m_Name;

            internal PropertyOperand(string name)
            {
                m_Name = name;
            }

            internal override object Evaluate(Func<string, object> resolve)
            {
                object value = resolve(m_Name);
                return value is DBNull ? null : value;
            }
        }

        sealed class FunctionOperand : CriteriaOperator
        {
            readonly string m_Name;
            readonly List<CriteriaOperator> m_Operands;

            internal FunctionOperand(string name, List<CriteriaOperator> operands)
            {
                m_Name = name;
                m_Operands = operands;
            }

            internal override object Evaluate(Func<string, object> resolve)
            {
                ICustomFunctionOperator function = GetCustomFunction(m_Name);
                if (function == null)
                {
                    throw new InvalidOperationException("Function '" + m_Name + "' is not registered.");
                }
                object[] values = new object[m_Operands.Count];
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = m_Operands[i].Evaluate(resolve);
                }
                return function.Evaluate(values);
            }
        }

        sealed class BinaryOperand : CriteriaOperator
        {
            readonly char m_Operator;
            readonly CriteriaOperator m_Left, m_Right;

            internal BinaryOperand(char op, CriteriaOperator left, CriteriaOperator right)
            {
                m_Operator = op;
                m_Left = left;
                m_Right = right;
            }

            internal override object Evaluate(Func<string, object> resolve)
            {
                object left = m_Left.Evaluate(resolve);
                object right = m_Right.Evaluate(resolve);
                if (left == null || right == null)
                {
                    return null;
                }
                if (m_Operator == '+' && (left is string || right is string))
                {
                    return Convert.ToString(left, CultureInfo.InvariantCulture) + Convert.ToString(right, CultureInfo.InvariantCulture);
                }
                // Every arithmetic result is a decimal here, so an int field times 2 gives a
                // decimal, where DevExpress's evaluator keeps integer types for integer operands.
                decimal l = Convert.ToDecimal(left, CultureInfo.InvariantCulture);
                decimal r = Convert.ToDecimal(right, CultureInfo.InvariantCulture);
                switch (m_Operator)
                {
                    case '+': return l + r;
                    case '-': return l - r;
                    case '*': return l * r;
                    default: return l / r;
                }
            }
        }

        sealed class Parser
        {
            readonly string m_Text;
            int m_Pos;

            internal Parser(string text)
            {
                m_Text = text;
            }

            internal bool AtEnd { get { return m_Pos >= m_Text.Length; } }

            internal int Position { get { return m_Pos; } }

            internal void SkipBlanks()
            {
                while (!AtEnd && char.IsWhiteSpace(m_Text[m_Pos])) m_Pos++;
            }

            bool Take(char c)
            {
                SkipBlanks();
                if (!AtEnd && m_Text[m_Pos] == c)
                {
                    m_Pos++;
                    return true;
                }
                return false;
            }

            internal CriteriaOperator ParseSum()
            {
                CriteriaOperator left = ParseProduct();
                while (true)
                {
                    if (Take('+')) left = new BinaryOperand('+', left, ParseProduct());
                    else if (Take('-')) left = new BinaryOperand('-', left, ParseProduct());
                    else return left;
                }
            }

            CriteriaOperator ParseProduct()
            {
                CriteriaOperator left = ParseUnary();
                while (true)
                {
                    if (Take('*')) left = new BinaryOperand('*', left, ParseUnary());
                    else if (Take('/')) left = new BinaryOperand('/', left, ParseUnary());
                    else return left;
                }
            }

            CriteriaOperator ParseUnary()
            {
                if (Take('-'))
                {
                    return new BinaryOperand('-', new ConstantOperand(0m), ParseUnary());
                }
                if (Take('('))
                {
                    CriteriaOperator inner = ParseSum();
                    Expect(')');
                    return inner;
                }
                SkipBlanks();
                if (AtEnd)
                {
                    throw new FormatException("Unexpected end of criteria: " + m_Text);
                }
                char c = m_Text[m_Pos];
                if (c == '[')
                {
                    int end = m_Text.IndexOf(']', m_Pos);
                    if (end < 0) throw new FormatException("Missing ] in criteria: " + m_Text);
                    string name = m_Text.Substring(m_Pos + 1, end - m_Pos - 1);
                    m_Pos = end + 1;
                    return new PropertyOperand(name);
                }
                if (c == '?')
                {
                    m_Pos++;
                    return new PropertyOperand("Parameters." + ReadName());
                }
                if (c == '\'')
                {
                    return new ConstantOperand(ReadString());
                }
                if (char.IsDigit(c) || c == '.')
                {
                    int start = m_Pos;
                    while (!AtEnd && (char.IsDigit(m_Text[m_Pos]) || m_Text[m_Pos] == '.')) m_Pos++;
                    return new ConstantOperand(decimal.Parse(m_Text.Substring(start, m_Pos - start), CultureInfo.InvariantCulture));
                }
                string word = ReadName();
                if (Take('('))
                {
                    List<CriteriaOperator> operands = new List<CriteriaOperator>();
                    if (!Take(')'))
                    {
                        do
                        {
                            operands.Add(ParseSum());
                        } while (Take(','));
                        Expect(')');
                    }
                    return new FunctionOperand(word, operands);
                }
                if (string.Equals(word, "True", StringComparison.OrdinalIgnoreCase)) return new ConstantOperand(true);
                if (string.Equals(word, "False", StringComparison.OrdinalIgnoreCase)) return new ConstantOperand(false);
                if (string.Equals(word, "Null", StringComparison.OrdinalIgnoreCase)) return new ConstantOperand(null);
                return new PropertyOperand(word);
            }

            string ReadName()
            {
                SkipBlanks();
                int start = m_Pos;
                while (!AtEnd && (char.IsLetterOrDigit(m_Text[m_Pos]) || m_Text[m_Pos] == '_' || m_Text[m_Pos] == '.')) m_Pos++;
                if (start == m_Pos)
                {
                    throw new FormatException("Unexpected '" + m_Text[m_Pos] + "' at " + m_Pos + " in criteria: " + m_Text);
                }
                return m_Text.Substring(start, m_Pos - start);
            }

            string ReadString()
            {
                StringBuilder sb = new StringBuilder();
                m_Pos++;
                while (true)
                {
                    if (AtEnd) throw new FormatException("Missing ' in criteria: " + m_Text);
                    char c = m_Text[m_Pos++];
                    if (c == '\'')
                    {
                        if (!AtEnd && m_Text[m_Pos] == '\'')
                        {
                            sb.Append('\'');
                            m_Pos++;
                            continue;
                        }
                        return sb.ToString();
                    }
                    sb.Append(c);
                }
            }

            void Expect(char c)
            {
                if (!Take(c))
                {
                    throw new FormatException("Expected '" + c + "' at " + m_Pos + " in criteria: " + m_Text);
                }
            }
        }
    }
}
