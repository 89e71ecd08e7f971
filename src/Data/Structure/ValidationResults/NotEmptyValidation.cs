/*
 * A WPF validation rule that rejects input that is null or only whitespace, showing a fixed
 * message, and accepts anything else.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace MediaBase.Data.Structure.ValidationResults
{
    public class NotEmptyValidation : ValidationRule
    {
        /// <summary>
        ///   Validates user input
        /// </summary>
        /// <param name="value"></param>
        /// <param name="cultureInfo"></param>
        /// <returns></returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            string s = string.Empty;
            try
            {
                // A null value makes ToString throw, so null reaches the catch and gets the same
                // message as blank text; for example, "  " trims to empty and fails.
                s = value.ToString();
                if (s.Trim() == string.Empty) throw new Exception();
            }
            catch
            {
                return new ValidationResult(false, "This field cannot be empty");
            }
            return new ValidationResult(true, null);
        }
    }
}
