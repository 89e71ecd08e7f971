// Stand-in for the Transitionals library: only the members the program calls, built on WPF's
// own animation. A TransitionElement shows its Content; when the content changes and a
// Transition is set, the new content turns in from the side the transition's Direction names.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Transitionals.Transitions;

namespace Transitionals
{
    public abstract class Transition
    {
        public Duration Duration = new Duration(TimeSpan.FromMilliseconds(500));

        /// <summary>Animates the element that has just received new content.</summary>
        public abstract void Begin(FrameworkElement target);
    }
}

namespace Transitionals.Transitions
{
    public enum RotateDirection
    {
        Left,
        Right
    }

    public class RotateTransition : Transitionals.Transition
    {
        public RotateDirection Direction { get; set; }

        public override void Begin(FrameworkElement target)
        {
            ScaleTransform turn = new ScaleTransform(0, 1);
            target.RenderTransformOrigin = new Point(Direction == RotateDirection.Left ? 1 : 0, 0.5);
            target.RenderTransform = turn;
            turn.BeginAnimation(ScaleTransform.ScaleXProperty, new DoubleAnimation(0, 1, Duration));
        }
    }
}

namespace Transitionals.Controls
{
    public class TransitionElement : ContentControl
    {
        public Transitionals.Transition Transition { get; set; }

        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);
            if (Transition != null && oldContent != null)
                Transition.Begin(this);
        }
    }
}
