/*
 * Sets a ProgressBar's Value from any thread with the same check-then-Invoke pattern, queuing the
 * change at DataBind priority when called off the dispatcher thread and blocking until it is
 * applied.
 */
using System.Windows.Controls;

namespace MediaBase.Data.Structure {
    public class ProgressBarMarshaler {
        public System.Windows.Threading.Dispatcher Dispatcher { get; set; }
        /// <summary>
        /// Must be assigned before Update is called, because Update dereferences it on either path.
        /// </summary>
        public ProgressBar ProgressBar { get; set; }
        public ProgressBarMarshaler() {
            Dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
        }

        public void Update(double progress) {
            if (Dispatcher.CheckAccess()) // CheckAccess returns true if you're on the dispatcher thread
            {
                ProgressBar.Value = progress;
            }
            else {
                Dispatcher.Invoke(
                    new System.Windows.Threading.DispatcherOperationCallback((g) => {
                    ProgressBar.Value = progress;
                    return null;
                }), System.Windows.Threading.DispatcherPriority.DataBind, progress);
            }
        }
    }

}
