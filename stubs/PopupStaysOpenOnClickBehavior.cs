// Stand-in for the maker's WPFCommonControls library (can't be had): a behaviour for Popup that
// keeps the popups it is attached to, so that a window can close those still open.
using System.Collections.Generic;
using System.Windows.Controls.Primitives;
using Microsoft.Xaml.Behaviors;

namespace WPFCommonControls.AttachedBehaviors
{
    public class PopupStaysOpenOnClickBehavior : Behavior<Popup>
    {
        private static readonly List<Popup> _popups = new List<Popup>();

        protected override void OnAttached()
        {
            _popups.Add(AssociatedObject);
        }

        protected override void OnDetaching()
        {
            _popups.Remove(AssociatedObject);
        }

        /// <summary>
        /// Closes every attached popup that is open, unless keepOpen is true.
        /// </summary>
        public static void ClosePopupsIfNecessary(bool keepOpen)
        {
            if (keepOpen)
            {
                return;
            }
            foreach (var popup in _popups)
            {
                popup.IsOpen = false;
            }
        }
    }
}
