/*
 * Hosts one arbitrary Visual as the only visual child of a FrameworkElement. The ContentProperty
 * attribute lets XAML set that child as element content.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace MediaBase.Data.Structure {
    [System.Windows.Markup.ContentProperty("Child")]
    public class VisualWrapper : FrameworkElement {
        private Visual _child;

        public Visual Child {
            get { return _child; }
            set {
                // The old child is detached before the new one is attached, so a replaced visual
                // can be added elsewhere.
                if (_child != null) {
                    this.RemoveVisualChild(_child);
                }

                _child = value;

                if (_child != null) {
                    this.AddVisualChild(_child);
                }
            }
        }

        protected override Visual GetVisualChild(int index) {
            if (_child != null && index == 0) { return _child; }
            throw new ArgumentOutOfRangeException("index");
        }

        protected override int VisualChildrenCount {
            get { return _child == null ? 0 : 1; }
        }
    }
}
