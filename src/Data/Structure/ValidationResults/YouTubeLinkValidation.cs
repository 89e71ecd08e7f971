/*
 * Validates text input as an optional YouTube watch link. Empty or whitespace-only input passes.
 * Other text must match the watch-URL pattern, and any exception yields an invalid result.
 */
using System;
using System.Windows.Controls;
using System.Globalization;
using System.Text.RegularExpressions;

namespace MediaBase.Data.Structure.ValidationResults
{
    public class YouTubeLinkValidation : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            try
            {
                Regex youTubeRegex = new Regex(@"^http://(www.?)youtube.com/watch\?v=([a-zA-Z0-9\-_]+)");
                if(value == null || value.ToString().Trim() == string.Empty)
                {
                    return new ValidationResult(true, null);
                }
                else if(youTubeRegex.IsMatch(value.ToString()))
                {
                    return new ValidationResult(true, null);
                }
                return new ValidationResult(false, "No valid YouTube video.");
            }
            catch (Exception)
            {
                return new ValidationResult(false, "Error");
            }
        }
    }
}
