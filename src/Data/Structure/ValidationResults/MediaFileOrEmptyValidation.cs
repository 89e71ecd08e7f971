/*
 * Validates a media file path typed into a WPF binding. Null or blank input passes. A path ending
 * in one of the semicolon-separated extensions in Preferences.fileTypes passes, and when
 * Preferences.isValidateFiles is set the file must also exist. Anything else fails with a message.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Controls;
using MediaBase.Data;

namespace MediaBase.Data.Structure.ValidationResults
{
    public class MediaFileOrEmptyValidation : ValidationRule
    {
        #region ValidationRule Members
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            if (value == null)
            {
                return new ValidationResult(true, "");
            }

            string text = value.ToString();

            if (text.Trim() == String.Empty)
            {
                return new ValidationResult(true, "");
            }

            // Check Filetypes
            string[] fileTypes = Preferences.fileTypes.Split(';');

            foreach (string fileType in fileTypes)
            {
                // Only the path is lowercased, so an extension written with capitals in the list
                // never matches.
                if (text.ToLower().EndsWith(fileType))
                {
                    return new ValidationResult((Preferences.isValidateFiles ? File.Exists(text) : true), "");
                }
            }

            return new ValidationResult(false, "Filetype not in list of valid filetypes");
        }
        #endregion
    }

 }
