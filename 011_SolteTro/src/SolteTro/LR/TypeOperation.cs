// The value conversions and small form helpers the code calls as TypeOperation, which no file holds; written from
// its callers. Conversions give the type's empty value when the input does not convert.
using System;
using System.Windows.Forms;

namespace SolteTro.LR
{
    public static partial class TypeOperation
    {
        public static bool IsNullOrEmpty(object value) => value == null || value is DBNull || value.ToString().Length == 0;

        public static int ToInt(object value) => int.TryParse(Convert.ToString(value)?.Trim(), out int r) ? r : 0;

        /// <summary>"true"/"false" in any case, or a number (not 0 is true).</summary>
        public static bool ToBool(object value)
        {
            string text = Convert.ToString(value)?.Trim() ?? "";
            if (bool.TryParse(text, out bool b))
                return b;
            return int.TryParse(text, out int n) && n != 0;
        }

        public static DateTime ToDateTime(object value) => DateTime.TryParse(Convert.ToString(value), out DateTime r) ? r : DateTime.MinValue;

        public static bool ArrayContain(string[] array, string value) => array != null && Array.IndexOf(array, value) >= 0;

        /// <summary>Enables or disables the form's controls (while a request runs).</summary>
        public static void EnableForm(Form form, bool enabled)
        {
            foreach (Control c in form.Controls)
                c.Enabled = enabled;
        }
    }
}
