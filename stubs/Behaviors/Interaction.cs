// Stand-in for the Microsoft.Xaml.Behaviors.Wpf package (not served here): the attached
// Interaction.Behaviors and Interaction.Triggers collections. The properties are registered
// under other names so that the XAML reader goes through GetBehaviors and GetTriggers, which
// create each collection on first use and attach it to its element.
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/xaml/behaviors", "Microsoft.Xaml.Behaviors")]

namespace Microsoft.Xaml.Behaviors
{
    public static class Interaction
    {
        private static readonly DependencyProperty BehaviorsProperty =
            DependencyProperty.RegisterAttached("ShadowBehaviors", typeof(BehaviorCollection), typeof(Interaction));

        private static readonly DependencyProperty TriggersProperty =
            DependencyProperty.RegisterAttached("ShadowTriggers", typeof(TriggerCollection), typeof(Interaction));

        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            return GetCollection<BehaviorCollection, AttachedObject>(obj, BehaviorsProperty);
        }

        public static TriggerCollection GetTriggers(DependencyObject obj)
        {
            return GetCollection<TriggerCollection, EventTrigger>(obj, TriggersProperty);
        }

        private static TCollection GetCollection<TCollection, TItem>(DependencyObject obj, DependencyProperty property)
            where TCollection : AttachableCollection<TItem>, new()
            where TItem : AttachedObject
        {
            var collection = (TCollection)obj.GetValue(property);
            if (collection == null)
            {
                collection = new TCollection();
                obj.SetValue(property, collection);
                collection.Attach(obj);
            }
            return collection;
        }
    }
}
