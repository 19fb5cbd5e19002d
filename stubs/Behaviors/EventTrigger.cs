// Stand-in for the Microsoft.Xaml.Behaviors.Wpf package (not served here): a trigger that runs
// its actions each time the named CLR event of its element fires.
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Markup;

namespace Microsoft.Xaml.Behaviors
{
    [ContentProperty("Actions")]
    public class EventTrigger : AttachedObject
    {
        // Held in a dependency property so that the actions share this trigger's inheritance context.
        private static readonly DependencyProperty ActionsProperty =
            DependencyProperty.Register("ShadowActions", typeof(TriggerActionCollection), typeof(EventTrigger));

        private EventInfo _event;
        private Delegate _handler;

        public EventTrigger()
        {
            SetValue(ActionsProperty, new TriggerActionCollection());
        }

        public string EventName { get; set; }

        public TriggerActionCollection Actions => (TriggerActionCollection)GetValue(ActionsProperty);

        protected override void OnAttached()
        {
            Actions.Attach(AssociatedObject);
            _event = AssociatedObject.GetType().GetEvent(EventName)
                ?? throw new ArgumentException("No event " + EventName + " on " + AssociatedObject.GetType().Name);
            _handler = Delegate.CreateDelegate(_event.EventHandlerType, this,
                typeof(EventTrigger).GetMethod(nameof(OnEvent), BindingFlags.NonPublic | BindingFlags.Instance));
            _event.AddEventHandler(AssociatedObject, _handler);
        }

        protected override void OnDetaching()
        {
            _event.RemoveEventHandler(AssociatedObject, _handler);
            Actions.Detach();
        }

        private void OnEvent(object sender, EventArgs e)
        {
            foreach (var action in Actions)
            {
                action.Execute();
            }
        }
    }
}
