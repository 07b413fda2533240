using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace ASAP_Configurator.Classes
{
    /// <summary>
    /// The short transition shown when a wizard step replaces another.
    /// </summary>
    internal static class Animation
    {
        public enum Direction
        {
            Forward,
            Backward
        }

        public static class State
        {
            private static readonly Duration duration = new Duration(TimeSpan.FromMilliseconds(250));

            /// <summary>
            /// Shows <paramref name="to"/>, which has just taken the place of
            /// <paramref name="from"/>, by sliding it in from the side the direction comes from
            /// and fading it in. With <paramref name="fadeInHostPage"/> the page that now holds
            /// <paramref name="to"/> is faded in as well: Back hides that page (Opacity 0) before
            /// it gives it back its own view.
            /// </summary>
            public static void Transition(Control from, Control to, Direction direction = Direction.Forward, bool fadeInHostPage = false)
            {
                if (to == null)
                {
                    return;
                }
                // The slide covers a quarter of the width of the view that was left.
                double distance = (from != null && from.ActualWidth > 0 ? from.ActualWidth : 200) / 4;
                TranslateTransform slide = new TranslateTransform(direction == Direction.Forward ? distance : -distance, 0);
                to.RenderTransform = slide;
                slide.BeginAnimation(TranslateTransform.XProperty, new DoubleAnimation(0, duration));
                UIElement faded = fadeInHostPage && LogicalTreeHelper.GetParent(to) is UIElement host ? host : to;
                faded.BeginAnimation(UIElement.OpacityProperty, new DoubleAnimation(0, 1, duration));
            }
        }
    }
}
