/*
 * Restricts and reformats what a WinForms text box accepts according to the InputType property, on
 * top of the Guna2TextBox control. Every TextChanged event dispatches to one of the Validating*
 * helpers, which strip disallowed characters from Text and insert separators while the user types.
 * Validating, which fires when focus leaves, trims the text and sets the _isInputTypeValid flag
 * that callers read through IsInputTypeValid. The Date, Time and PhoneNumber helpers share the
 * Sync flag because their own writes to Text raise TextChanged again. Dispose detaches both
 * handlers.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Guna.UI2.WinForms;

namespace Phoenix.UI.Views.Components.GunaCustoms.TextBox
{
    [Serializable]
    public sealed class Guna2TextBoxCustom : Guna2TextBox
    {
        
        /// <summary>
        /// Result of the last Validating pass, plus the writes from the TextOnly and PhoneNumber
        /// typing helpers. It is false until one of those runs, so IsInputTypeValid should be read
        /// after focus has left the control.
        /// </summary>
        private bool _isInputTypeValid;
        /// <summary>
        /// DefaultValue only tells the designer when to skip serializing the property. It does not
        /// assign the value at run time.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(EnumInputType.All)]
        public EnumInputType InputType { get; set; }

        public bool IsInputTypeValid() => 
            _isInputTypeValid;

        public Guna2TextBoxCustom()
        {
            // Both handlers are attached once here and detached in Dispose, which is the only
            // place that undoes this wiring.
            TextChanged += PhoenixTextBox_TextChanged;
            Validating += PhoenixTextBox_Validating;
        }

        ~Guna2TextBoxCustom()
        {
            Dispose(false);
        }

        /// <summary>
        /// Runs when focus leaves the control. In every branch the text loses leading and trailing
        /// spaces before it is checked. Empty text counts as valid for Date, Time and PhoneNumber.
        /// </summary>
        private void PhoenixTextBox_Validating(object sender, CancelEventArgs e)
        {
            switch (InputType)
            {
                case EnumInputType.All:
                case EnumInputType.TextOnly:
                case EnumInputType.NumberOnly:
                case EnumInputType.TextAndNumber:
                case EnumInputType.Height:
                case EnumInputType.Weight:
                    // The free-form types are not checked on leave. Their characters were already
                    // filtered while typing, so they only get trimmed and marked valid.
                    Text = this.Text.TrimStart(' ').TrimEnd(' ');
                    _isInputTypeValid = true;
                    break;
                case EnumInputType.Date:
                    Text = Text.TrimStart(' ').TrimEnd(' ');
                    if (Text.Length == 0)
                    {
                        _isInputTypeValid = true;
                        return;
                    }
                    try
                    {
                        // The text must be exactly dd/MM/yyyy in shape, with 10 characters and
                        // three slash-separated parts. For example, "1/5/2020" fails on length
                        // before any parse is attempted.
                        if (Text.Split('/').Length != 3 || Text.Length != 10)
                        {
                            _isInputTypeValid = false;
                            break;
                        }
                        // The Portuguese culture parses day first, so "12/05/2020" means 12 May. A
                        // parse failure is caught below and marks the date invalid.
                        var culture = new CultureInfo("pt");
                        DateTime dtResultado = DateTime.Parse(Text, culture);
                        DateTime menorData = new DateTime(1900, 01, 01);
                        DateTime maiorData = DateTime.Now;
                        // Dates before 1900-01-01 or later than the current moment are rejected.
                        // Comparing against DateTime.Now means a date entered today still passes.
                        TimeSpan menorDiferenca = dtResultado.Subtract(menorData);
                        if (menorDiferenca.TotalMinutes < 0) { _isInputTypeValid = false; break; }
                        TimeSpan maiorDiferenca = dtResultado.Subtract(maiorData);
                        if (maiorDiferenca.TotalMinutes > 0) { _isInputTypeValid = false; break; }
                        _isInputTypeValid = true;
                    }
                    catch (Exception)
                    {
                        _isInputTypeValid = false;
                    }

                    break;
                case EnumInputType.Time:
                    Text = Text.TrimStart(' ').TrimEnd(' ');
                    if (Text.Length == 0)
                    {
                        _isInputTypeValid = true;
                        return;
                    }
                    try
                    {
                        var vTimeParts = Text.Split(':');
                        // The text needs exactly the hh:mm:ss shape: three colon-separated parts
                        // and 8 characters. For example, "12:30:45" passes this check and
                        // "9:30:45" does not.
                        if (vTimeParts.Length != 3 || Text.Length != 8)
                        {
                            _isInputTypeValid = false;
                            break;
                        }
                        // int.Parse throws on empty or non-numeric parts, and so does the TimeSpan
                        // constructor when a value is out of its range. The catch turns either
                        // case into invalid.
                        var vHoras = int.Parse(vTimeParts[0]);
                        var vMinutes = int.Parse(vTimeParts[1]);
                        var vSegundos = int.Parse(vTimeParts[2]);
                        var vConvertido = new TimeSpan(vHoras, vMinutes, vSegundos);
                        if (vHoras > 23 || vMinutes > 59 || vSegundos > 59)
                        {
                            _isInputTypeValid = false;
                            break;
                        }
                        _isInputTypeValid = true;
                    }
                    catch (Exception)
                    {
                        _isInputTypeValid = false;
                    }
                    break;
                case EnumInputType.PhoneNumber:
                    Text = Text.TrimStart(' ').TrimEnd(' ');
                    if (Text.Length == 0)
                    {
                        _isInputTypeValid = true;
                        return;
                    }
                    // Requires the "(11) 98765-4321" layout: area code in parentheses, a space, up
                    // to five digits with an optional leading 9, a hyphen, and up to four digits.
                    _isInputTypeValid = Regex.IsMatch(Text, @"^(\()([0]?[1-9]{0,2})(\))([ ])([9]?\d{0,4})([-])(\d{0,4})$");
                    break;
            }
        }

        private void PhoenixTextBox_TextChanged(object sender, EventArgs e)
        {
            switch (InputType)
            {
                case EnumInputType.TextOnly:
                    ValidatingTextOnly();
                    break;
                case EnumInputType.NumberOnly:
                    ValidatingNumberOnly();
                    break;
                case EnumInputType.TextAndNumber:
                    ValidatingTextAndNumber();
                    break;
                case EnumInputType.Height:
                    ValidatingHeight();
                    break;
                case EnumInputType.Weight:
                    ValidatingWeight();
                    break;
                case EnumInputType.Date:
                    ValidatingDate();
                    break;
                case EnumInputType.Time:
                    ValidatingTime();
                    break;
                case EnumInputType.PhoneNumber:
                    ValidatingPhoneNumber();
                    break;
            }
        }

        /// <summary>
        /// Keeps only digits. For example, typing "12a3" turns it into "123", and the caret steps
        /// back one place to sit where the rejected character was.
        /// </summary>
        private void ValidatingNumberOnly()
        {
            if (Text.Trim(' ').Length == 0)
                return;
            if (!Regex.IsMatch(Text, @"^[1-9]?[0-9]+$"))
            {
                var pos = SelectionStart;
                Text = new string(Text.Where(c => char.IsDigit(c)).ToArray());
                SelectionStart = pos > Text.Length ? Text.Length : Math.Max(pos - 1, 0);
                ScrollToCaret();
            }
        }

        /// <summary>
        /// Clearing the box marks it valid right away. Otherwise, digits, punctuation and symbols
        /// are dropped and leading spaces are removed, while letters, accented letters and inner
        /// spaces remain.
        /// </summary>
        private void ValidatingTextOnly()
        {
            if (Text.Trim(' ').Length == 0)
            {
                _isInputTypeValid = true;
                return;
            }
            if (!Regex.IsMatch(Text, @"^[A-z À-ú]+$"))
            {
                var pos = SelectionStart - 1;
                pos = pos < 0 ? 0 : pos;
                Text = new string(Text.Where(c => !char.IsDigit(c) && !char.IsPunctuation(c) && !char.IsSymbol(c)).ToArray()).TrimStart(' ');
                SelectionStart = pos > Text.Length ? Text.Length : pos;
            }
        }

        private void ValidatingHeight()
        {
            if (Text.Trim(' ').Length == 0)
                return;
            // Allows one or two digits, optionally followed by a comma and decimals. The filter
            // below also removes commas because they count as punctuation. So "175" becomes
            // "17,5", with the comma re-inserted after the first two characters and the caret
            // moved to the end.
            if (!Regex.IsMatch(Text, @"^[0-9]{1,2}(\,\d{0,})?$"))
            {
                var pos = SelectionStart - 1;
                pos = pos < 0 ? 0 : pos;

                Text = new string(Text.Where(c => !char.IsLetter(c) && !char.IsPunctuation(c) && !char.IsSymbol(c)).ToArray()).TrimStart(' ');
                if (Text.Length > 2)
                {
                    if (!Text.Take(2).Any(c => c == ','))
                    {
                        Text = Text.Substring(0, 2) + "," + Text.Substring(2);
                        SelectionStart = Text.Length;
                        return;
                    }
                }
                SelectionStart = pos > Text.Length ? Text.Length : pos;
            }
        }
        private void ValidatingWeight()
        {
            if (Text.Trim(' ').Length == 0)
                return;
            // Accepts up to three integer digits. A rejected text is rebuilt with the comma after
            // two digits, so "1000" becomes "10,00".
            if (!Regex.IsMatch(Text, @"^[1-9]?[0-9]{1,2}(\,\d{0,})?$"))
            {
                var pos = SelectionStart - 1;
                pos = pos < 0 ? 0 : pos;
                Text = new string(Text.Where(c => !char.IsLetter(c) && !char.IsPunctuation(c) && !char.IsSymbol(c)).ToArray()).TrimStart(' ');
                if (Text.Length > 2)
                {
                    if (!Text.Take(2).Any(c => c == ','))
                    {
                        Text = Text.Substring(0, 2) + "," + Text.Substring(2);
                        SelectionStart = Text.Length;
                        return;
                    }
                }
                SelectionStart = pos > Text.Length ? Text.Length : pos;
                ScrollToCaret();
            }
        }

        

        private void ValidatingTextAndNumber()
        {
            if (Text.Trim(' ').Length == 0)
                return;
            // Like the text-only filter, but digits are kept. Leading spaces are trimmed.
            if (!Regex.IsMatch(Text, @"^[A-z À-ú0-9]+$"))
            {
                var pos = SelectionStart - 1;
                pos = pos < 0 ? 0 : pos;
                Text = new string(Text.Where(c => !char.IsPunctuation(c) && !char.IsSymbol(c)).ToArray()).TrimStart(' ');
                SelectionStart = pos > Text.Length ? Text.Length : pos;
                ScrollToCaret();
            }
        }

        /// <summary>
        /// Re-entrancy guard shared by the Date, Time and PhoneNumber helpers. Each of them assigns
        /// Text, which raises TextChanged and calls the helper again. The guard makes that nested
        /// call return at once, and the finally block resets it even if an exception is thrown.
        /// </summary>
        private bool Sync;
        private void ValidatingDate()
        {
            if (Text.Trim(' ').Length == 0)
                return;

            if (Sync)
                return;
            Sync = true;

            // Matches every partial date while it is being typed, such as "1", "12/", "12/0" or
            // "12/05/2020". Only text that cannot be a prefix of that shape gets rebuilt.
            string regexTimeDate = @"^(\d{0,2})((\/)(((\d{0,2})((\/)((\d{0,4}))?)?)?)?)?$";

            try
            {
                if (!Regex.IsMatch(Text, regexTimeDate))
                {
                    var pos = SelectionStart - 1;
                    pos = pos < 0 ? 0 : pos;
                    // The text is reduced to digits, and slashes are then re-inserted at positions
                    // 2 and 5. For example, "120520" becomes "12/0520" and then "12/05/20", and
                    // the caret goes to the end.
                    Text = new string(Text.Where(c => !char.IsPunctuation(c) && char.IsDigit(c)).ToArray())
                        .TrimStart(' ').Trim('/');
                    if (Text.Length >= 3 && Text[2] != '/')
                    {
                        Text = Text.Substring(0, 2) + "/" + Text.Substring(2);
                        pos = Text.Length;
                    }
                    if (Text.Length >= 6 && Text[5] != '/')
                    {
                        Text = Text.Substring(0, 5) + "/" + Text.Substring(5);
                        pos = Text.Length;
                    }
                    SelectionStart = pos > Text.Length ? Text.Length : pos;
                }
            }
            finally
            {
                Sync = false;
            }
        }

        private void ValidatingTime()
        {
            if (Text.Trim(' ').Length == 0)
                return;

            if (Sync)
                return;
            Sync = true;

            // This is the same partial-input pattern as the date one, with colons and two-digit
            // groups. For example, "123045" is rebuilt as "12:30:45".
            string regexTimeDate = @"^(\d{0,2})((\:)(((\d{0,2})((\:)((\d{0,2}))?)?)?)?)?$";

            try
            {                
                if (!Regex.IsMatch(Text, regexTimeDate))
                {
                    var pos = SelectionStart - 1;
                    pos = pos < 0 ? 0 : pos;
                    Text = new string(Text.Where(c => !char.IsPunctuation(c) && char.IsDigit(c)).ToArray())
                        .TrimStart(' ').Trim(':');
                    if (Text.Length >= 3 && Text[2] != ':')
                    {
                        Text = Text.Substring(0, 2) + ":" + Text.Substring(2);
                        pos = Text.Length;
                    }
                    if (Text.Length >= 6 && Text[5] != ':')
                    {
                        Text = Text.Substring(0, 5) + ":" + Text.Substring(5);
                        pos = Text.Length;
                    }
                    SelectionStart = pos > Text.Length ? Text.Length : pos;
                }
            }
            finally
            {
                Sync = false;
            }
        }

        private void ValidatingPhoneNumber()
        {
            if (Text.Trim(' ').Length == 0)
            {
                _isInputTypeValid = true;
                return;
            }

            if (Sync)
                return;
            Sync = true;

            try
            {
                // Accepts every prefix of the "(11) 98765-4321" layout, so the text stays
                // untouched while the user types it in order.
                string regexPhone = @"^(\()(([0]?[1-9]{0,2})((\))(([ ])((([9]?\d{0,4})(([-])(\d{0,4})?)?)?)?)?)?)?$";

                if (!Regex.IsMatch(Text, regexPhone))
                {
                    var pos = SelectionStart - 1;
                    pos = pos < 0 ? 0 : pos;
                    // The phone number is rebuilt from its digits alone. For example,
                    // "11987654321" gets "(" at the front, ")" at index 3 and a space at index 4,
                    // giving "(11) 987654321". The 9 already sits at index 5, so nothing is
                    // inserted there. A "-" is then added at index 10, giving "(11) 98765-4321".
                    Text = new string(Text.Where(c => char.IsDigit(c)).ToArray()).TrimStart(' ');
                    if (Text.Length >= 1 && Text[0] != '(')
                    {
                        Text = "(" + Text.Substring(0);
                        pos = Text.Length;
                    }
                    if (Text.Length >= 4 && Text[3] != ')')
                    {
                        Text = Text.Substring(0, 3) + ")" + Text.Substring(3);
                        pos = Text.Length;
                    }
                    if (Text.Length >= 5 && Text[4] != ' ')
                    {
                        Text = Text.Substring(0, 4) + " " + Text.Substring(4);
                        pos = Text.Length;
                    }
                    if (Text.Length >= 6 && Text[5] != '9')
                    {
                        Text = Text.Substring(0, 5) + "9" + Text.Substring(5);
                        pos = Text.Length;
                    }
                    if (Text.Length >= 11 && Text[10] != ' ')
                    {
                        Text = Text.Substring(0, 10) + "-" + Text.Substring(10);
                        pos = Text.Length;
                    }
                    SelectionStart = pos > Text.Length ? Text.Length : pos;
                }
            }
            finally
            {
                Sync = false;
                // This runs on every non-reentrant call, so typing in phone mode always leaves the
                // flag true until the next Validating pass rechecks the full pattern.
                _isInputTypeValid = true;
            }

        }




        /// <summary>
        /// Makes Dispose idempotent. Repeated calls, including the one from the finalizer, unhook
        /// the handlers and reach the base Dispose only once.
        /// </summary>
        private bool disposedValue;

        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
                Validating -= PhoenixTextBox_Validating;
                TextChanged -= PhoenixTextBox_TextChanged;
                base.Dispose(disposing);
            }
        }
    }
}
