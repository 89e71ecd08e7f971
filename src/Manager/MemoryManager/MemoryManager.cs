/*
 * Measures this process's private memory after a full garbage collection as a share of a fixed
 * 1.6e9-byte limit, and allows adding only while that share stays below one. ShowWarning shows a
 * localized out-of-memory message box for callers to use when adding is refused.
 */
using System;
using System.Diagnostics;
using System.Windows;
using WPFLocalizeExtension.Extensions;

namespace MediaBase.Manager.MemoryManager
{
    public class MemoryManager
    {
        /// <summary>
        /// True while used memory is under the limit. For example, 800,000,000 bytes gives a share
        /// of 0.5, so adding is allowed.
        /// </summary>
        public static bool AddAllowed
        {
            get { return CalculateRemainingSpace() < 1; }
        }

        public static void ShowWarning()
        {
            LocTextExtension outOfMemoryNotify = new LocTextExtension("MessageBoxErrorOutOfMemory");
            LocTextExtension outOfMemoryCaption = new LocTextExtension("MessageBoxCaptionOutOfMemory");

            string caption;
            string message;
            outOfMemoryNotify.ResolveLocalizedValue(out message);
            outOfMemoryCaption.ResolveLocalizedValue(out caption);
            MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }

        /// <summary>
        /// Returns the used share, not the free share, and each call forces a blocking collection.
        /// </summary>
        public static double CalculateRemainingSpace()
        {
            // Collect garbage
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // Get actual size
            long memSize = Process.GetCurrentProcess().PrivateMemorySize64;
            // Assumed to break 32 bit limit after 2 GB, calculate the used share of a 1.6 GB limit

            long memLimit = (long) 1.6E+09;
            double percentFree = (double) memSize / (double) memLimit; 
            return percentFree;
        }

    }
}
