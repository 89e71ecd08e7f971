using System.Drawing;
using System.Windows;
using System.Windows.Media;

namespace MediaBase.Data.Structure
{
    /// <summary>
    /// Exposes a VisualTarget as a PresentationSource so a tree hosted through a HostVisual gets
    /// Loaded events and layout.
    /// </summary>
    public class VisualTargetPresentationSource : PresentationSource
    {
        #region Constructor
        public VisualTargetPresentationSource(HostVisual hostVisual)
        {
            // VisualTarget is bound to the thread that creates it, so construct this on the thread
            // that will own the hosted tree.
            _visualTarget = new VisualTarget(hostVisual);
        }
        #endregion

        #region PresentationSource
        /// <summary>
        /// Returns the VisualTarget associated with this source.
        /// </summary>
        protected override CompositionTarget GetCompositionTargetCore()
        {
            return _visualTarget;
        }

        /// <summary>
        /// Returns the Visual which is the root of the Visual tree.
        /// </summary>
        public override Visual RootVisual
        {
            get
            {
                return _visualTarget.RootVisual;
            }

            set
            {
                // The previous root is read first because RootChanged needs both the old and the
                // new root.
                Visual oldVisual = _visualTarget.RootVisual;

                // Set the root visual of the VisualTarget.  This visual will
                // now be used to visually compose the scene.
                _visualTarget.RootVisual = value;

                // Tell the PresentationSource that the root visual has
                // changed.  This kicks off a bunch of stuff like the
                // Loaded event.
                RootChanged(oldVisual, value);

                // Kickoff layout...
                UIElement rootElement = value as UIElement;

                if (rootElement != null)
                {
                    // With no parent to size it, the root is measured with unlimited space and
                    // arranged at its desired size at the origin.
                    rootElement.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
                    rootElement.Arrange(new Rect(rootElement.DesiredSize));
                }
            }
        }

        /// <summary>
        /// Subclass Responsibility:  Returns true if the source is disposed.
        /// </summary>
        public override bool IsDisposed
        {
            get 
            {
                // Nothing here is released, so the source never reports itself as disposed.
                return false;
            }
        }
        #endregion

        private VisualTarget _visualTarget;
    }
}
