/*
 * Wraps one value for an expression evaluator. The constructor turns the raw input into a typed
 * Value, and OperandType classifies that Value; every operator and conversion then switches on
 * OperandType. Strings are parsed into int, double, bool or DateTime when a column type asks for
 * one, or the type is inferred when none is given. Values that cannot be placed become
 * DBNull.Value with IsDBNullValue set. The binary operators return a new Operand and treat their
 * second argument as the left-hand value, so operator -(a, b) computes b minus a. Comparisons
 * return Operand-wrapped booleans, and implicit conversions unwrap Value or throw
 * ConversionException.
 */
using System;
using System.Globalization;
using Galrilin.Phoenix.Core.Utils.ExtensionMethods;
using Numbers = Galrilin.Phoenix.Core.Utils.ExtensionMethods.Numbers;

namespace Galrilin.Phoenix.Core.Data.Expressions
{
    /// <summary>
    /// Instances are not changed after construction except through NullAsZero, so operators always
    /// build new results instead of mutating their inputs.
    /// </summary>
    public class Operand
    {
        /// <summary>
        /// Read by the binary arithmetic operators. While both operands keep true, a DBNULL operand
        /// counts as 0. If either is false, the first DBNULL operand, checked operandX before
        /// operandY, is returned as the result. It is not copied by the Operand-wrapping
        /// constructor or into operator results, which all start at true.
        /// </summary>
        public bool NullAsZero { get; set; } = true;
        /// <summary>
        /// Leaves Value and RawValue null and IsDBNullValue false, so OperandType reports Unknown
        /// and ToString returns an empty string.
        /// </summary>
        public Operand()
        {
        }

        /// <summary>
        /// Uses the value's own runtime type as the column type, so the primitives listed in the
        /// main constructor keep their value, strings go to type inference and an Operand argument
        /// is copied. A null value has no type and ends as DBNull. Example: new Operand("42")
        /// stores int 42 with RawValue "42".
        /// </summary>
        public Operand(object value) : this(value, value?.GetType())
        {

        }



        /// <summary>
        /// The order of the switch cases matters because the string case must win before the
        /// generic fallback. Primitives are kept only when columnDataType is their exact runtime
        /// type or string, so new Operand(5, typeof(double)) does not convert and ends as DBNull
        /// with IsDBNullValue true. Types outside the listed ones, such as short or byte, and null
        /// also end as DBNull.
        /// </summary>
        public Operand(object value, Type columnDataType, bool asString = false)
        {
            // Kept before any parsing so callers can still see the original input, for example the
            // string "42" after Value became int 42.
            RawValue = value;
            var stringValue = value?.ToString() ?? string.Empty;
            // With asString the text form is stored without parsing, so "42" stays a string and
            // OperandType reports String; a null value becomes an empty string here rather than
            // DBNull.
            if (asString)
            {
                Value = stringValue;
                return;
            }

            switch (value)
            {
                case string _:
                    // A string column type is mapped to null, which makes ParseStringValue infer
                    // the type instead of parsing for a fixed one.
                    Value = ParseStringValue(stringValue, columnDataType == typeof(string) ? null : columnDataType);
                    return;
                // Ranges pass through only when the declared type is IRange or the value's exact
                // type; the single-argument and asString constructors pass the exact type, so
                // their ranges always pass.
                case IRange _ when columnDataType == typeof(IRange) || columnDataType == value.GetType():
                    Value = value;
                    return;
                case WorksheetCell _ when columnDataType == typeof(WorksheetCell):
                    Value = value;
                    return;
                // NaN is kept as a double but flagged as DBNull, so OperandType still reports
                // Double while IsDBNullValue is true. Code testing for missing values must check
                // both, as the arithmetic operators and ConvertToNumber do.
                case double doubleValue when doubleValue.IsNaN():
                    Value = value;
                    IsDBNullValue = true;
                    return;
                default:
                    // decimal, long and float are kept here too, and OperandType later classifies
                    // them as Integer or Double.
                    if (value is int || value is double || value is bool || value is decimal || value is long || value is float || value is DateTime)
                    {
                        // A string column type accepts any of these primitives unchanged, which
                        // lets numbers stay in text columns.
                        if (value.GetType() == columnDataType || columnDataType == typeof(string))
                        {
                            Value = value;
                            return;
                        }
                    }

                    // Copies the inner operand's Value and IsDBNullValue but not NullAsZero, and
                    // RawValue keeps pointing at the source Operand; unary plus relies on this
                    // path.
                    if (value is Operand operand && value.GetType() == columnDataType)
                    {
                        Value = operand.Value;
                        IsDBNullValue = operand.IsDBNullValue;
                    }
                    else
                    {
                        // Everything else ends here, including null, DBNull.Value itself and
                        // primitives whose type differs from the column type.
                        IsDBNullValue = true;
                        Value = DBNull.Value;
                    }
                    break;
            }
        }

        /// <summary>
        /// Same as the three-argument form with the value's own runtime type; with asString false
        /// it behaves exactly like the single-argument constructor.
        /// </summary>
        public Operand(object value, bool asString) : this(value, value?.GetType(), asString)
        {
        }

        /// <summary>
        /// An instance method because it sets IsDBNullValue as a side effect. With a known
        /// valueType only that type is tried, and a failed parse yields DBNull. With null it tries
        /// int, then double, then bool, then DateTime, and keeps the text if none fits. Any other
        /// valueType, such as decimal, yields DBNull, even for "5".
        /// </summary>
        private object ParseStringValue(string value, Type valueType)
        {
            if (valueType == typeof(int))
            {
                if (int.TryParse(value, out var i))
                {
                    return i;
                }
            }
            else if (valueType == typeof(double))
            {
                // double.TryParse without a format provider uses the current culture, so the
                // decimal separator accepted here and in inference mode depends on the thread's
                // settings.
                if (double.TryParse(value, out var d))
                {
                    return d;
                }
            }
            else if (valueType == typeof(bool))
            {
                if (bool.TryParse(value, out var b))
                {
                    return b;
                }
            }
            else if (valueType == typeof(DateTime))
            {
                if (DateTime.TryParse(value, out var dt))
                {
                    return dt;
                }
            }
            else if (valueType == null)
            {
                // int is tried before double, so "7" becomes int 7 while "7.5" becomes double 7.5
                // under a culture with a dot separator. bool.TryParse then accepts "true" or
                // "false" in any letter case.
                if (int.TryParse(value, out var i))
                {
                    return i;
                }
                if (double.TryParse(value, out var d))
                {
                    return d;
                }
                if (bool.TryParse(value, out var b))
                {
                    return b;
                }
                // The separator check runs first, so short text such as "1/2" is never tried as a
                // date and stays a string.
                if (CheckStringDateTime(value) && DateTime.TryParse(value, out var dt))
                {
                    return dt;
                }
                // Unparseable text is returned as is, so Value stays a string and IsDBNullValue
                // stays false.
                return value;
            }
            // Reached only when a fixed valueType was given and its parse failed, or when
            // valueType is not one of the four handled types.
            IsDBNullValue = true;
            return DBNull.Value;
        }

        /// <summary>
        /// Returns true as soon as any one of space, slash or dash has been seen twice. The three
        /// counts are independent, so "1-2/3" returns false while "1-2-3" returns true. Only text
        /// that passes this test is offered to DateTime.TryParse during inference.
        /// </summary>
        private static bool CheckStringDateTime(string value)
        {
            var numOPthen = 0; //dash
            var numWOTH = 0; //space
            var numFTD = 0; //slash
            foreach (var t in value)
            {
                switch (t)
                {
                    case ' ':
                        if (++numWOTH > 1) { return true; }
                        break;
                    case '/':
                        if (++numFTD > 1) { return true; }
                        break;
                    case '-':
                        if (++numOPthen > 1) { return true; }
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// Set only in the constructors; it is the value that OperandType classifies and that every
        /// operator and conversion reads.
        /// </summary>
        public object Value { get; }
        public object RawValue { get; }
        /// <summary>
        /// True when the input could not be placed as a typed value, or when it was a NaN double.
        /// It can be true while OperandType reports Double, so on its own it does not mean Value is
        /// DBNull.Value.
        /// </summary>
        public bool IsDBNullValue
        {
            get;
            private set;
        }

        /// <summary>
        /// Recomputed from Value on every read. decimal and long map to Integer and float maps to
        /// Double, so Integer does not guarantee a whole number. Null and unlisted types give
        /// Unknown.
        /// </summary>
        public OperandType OperandType
        {
            get
            {
                var operandType = OperandType.Unknown;
                switch (Value)
                {
                    case bool _:
                        operandType = OperandType.Boolean;
                        break;
                    case int _:
                        operandType = OperandType.Integer;
                        break;
                    case double _:
                        operandType = OperandType.Double;
                        break;
                    case DateTime _:
                        operandType = OperandType.DateTime;
                        break;
                    case string _:
                        operandType = OperandType.String;
                        break;
                    case Operand _:
                        // Delegates to the wrapped operand so a nested Operand reports the inner
                        // value's type.
                        operandType = ((Operand)Value).OperandType;
                        break;
                    case decimal _:
                        operandType = OperandType.Integer;
                        break;
                    case long _:
                        operandType = OperandType.Integer;
                        break;
                    case float _:
                        operandType = OperandType.Double;
                        break;
                    case IRange _:
                        operandType = OperandType.Range;
                        break;
                    case WorksheetCell _:
                        operandType = OperandType.Range;
                        break;
                    default:
                        // A reference check against the DBNull singleton, the one value the
                        // constructors use for missing data.
                        if (Value == DBNull.Value)
                        {
                            operandType = OperandType.DBNULL;
                        }
                        break;
                }
                return operandType;
            }
        }

        /// <summary>
        /// Both null and DBNull render as empty. Unary minus relies on this: a DBNull operand
        /// yields empty text, fails to parse and comes back as DBNull.
        /// </summary>
        public override string ToString()
        {
            return Convert.IsDBNull(Value) || Value == null ? string.Empty : Value.ToString();
        }

        /// <summary>
        /// Hashes Value alone to match Equals, which compares Values; a null Value hashes to 0.
        /// </summary>
        public override int GetHashCode()
        {
            if (Value == null)
            {
                return 0;
            }
            else
            {
                return Value.GetHashCode();
            }
        }

        /// <summary>
        /// Compares the boxed Values with object.Equals, so the types must match exactly. new
        /// Operand(1).Equals(new Operand(1.0)) is false, even though the == operator reports true
        /// for that pair. A non-Operand argument is compared against Value directly, so new
        /// Operand(5).Equals(5) is true.
        /// </summary>
        public override bool Equals(object obj)
        {
            var secondOperand = obj as Operand;
            // Uses a pattern test because == on Operand is overloaded and returns an Operand
            // rather than a bool.
            if (!(secondOperand is null))
            {
                if ((secondOperand.Value == null && Value != null) || (secondOperand.Value != null && Value == null))
                {
                    return false;
                }
                if (secondOperand.Value == null && Value == null)
                {
                    return true;
                }
                return Value?.Equals(secondOperand.Value) ?? false;
            }
            if (obj != null && Value != null)
            {
                return Value.Equals(obj);
            }
            if (obj == null && Value == null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Accepts only a bool Value. Text such as "true" stored with asString is not parsed and
        /// throws ConversionException.
        /// </summary>
        public static implicit operator bool(Operand operand)
        {
            bool result;
            switch (operand.Value)
            {
                case bool _:
                    result = (bool)operand.Value;
                    break;
                default:
                    throw new ConversionException(ResourceStringHelper.GetExpressionResourceString("bad.boolean.conversion", operand.OperandType));
            }

            return result;
        }

        /// <summary>
        /// Integer values go through Convert.ToInt32, which rounds a decimal to the nearest whole
        /// number with ties to even, so 2.5m gives 2. Double values are cast and so truncate toward
        /// zero: 2.9 gives 2 and -2.9 gives -2. Text is parsed with int.Parse, so "3.5" fails.
        /// </summary>
        public static implicit operator int(Operand operand)
        {
            int result;
            switch (operand.OperandType)
            {
                case OperandType.Integer:
                    result = Convert.ToInt32(operand.Value);
                    break;
                case OperandType.Double:
                    result = (int)Convert.ToDouble(operand.Value);
                    break;
                case OperandType.String:
                    try
                    {
                        result = int.Parse((string)operand.Value);
                    }
                    catch (Exception)
                    {
                        // Any int.Parse failure, including format and overflow errors, is rethrown
                        // as ConversionException.
                        throw new ConversionException(ResourceStringHelper.GetExpressionResourceString("bad.int.conversion", operand.OperandType));
                    }
                    break;
                default:
                    throw new ConversionException(ResourceStringHelper.GetExpressionResourceString("bad.int.conversion", operand.OperandType));
            }
            return result;
        }

        /// <summary>
        /// DBNULL converts to NaN instead of throwing, so missing values reach arithmetic as NaN.
        /// Boolean, DateTime, Range and Unknown throw ConversionException.
        /// </summary>
        public static implicit operator double(Operand operand)
        {
            switch (operand.OperandType)
            {
                case OperandType.Integer:
                case OperandType.Double:
                    return Numbers.ToDouble(operand.Value, NumberStyles.Any);
                case OperandType.String:
                    return Numbers.ToDoubleOrNaN(operand.Value, NumberStyles.Any);
                case OperandType.DBNULL:
                    return double.NaN;
                default:
                    throw new ConversionException(ResourceStringHelper.GetExpressionResourceString("bad.double.conversion", operand.OperandType));
            }
        }

        /// <summary>
        /// Only a DateTime Value converts; date-like strings kept as text are not parsed.
        /// </summary>
        public static implicit operator DateTime(Operand operand)
        {
            DateTime result;
            if (operand.OperandType == OperandType.DateTime)
            {
                result = (DateTime)operand.Value;
            }
            else
            {
                throw new ConversionException(ResourceStringHelper.GetExpressionResourceString("bad.datetime.conversion", operand.OperandType));
            }
            return result;
        }

        /// <summary>
        /// DBNULL becomes an empty string. Every other type uses Value.ToString(), so doubles and
        /// dates are formatted with the current culture.
        /// </summary>
        public static implicit operator string(Operand operand)
        {
            return operand.OperandType != OperandType.DBNULL ? operand.Value.ToString() : string.Empty;
        }

        /// <summary>
        /// Goes through the single-argument constructor, so assigning a string runs type inference:
        /// Operand o = "42" holds int 42, not text.
        /// </summary>
        public static implicit operator Operand(string stringValue)
        {
            return new Operand(stringValue);
        }

        /// <summary>
        /// Numeric results are always doubles because the sum is built from two doubles. The shared
        /// guard below only returns early when some operand has NullAsZero turned off.
        /// </summary>
        public static Operand operator +(Operand operandX, Operand operandY)
        {
            // Both conditions are needed because a NaN double also has IsDBNullValue set but
            // reports Double, and it must not be returned here.
            if (!operandX.NullAsZero || !operandY.NullAsZero)
            {
                if (operandX.IsDBNullValue && operandX.OperandType == OperandType.DBNULL)
                {
                    return operandX;
                }
                if (operandY.IsDBNullValue && operandY.OperandType == OperandType.DBNULL)
                {
                    return operandY;
                }
            }

            // With NullAsZero in effect a DBNULL operand yields 0, so adding DBNull and 5 gives
            // 5.0.
            var x = ConvertToNumber(operandX, out var xNaN);
            var y = ConvertToNumber(operandY, out var yNaN);
            // When either side is not a number, NaN from a Double operand wins and gives NaN.
            // Otherwise the two texts are joined with operandY first, and the constructor
            // re-infers the joined string. Example: operandX int 5 and operandY text "-" built
            // with asString join to "-5", which becomes int -5. Boolean true as operandX and 1 as
            // operandY give "1True", kept as text.
            return xNaN || yNaN
                ? (xNaN && operandX.OperandType == OperandType.Double) || (yNaN && operandY.OperandType == OperandType.Double)
                    ? new Operand(double.NaN)
                    : new Operand(string.Concat(operandY.ToString(), operandX.ToString()))
                : new Operand(y + x);
        }

        /// <summary>
        /// Returns operandY minus operandX as a double. A non-numeric side, including text and
        /// booleans, gives NaN rather than concatenation.
        /// </summary>
        public static Operand operator -(Operand operandX, Operand operandY)
        {
            if (!operandX.NullAsZero || !operandY.NullAsZero)
            {
                if (operandX.IsDBNullValue && operandX.OperandType == OperandType.DBNULL)
                {
                    return operandX;
                }
                if (operandY.IsDBNullValue && operandY.OperandType == OperandType.DBNULL)
                {
                    return operandY;
                }
            }
            var x = ConvertToNumber(operandX, out var xNaN);
            var y = ConvertToNumber(operandY, out var yNaN);
            return xNaN || yNaN
                ? new Operand(double.NaN)
                : new Operand(y - x);
        }

        /// <summary>
        /// Returns the product as a double. As with subtraction, non-numeric input yields a NaN
        /// operand whose IsDBNullValue is also true.
        /// </summary>
        public static Operand operator *(Operand operandX, Operand operandY)
        {
            if (!operandX.NullAsZero || !operandY.NullAsZero)
            {
                if (operandX.IsDBNullValue && operandX.OperandType == OperandType.DBNULL)
                {
                    return operandX;
                }
                if (operandY.IsDBNullValue && operandY.OperandType == OperandType.DBNULL)
                {
                    return operandY;
                }
            }
            var x = ConvertToNumber(operandX, out var xNaN);
            var y = ConvertToNumber(operandY, out var yNaN);
            return xNaN || yNaN
                ? new Operand(double.NaN)
                : new Operand(y * x);
        }

        /// <summary>
        /// Returns operandY divided by operandX. A zero operandX gives NaN instead of infinity, and
        /// so does a DBNULL operandX under NullAsZero, since it counts as 0. Example: operandX 4
        /// and operandY 10 give 2.5.
        /// </summary>
        public static Operand operator /(Operand operandX, Operand operandY)
        {
            if (!operandX.NullAsZero || !operandY.NullAsZero)
            {
                if (operandX.IsDBNullValue && operandX.OperandType == OperandType.DBNULL)
                {
                    return operandX;
                }
                if (operandY.IsDBNullValue && operandY.OperandType == OperandType.DBNULL)
                {
                    return operandY;
                }
            }
            var x = ConvertToNumber(operandX, out var xNaN);
            var y = ConvertToNumber(operandY, out var yNaN);
            return xNaN || yNaN || x == 0
                ? new Operand(double.NaN)
                : new Operand(y / x);
        }

        /// <summary>
        /// Returns Math.Pow(operandY, operandX), so operandY is the base and operandX the exponent:
        /// operandX 3 and operandY 2 give 8.0.
        /// </summary>
        public static Operand operator ^(Operand operandX, Operand operandY)
        {
            if (!operandX.NullAsZero || !operandY.NullAsZero)
            {
                if (operandX.IsDBNullValue && operandX.OperandType == OperandType.DBNULL)
                {
                    return operandX;
                }
                if (operandY.IsDBNullValue && operandY.OperandType == OperandType.DBNULL)
                {
                    return operandY;
                }
            }
            var x = ConvertToNumber(operandX, out var xNaN);
            var y = ConvertToNumber(operandY, out var yNaN);

            return xNaN || yNaN
                ? new Operand(double.NaN)
                : new Operand(Math.Pow(y, x));
        }

        /// <summary>
        /// Reduces an operand to a double for the arithmetic operators and reports through
        /// notANumber whether the result must be treated as NaN. DBNULL gives 0 with notANumber
        /// false, which is what makes NullAsZero work. Booleans, dates, ranges and text are parsed
        /// from ToString() with the current culture, so "True" fails. A parse that succeeds with
        /// NaN also counts as not a number.
        /// </summary>
        private static double ConvertToNumber(Operand operand, out bool notANumber)
        {
            notANumber = false;
            if (operand.IsDBNullValue && operand.OperandType == OperandType.DBNULL)
            {
                return 0;
            }
            double result;
            if (operand.OperandType != OperandType.Integer && operand.OperandType != OperandType.Double)
            {
                // On a failed parse TryParse leaves result at 0; callers ignore it because
                // notANumber is set.
                if (!double.TryParse(operand.ToString(), out result) || result.IsNaN())
                {
                    notANumber = true;
                }
            }
            else if (operand.OperandType == OperandType.Integer)
            {
                // Converts any boxed integral type that reports Integer, such as int, long or
                // decimal.
                result = Convert.ToDouble(operand.Value);
            }
            else
            {
                // Double covers both double and float Values. A NaN here, which the constructor
                // also flagged as DBNull, is reported as not a number rather than treated as zero.
                result = Convert.ToDouble(operand.Value);
                if (result.IsNaN())
                {
                    notANumber = true;
                }
            }
            return result;
        }

        /// <summary>
        /// An Integer keeps an int result only when Value is an int; long and decimal are negated
        /// as doubles. A NaN double is returned as the same instance, and a Boolean is inverted.
        /// Anything else is parsed from its text and otherwise falls back to a DBNull operand.
        /// </summary>
        public static Operand operator -(Operand operand)
        {
            switch (operand.OperandType)
            {
                case OperandType.Integer:
                    return operand.Value is int i ? new Operand(-i) : new Operand(-Convert.ToDouble(operand.Value));
                case OperandType.Double:
                    var number = Convert.ToDouble(operand.Value);
                    return number.IsNaN() ? operand : new Operand(-number);
                case OperandType.Boolean:
                    return new Operand(!(bool)operand.Value);
                default:
                    return double.TryParse(operand.ToString(), out var result) ? new Operand(-result) : new Operand(DBNull.Value);
            }
        }

        /// <summary>
        /// Negates a Boolean, or text that bool.TryParse accepts in any letter case, such as
        /// "FALSE". Everything else, numbers included, becomes DBNull.
        /// </summary>
        public static Operand operator !(Operand operand)
        {
            return operand.OperandType == OperandType.Boolean
                ? new Operand(!(bool)operand.Value)
                : bool.TryParse(operand.ToString(), out var result) ? new Operand(!result) : new Operand(DBNull.Value);
        }

        /// <summary>
        /// Goes through the Operand-copy path of the constructor, so the result shares Value and
        /// IsDBNullValue but starts with NullAsZero true.
        /// </summary>
        public static Operand operator +(Operand operand)
        {
            return new Operand(operand);
        }

        /// <summary>
        /// Each comparison operator switches on operandX, then operandY, and tests operandY against
        /// operandX, so this returns whether operandY is greater. Integer and Double pairs compare
        /// as doubles and two DateTimes compare directly. Other mixes of Boolean, Integer, Double,
        /// String and DateTime compare ToString() texts case-insensitively with the current
        /// culture. Any DBNULL, Range or Unknown side gives false.
        /// </summary>
        public static Operand operator >(Operand operandX, Operand operandY)
        {
            switch (operandX.OperandType)
            {
                case OperandType.Integer:
                    switch (operandY.OperandType)
                    {
                        case OperandType.Integer:
                            // A NaN on either side makes every numeric ordering comparison false.
                            return new Operand(Convert.ToDouble(operandY.Value) > Convert.ToDouble(operandX.Value));
                        case OperandType.Double:
                            return new Operand(Convert.ToDouble(operandY.Value) > Convert.ToDouble(operandX.Value));
                        case OperandType.Boolean:
                        case OperandType.String:
                        case OperandType.DateTime:
                            // Text comparison is lexical. With operandX Integer 10 and operandY
                            // text "9", "9" sorts after "10", so the result is true.
                            return new Operand(string.Compare(operandY.ToString(), operandX.ToString(), true) > 0);
                        default:
                            return new Operand(false);
                    }
                case OperandType.Double:
                    switch (operandY.OperandType)
                    {
                        case OperandType.Integer:
                            return new Operand(Convert.ToDouble(operandY.Value) > Convert.ToDouble(operandX.Value));
                        case OperandType.Double:
                            return new Operand(Convert.ToDouble(operandY.Value) > Convert.ToDouble(operandX.Value));
                        case OperandType.Boolean:
                        case OperandType.String:
                        case OperandType.DateTime:
                            return new Operand(string.Compare(operandY.ToString(), operandX.ToString(), true) > 0);
                        default:
                            return new Operand(false);
                    }
                case OperandType.String:
                    switch (operandY.OperandType)
                    {
                        case OperandType.Boolean:
                        case OperandType.Integer:
                        case OperandType.Double:
                        case OperandType.String:
                        case OperandType.DateTime:
                            return string.Compare(operandY.ToString(), operandX.ToString(), true) > 0 ? new Operand(true) : new Operand(false);
                        default:
                            return new Operand(false);
                    }
                case OperandType.DateTime:
                    switch (operandY.OperandType)
                    {
                        case OperandType.DateTime:
                            return new Operand((DateTime)operandY.Value > (DateTime)operandX.Value);
                        case OperandType.Boolean:
                        case OperandType.Integer:
                        case OperandType.Double:
                        case OperandType.String:
                            return new Operand(string.Compare(operandY.ToString(), operandX.ToString(), true) > 0);
                        default:
                            return new Operand(false);
                    }
                case OperandType.Boolean:
                    switch (operandY.OperandType)
                    {
                        case OperandType.Boolean:
                        case OperandType.Integer:
                        case OperandType.Double:
                        case OperandType.String:
                        case OperandType.DateTime:
                            return new Operand(string.Compare(operandY.ToString(), operandX.ToString(), true) > 0);
                        default:
                            return new Operand(false);
                    }
                default:
                    return new Operand(false);
            }
        }

        /// <summary>
        /// Uses the same dispatch as &gt;. Because a DBNULL, Range or Unknown side also gives false
        /// here, &gt;= is not the negation of &lt;.
        /// </summary>
        public static Operand operator >=(Operand operandX, Operand operandY)
        {
            switch (operandX.OperandType)
            {
                case OperandType.Integer:
                    switch (operandY.OperandType)
                    {
                        case OperandType.Integer:
                            return new Operand(Convert.ToDouble(operandY.Value) >= Convert.ToDouble(operandX.Value));
                        case OperandType.Double:
                            return new Operand(Convert.ToDouble(operandY.Value) >= Convert.ToDouble(operandX.Value));
                        case OperandType.Boolean:
                        case OperandType.String:
                        case OperandType.DateTime:
                            return new Operand(string.Compare(operandY.ToString(), operandX.ToString(), true) >= 0);
                        default:
                            return new Operand(false);
                    }
                case OperandType.Double:
                    switch (operandY.OperandType)
                    {
                        case OperandType.Integer:
                            return new Operand(Convert.ToDouble(operandY.Value) >= Convert.ToDouble(operandX.Value));
                        case OperandType.Double:
                            return new Operand(Convert.ToDouble(operandY.Value) >= Convert.ToDouble(operandX.Value));
                        case OperandType.Boolean:
                        case OperandType.String:
                        case OperandType.DateTime:
                            return new Operand(string.Compare(operandY.ToString(), operandX.ToString(), true) >= 0);
                        default:
                            return new Operand(false);
                    }
                case OperandType.String:
                    switch (operandY.OperandType)
                    {
                        case OperandType.Boolean:
                        case OperandType.Integer:
                        case OperandType.Double:
                        case OperandType.String:
                        case OperandType.DateTime:
                            return string.Compare(operandY.ToString(), operandX.ToString(), true) >= 0 ? new Operand(true) : new Operand(false);
                        default:
                            return new Operand(false);
                    }
                case OperandType.DateTime:
                    switch (operandY.OperandType)
                    {
                        case OperandType.DateTime:
                            return new Operand((DateTime)operandY.Value >= (DateTime)operandX.Value);
                        case OperandType.Boolean:
                        case OperandType.Integer:
                        case OperandType.Double:
                        case OperandType.String:
                            return new Operand(string.Compare(operandY.ToString(), operandX.ToString(), true) >= 0);
                        default:
                            return new Operand(false);
                    }
                case OperandType.Boolean:
                    switch (operandY.OperandType)
                    {
                        case OperandType.Boolean:
                        case OperandType.Integer:
                        case OperandType.Double:
                        case OperandType.String:
                        case OperandType.DateTime:
                            return new Operand(string.Compare(operandY.ToString(), operandX.ToString(), true) >= 0);
                        default:
                            return new Operand(false);
                    }
                default:
                    return new Operand(false);
            }
        }

        /// <summary>
        /// Returns whether operandY is less than operandX, with the same type dispatch and false
        /// fallback as &gt;.
        /// </summary>
        public static Operand operator <(Operand operandX, Operand operandY)
        {
            switch (operandX.OperandType)
            {
                case OperandType.Integer:
                    switch (operandY.OperandType)
                    {
                        case OperandType.Integer:
                            return new Operand(Convert.ToDouble(operandY.Value) < Convert.ToDouble(operandX.Value));
                        case OperandType.Double:
                            return new Operand(Convert.ToDouble(operandY.Value) < Convert.ToDouble(operandX.Value));
                        case OperandType.Boolean:
                        case OperandType.String:
                        case OperandType.DateTime:
                            return new Operand(string.Compare(operandY.ToString(), operandX.ToString(), true) < 0);
                        default:
                            return new Operand(false);
                    }
                case OperandType.Double:
                    switch (operandY.OperandType)
                    {
                        case OperandType.Integer:
                            return new Operand(Convert.ToDouble(operandY.Value) < Convert.ToDouble(operandX.Value));
                        case OperandType.Double:
                            return new Operand(Convert.ToDouble(operandY.Value) < Convert.ToDouble(operandX.Value));
                        case OperandType.Boolean:
                        case OperandType.String:
                        case OperandType.DateTime:
                            return new Operand(string.Compare(operandY.ToString(), operandX.ToString(), true) < 0);
                        default:
                            return new Operand(false);
                    }
                case OperandType.String:
                    switch (operandY.OperandType)
                    {
                        case OperandType.Boolean:
                        case OperandType.Integer:
                        case OperandType.Double:
                        case OperandType.String:
                        case OperandType.DateTime:
                            return string.Compare(operandY.ToString(), operandX.ToString(), true) < 0 ? new Operand(true) : new Operand(false);
                        default:
                            return new Operand(false);
                    }
                case OperandType.DateTime:
                    switch (operandY.OperandType)
                    {
                        case OperandType.DateTime:
                            return new Operand((DateTime)operandY.Value < (DateTime)operandX.Value);
                        case OperandType.Boolean:
                        case OperandType.Integer:
                        case OperandType.Double:
                        case OperandType.String:
                            return new Operand(string.Compare(operandY.ToString(), operandX.ToString(), true) < 0);
                        default:
                            return new Operand(false);
                    }
                case OperandType.Boolean:
                    switch (operandY.OperandType)
                    {
                        case OperandType.Boolean:
                        case OperandType.Integer:
                        case OperandType.Double:
                        case OperandType.String:
                        case OperandType.DateTime:
                            return new Operand(string.Compare(operandY.ToString(), operandX.ToString(), true) < 0);
                        default:
                            return new Operand(false);
                    }
                default:
                    return new Operand(false);
            }
        }

        /// <summary>
        /// Returns whether operandY is less than or equal to operandX. Mixed kinds fall back to
        /// case-insensitive text comparison, as in the other ordering operators.
        /// </summary>
        public static Operand operator <=(Operand operandX, Operand operandY)
        {
            switch (operandX.OperandType)
            {
                case OperandType.Integer:
                    switch (operandY.OperandType)
                    {
                        case OperandType.Integer:
                            return new Operand(Convert.ToDouble(operandY.Value) <= Convert.ToDouble(operandX.Value));
                        case OperandType.Double:
                            return new Operand(Convert.ToDouble(operandY.Value) <= Convert.ToDouble(operandX.Value));
                        case OperandType.Boolean:
                        case OperandType.String:
                        case OperandType.DateTime:
                            return new Operand(string.Compare(operandY.ToString(), operandX.ToString(), true) <= 0);
                        default:
                            return new Operand(false);
                    }
                case OperandType.Double:
                    switch (operandY.OperandType)
                    {
                        case OperandType.Integer:
                            return new Operand(Convert.ToDouble(operandY.Value) <= Convert.ToDouble(operandX.Value));
                        case OperandType.Double:
                            return new Operand(Convert.ToDouble(operandY.Value) <= Convert.ToDouble(operandX.Value));
                        case OperandType.Boolean:
                        case OperandType.String:
                        case OperandType.DateTime:
                            return new Operand(string.Compare(operandY.ToString(), operandX.ToString(), true) <= 0);
                        default:
                            return new Operand(false);
                    }
                case OperandType.String:
                    switch (operandY.OperandType)
                    {
                        case OperandType.Boolean:
                        case OperandType.Integer:
                        case OperandType.Double:
                        case OperandType.String:
                        case OperandType.DateTime:
                            return string.Compare(operandY.ToString(), operandX.ToString(), true) <= 0 ? new Operand(true) : new Operand(false);
                        default:
                            return new Operand(false);
                    }
                case OperandType.DateTime:
                    switch (operandY.OperandType)
                    {
                        case OperandType.DateTime:
                            return new Operand((DateTime)operandY.Value <= (DateTime)operandX.Value);
                        case OperandType.Boolean:
                        case OperandType.Integer:
                        case OperandType.Double:
                        case OperandType.String:
                            return new Operand(string.Compare(operandY.ToString(), operandX.ToString(), true) <= 0);
                        default:
                            return new Operand(false);
                    }
                case OperandType.Boolean:
                    switch (operandY.OperandType)
                    {
                        case OperandType.Boolean:
                        case OperandType.Integer:
                        case OperandType.Double:
                        case OperandType.String:
                        case OperandType.DateTime:
                            return new Operand(string.Compare(operandY.ToString(), operandX.ToString(), true) <= 0);
                        default:
                            return new Operand(false);
                    }
                default:
                    return new Operand(false);
            }
        }

        /// <summary>
        /// Returns an Operand holding a bool, not a bool. Numeric pairs compare as doubles, so int
        /// 1 equals double 1.0. Boolean true and the text "TRUE" are equal because the text
        /// comparison ignores case.
        /// </summary>
        public static Operand operator ==(Operand operandX, Operand operandY)
        {
            switch (operandX.OperandType)
            {
                case OperandType.Integer:
                    switch (operandY.OperandType)
                    {
                        case OperandType.Integer:
                            return new Operand(Convert.ToDouble(operandY.Value) == Convert.ToDouble(operandX.Value));
                        case OperandType.Double:
                            return new Operand(Convert.ToDouble(operandY.Value) == Convert.ToDouble(operandX.Value));
                        case OperandType.Boolean:
                        case OperandType.String:
                        case OperandType.DateTime:
                            return new Operand(string.Compare(operandY.ToString(), operandX.ToString(), true) == 0);
                        default:
                            return new Operand(false);
                    }
                case OperandType.Double:
                    switch (operandY.OperandType)
                    {
                        case OperandType.Integer:
                            return new Operand(Convert.ToDouble(operandY.Value) == Convert.ToDouble(operandX.Value));
                        case OperandType.Double:
                            return new Operand(Convert.ToDouble(operandY.Value) == Convert.ToDouble(operandX.Value));
                        case OperandType.Boolean:
                        case OperandType.String:
                        case OperandType.DateTime:
                            return new Operand(string.Compare(operandY.ToString(), operandX.ToString(), true) == 0);
                        default:
                            return new Operand(false);
                    }
                case OperandType.String:
                    switch (operandY.OperandType)
                    {
                        case OperandType.Boolean:
                        case OperandType.Integer:
                        case OperandType.Double:
                        case OperandType.String:
                        case OperandType.DateTime:
                            return string.Compare(operandY.ToString(), operandX.ToString(), true) == 0 ? new Operand(true) : new Operand(false);
                        default:
                            return new Operand(false);
                    }
                case OperandType.DateTime:
                    switch (operandY.OperandType)
                    {
                        case OperandType.DateTime:
                            // DateTime equality compares ticks only, so two values that differ
                            // only in Kind are equal.
                            return new Operand((DateTime)operandY.Value == (DateTime)operandX.Value);
                        case OperandType.Boolean:
                        case OperandType.Integer:
                        case OperandType.Double:
                        case OperandType.String:
                            return new Operand(string.Compare(operandY.ToString(), operandX.ToString(), true) == 0);
                        default:
                            return new Operand(false);
                    }
                case OperandType.Boolean:
                    switch (operandY.OperandType)
                    {
                        case OperandType.Boolean:
                        case OperandType.Integer:
                        case OperandType.Double:
                        case OperandType.String:
                        case OperandType.DateTime:
                            return new Operand(string.Compare(operandY.ToString(), operandX.ToString(), true) == 0);
                        default:
                            return new Operand(false);
                    }
                default:
                    return new Operand(false);
            }
        }

        /// <summary>
        /// This is not a true negation of ==: a DBNULL, Range or Unknown side gives false here as
        /// well, so both == and != are false for such operands.
        /// </summary>
        public static Operand operator !=(Operand operandX, Operand operandY)
        {
            switch (operandX.OperandType)
            {
                case OperandType.Integer:
                    switch (operandY.OperandType)
                    {
                        case OperandType.Integer:
                            // Two NaN values give true here, since NaN is unequal to everything,
                            // including itself.
                            return new Operand(Convert.ToDouble(operandY.Value) != Convert.ToDouble(operandX.Value));
                        case OperandType.Double:
                            return new Operand(Convert.ToDouble(operandY.Value) != Convert.ToDouble(operandX.Value));
                        case OperandType.Boolean:
                        case OperandType.String:
                        case OperandType.DateTime:
                            return new Operand(string.Compare(operandY.ToString(), operandX.ToString(), true) != 0);
                        default:
                            return new Operand(false);
                    }
                case OperandType.Double:
                    switch (operandY.OperandType)
                    {
                        case OperandType.Integer:
                            return new Operand(Convert.ToDouble(operandY.Value) != Convert.ToDouble(operandX.Value));
                        case OperandType.Double:
                            return new Operand(Convert.ToDouble(operandY.Value) != Convert.ToDouble(operandX.Value));
                        case OperandType.Boolean:
                        case OperandType.String:
                        case OperandType.DateTime:
                            return new Operand(string.Compare(operandY.ToString(), operandX.ToString(), true) != 0);
                        default:
                            return new Operand(false);
                    }
                case OperandType.String:
                    switch (operandY.OperandType)
                    {
                        case OperandType.Boolean:
                        case OperandType.Integer:
                        case OperandType.Double:
                        case OperandType.String:
                        case OperandType.DateTime:
                            return string.Compare(operandY.ToString(), operandX.ToString(), true) != 0 ? new Operand(true) : new Operand(false);
                        default:
                            return new Operand(false);
                    }
                case OperandType.DateTime:
                    switch (operandY.OperandType)
                    {
                        case OperandType.DateTime:
                            return new Operand((DateTime)operandY.Value != (DateTime)operandX.Value);
                        case OperandType.Boolean:
                        case OperandType.Integer:
                        case OperandType.Double:
                        case OperandType.String:
                            return new Operand(string.Compare(operandY.ToString(), operandX.ToString(), true) != 0);
                        default:
                            return new Operand(false);
                    }
                case OperandType.Boolean:
                    switch (operandY.OperandType)
                    {
                        case OperandType.Boolean:
                        case OperandType.Integer:
                        case OperandType.Double:
                        case OperandType.String:
                        case OperandType.DateTime:
                            return new Operand(string.Compare(operandY.ToString(), operandX.ToString(), true) != 0);
                        default:
                            return new Operand(false);
                    }
                default:
                    return new Operand(false);
            }
        }

        /// <summary>
        /// Logical AND that accepts, on either side, a Boolean or text that bool.TryParse can read.
        /// Every branch returns a Boolean operand. Any other pairing, and any text that is not a
        /// boolean, gives false rather than an error.
        /// </summary>
        public static Operand operator &(Operand operandX, Operand operandY)
        {
            Operand result;
            switch (operandX.OperandType)
            {
                case OperandType.String:
                    // A String operand's Value is a string, so ToString() returns the text itself
                    // for parsing.
                    if (bool.TryParse(operandX.Value.ToString(), out var xBool))
                    {
                        switch (operandY.OperandType)
                        {
                            case OperandType.Boolean:
                                result = new Operand(xBool && (bool)operandY.Value);
                                break;
                            case OperandType.String:
                                if (bool.TryParse(operandY.Value.ToString(), out var yBool))
                                {
                                    result = new Operand(xBool && yBool);
                                    break;
                                }
                                result = new Operand(false);
                                break;
                            case OperandType.Integer:
                            case OperandType.Double:
                            case OperandType.DateTime:
                                result = new Operand(false);
                                break;
                            default:
                                result = new Operand(false);
                                break;
                        }
                    }
                    else
                    {
                        result = new Operand(false);
                    }
                    break;
                case OperandType.Boolean:
                    switch (operandY.OperandType)
                    {
                        case OperandType.Boolean:
                            result = new Operand((bool)operandX.Value && (bool)operandY.Value);
                            break;
                        case OperandType.String:
                            if (bool.TryParse(operandY.Value.ToString(), out var yBool))
                            {
                                result = new Operand((bool)operandX.Value && yBool);
                                break;
                            }
                            result = new Operand(false);
                            break;
                        case OperandType.Integer:
                        case OperandType.Double:
                        case OperandType.DateTime:
                        default:
                            result = new Operand(false);
                            break;
                    }
                    break;
                default:
                    result = new Operand(false);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Logical OR with the same type rules as &amp;. An unreadable or non-boolean operandY
        /// gives false even when operandX is true, because such pairings never fall back to one
        /// side.
        /// </summary>
        public static Operand operator |(Operand operandX, Operand operandY)
        {
            Operand result;
            switch (operandX.OperandType)
            {
                case OperandType.String:
                    if (bool.TryParse(operandX.Value.ToString(), out var xBool))
                    {
                        switch (operandY.OperandType)
                        {
                            case OperandType.Boolean:
                                result = new Operand(xBool || (bool)operandY.Value);
                                break;
                            case OperandType.String:
                                if (bool.TryParse(operandY.Value.ToString(), out var yBool))
                                {
                                    result = new Operand(xBool || yBool);
                                    break;
                                }
                                result = new Operand(false);
                                break;
                            case OperandType.Integer:
                            case OperandType.Double:
                            case OperandType.DateTime:
                                result = new Operand(false);
                                break;
                            default:
                                result = new Operand(false);
                                break;
                        }
                    }
                    else
                    {
                        result = new Operand(false);
                    }
                    break;
                case OperandType.Boolean:
                    switch (operandY.OperandType)
                    {
                        case OperandType.Boolean:
                            result = new Operand((bool)operandX.Value || (bool)operandY.Value);
                            break;
                        case OperandType.String:
                            if (bool.TryParse(operandY.Value.ToString(), out var yBool))
                            {
                                result = new Operand((bool)operandX.Value || yBool);
                                break;
                            }
                            result = new Operand(false);
                            break;
                        case OperandType.Integer:
                        case OperandType.Double:
                        case OperandType.DateTime:
                        default:
                            result = new Operand(false);
                            break;
                    }
                    break;
                default:
                    result = new Operand(false);
                    break;
            }

            return result;
        }

    }
}
