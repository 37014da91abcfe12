// A plain stand-in for the Telerik Reporting renderer (its expression language), written from the expressions the
// report parts set: "=Fields.X", "=Fields.Max - Fields.Min", "=PageNumber + ' of ' + PageCount" and calls of the
// report class's own public static functions ("= ColorFromName(Fields.Colour)"). A value not starting with '='
// is literal text. Supported: numbers, quoted strings, Fields.Name, PageNumber, PageCount, function calls,
// parentheses, unary minus and + - * / (+ joins text when either side is text).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Telerik.Reporting.Processing
{
    internal static class ExpressionEvaluator
    {
        /// <summary>Stands for the page number until the writer knows the page.</summary>
        internal const string PageNumberMarker = "\u0001PageNumber\u0001";
        /// <summary>Stands for the page count until the writer knows it.</summary>
        internal const string PageCountMarker = "\u0001PageCount\u0001";

        internal static object EvaluateValue(string value, Scope scope)
        {
            if (value == null)
                return null;
            if (!value.StartsWith("=", StringComparison.Ordinal))
                return value;
            Parser parser = new Parser(value.Substring(1), scope);
            object result = parser.ParseExpression();
            parser.ExpectEnd();
            return result;
        }

        internal static string ToText(object value)
        {
            if (value == null || value is DBNull)
                return string.Empty;
            IFormattable formattable = value as IFormattable;
            return formattable != null ? formattable.ToString(null, CultureInfo.CurrentCulture) : value.ToString();
        }

        internal static object ConvertTo(object value, Type type)
        {
            if (value == null || value is DBNull)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value))
                return value;
            Type underlying = Nullable.GetUnderlyingType(type) ?? type;
            if (underlying.IsEnum)
                return value is string ? Enum.Parse(underlying, (string)value, true) : Enum.ToObject(underlying, value);
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(underlying))
                return Convert.ChangeType(value, underlying, CultureInfo.CurrentCulture);
            TypeConverter converter = TypeDescriptor.GetConverter(underlying);
            if (converter.CanConvertFrom(value.GetType()))
                return converter.ConvertFrom(null, CultureInfo.CurrentCulture, value);
            throw new InvalidCastException("Cannot convert " + value.GetType().Name + " to " + type.Name + ".");
        }

        /// <summary>A field of the scope's row: a column of a DataRow/DataRowView, a key of a dictionary, a
        /// property or field of an object, else a calculated field of the data source.</summary>
        internal static object GetField(Scope scope, string name)
        {
            if (scope == null || !scope.HasRow)
                throw new InvalidOperationException("The expression contains object 'Fields." + name + "' that is not defined in the current context.");

            object row = scope.Row;
            object value;
            if (TryGetRowValue(row, name, out value))
                return value is DBNull ? null : value;

            if (scope.CalculatedFields != null)
            {
                CalculatedField calculated = scope.CalculatedFields.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
                if (calculated != null)
                {
                    object result = EvaluateValue(calculated.Expression, scope);
                    return calculated.DataType == null || result == null ? result : ConvertTo(result, calculated.DataType);
                }
            }
            throw new InvalidOperationException("The expression contains object 'Fields." + name + "' that is not defined in the current context.");
        }

        private static bool TryGetRowValue(object row, string name, out object value)
        {
            value = null;
            if (row == null)
                return false;

            DataRowView view = row as DataRowView;
            if (view != null)
                row = view.Row;
            DataRow dataRow = row as DataRow;
            if (dataRow != null)
            {
                if (!dataRow.Table.Columns.Contains(name))
                    return false;
                value = dataRow[name];
                return true;
            }

            IDictionary dictionary = row as IDictionary;
            if (dictionary != null)
            {
                if (!dictionary.Contains(name))
                    return false;
                value = dictionary[name];
                return true;
            }

            Type type = row.GetType();
            PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance)
                ?? type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (property != null && property.GetIndexParameters().Length == 0)
            {
                value = property.GetValue(row, null);
                return true;
            }
            FieldInfo field = type.GetField(name, BindingFlags.Public | BindingFlags.Instance)
                ?? type.GetField(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (field != null)
            {
                value = field.GetValue(row);
                return true;
            }
            return false;
        }

        private class Parser
        {
            private readonly string text;
            private readonly Scope scope;
            private int pos;

            internal Parser(string text, Scope scope)
            {
                this.text = text;
                this.scope = scope;
            }

            internal void ExpectEnd()
            {
                SkipSpaces();
                if (pos < text.Length)
                    throw Error("Unexpected '" + text.Substring(pos) + "'");
            }

            /// <summary>
            /// Telerik's expression language also has comparison and logical operators; this stub
            /// parses only + - * / here, so any other operator ends up in ExpectEnd's "Unexpected"
            /// error.
            /// </summary>
            internal object ParseExpression()
            {
                object left = ParseTerm();
                while (true)
                {
                    SkipSpaces();
                    if (Accept('+'))
                        left = Add(left, ParseTerm());
                    else if (Accept('-'))
                        left = Arithmetic(left, ParseTerm(), '-');
                    else
                        return left;
                }
            }

            private object ParseTerm()
            {
                object left = ParseFactor();
                while (true)
                {
                    SkipSpaces();
                    if (Accept('*'))
                        left = Arithmetic(left, ParseFactor(), '*');
                    else if (Accept('/'))
                        left = Arithmetic(left, ParseFactor(), '/');
                    else
                        return left;
                }
            }

            private object ParseFactor()
            {
                SkipSpaces();
                if (pos >= text.Length)
                    throw Error("Unexpected end of expression");

                char c = text[pos];
                if (c == '(')
                {
                    pos++;
                    object inner = ParseExpression();
                    SkipSpaces();
                    if (!Accept(')'))
                        throw Error("')' expected");
                    return inner;
                }
                if (c == '-')
                {
                    pos++;
                    return Arithmetic(0, ParseFactor(), '-');
                }
                if (c == '\'' || c == '"')
                    return ParseString(c);
                if (char.IsDigit(c) || c == '.')
                    return ParseNumber();
                if (char.IsLetter(c) || c == '_')
                    return ParseName();
                throw Error("Unexpected '" + c + "'");
            }

            private object ParseString(char quote)
            {
                StringBuilder sb = new StringBuilder();
                pos++;
                while (pos < text.Length)
                {
                    char c = text[pos++];
                    if (c == quote)
                    {
                        // A doubled quote stands for the quote itself.
                        if (pos < text.Length && text[pos] == quote)
                        {
                            sb.Append(quote);
                            pos++;
                            continue;
                        }
                        return sb.ToString();
                    }
                    sb.Append(c);
                }
                throw Error("Unterminated string");
            }

            private object ParseNumber()
            {
                int start = pos;
                while (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.'))
                    pos++;
                string number = text.Substring(start, pos - start);
                if (number.Contains("."))
                    return double.Parse(number, CultureInfo.InvariantCulture);
                return int.Parse(number, CultureInfo.InvariantCulture);
            }

            private object ParseName()
            {
                int start = pos;
                while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_' || text[pos] == '.'))
                    pos++;
                string name = text.Substring(start, pos - start);

                SkipSpaces();
                if (Accept('('))
                    return Call(name, ParseArguments());

                if (name.StartsWith("Fields.", StringComparison.OrdinalIgnoreCase))
                    return GetField(scope, name.Substring("Fields.".Length));
                if (string.Equals(name, "PageNumber", StringComparison.OrdinalIgnoreCase))
                    return PageNumberMarker;
                if (string.Equals(name, "PageCount", StringComparison.OrdinalIgnoreCase))
                    return PageCountMarker;
                // Telerik also knows names such as Parameters.X.Value, which this stub does not
                // resolve; any name other than Fields.X, PageNumber or PageCount throws here.
                throw Error("The expression contains undefined name '" + name + "'");
            }

            private List<object> ParseArguments()
            {
                List<object> args = new List<object>();
                SkipSpaces();
                if (Accept(')'))
                    return args;
                while (true)
                {
                    args.Add(ParseExpression());
                    SkipSpaces();
                    if (Accept(')'))
                        return args;
                    if (!Accept(','))
                        throw Error("',' or ')' expected");
                }
            }

            /// <summary>A public static method of the report's class (or a base class) with this name.</summary>
            private object Call(string name, List<object> args)
            {
                // Telerik also resolves its built-in and aggregate functions, such as IIf, Format
                // and Sum. This stub looks only for a public static method of the report's class
                // whose name and argument count match, so every other call throws.
                Type type = scope == null || scope.Report == null ? null : scope.Report.GetType();
                MethodInfo method = type == null ? null : type
                    .GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                    .FirstOrDefault(m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase) && m.GetParameters().Length == args.Count);
                if (method == null)
                    throw Error("The expression contains undefined function call " + name + "()");
                ParameterInfo[] parameters = method.GetParameters();
                object[] converted = new object[args.Count];
                for (int i = 0; i < args.Count; i++)
                    converted[i] = ConvertTo(args[i], parameters[i].ParameterType);
                return method.Invoke(null, converted);
            }

            private static object Add(object left, object right)
            {
                if (left is string || right is string || left == null || right == null)
                    return ToText(left) + ToText(right);
                return Arithmetic(left, right, '+');
            }

            private static object Arithmetic(object left, object right, char op)
            {
                if (left == null || right == null)
                    return null;
                if (IsInteger(left) && IsInteger(right) && op != '/')
                {
                    long a = Convert.ToInt64(left, CultureInfo.InvariantCulture);
                    long b = Convert.ToInt64(right, CultureInfo.InvariantCulture);
                    return op == '+' ? a + b : op == '-' ? a - b : a * b;
                }
                double x = Convert.ToDouble(left, CultureInfo.CurrentCulture);
                double y = Convert.ToDouble(right, CultureInfo.CurrentCulture);
                switch (op)
                {
                    case '+': return x + y;
                    case '-': return x - y;
                    case '*': return x * y;
                    default: return x / y;
                }
            }

            private static bool IsInteger(object value)
            {
                return value is int || value is long || value is short || value is byte || value is sbyte
                    || value is uint || value is ushort || value is ulong;
            }

            private bool Accept(char c)
            {
                if (pos < text.Length && text[pos] == c)
                {
                    pos++;
                    return true;
                }
                return false;
            }

            private void SkipSpaces()
            {
                while (pos < text.Length && char.IsWhiteSpace(text[pos]))
                    pos++;
            }

            private Exception Error(string message)
            {
                return new InvalidOperationException(message + " in expression '=" + text + "'.");
            }
        }
    }
}
