// Stand-in for the Microsoft.Xaml.Behaviors.Wpf package (not served here): the collections that
// Interaction.Behaviors, Interaction.Triggers and a trigger's Actions hold. Items added before or
// after the collection is attached are attached to the same element.
using System.Collections.Specialized;
using System.Windows;

namespace Microsoft.Xaml.Behaviors
{
    public class AttachableCollection<T> : FreezableCollection<T> where T : AttachedObject
    {
        private DependencyObject _associatedObject;

        public AttachableCollection()
        {
            ((INotifyCollectionChanged)this).CollectionChanged += OnCollectionChanged;
        }

        public void Attach(DependencyObject dependencyObject)
        {
            _associatedObject = dependencyObject;
            foreach (var item in this)
            {
                item.Attach(dependencyObject);
            }
        }

        public void Detach()
        {
            foreach (var item in this)
            {
                item.Detach();
            }
            _associatedObject = null;
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (_associatedObject == null)
            {
                return;
            }
            foreach (T item in e.OldItems ?? new T[0])
            {
                item.Detach();
            }
            foreach (T item in e.NewItems ?? new T[0])
            {
                item.Attach(_associatedObject);
            }
        }
    }

    public class BehaviorCollection : AttachableCollection<AttachedObject>
    {
    }

    public class TriggerCollection : AttachableCollection<EventTrigger>
    {
    }

    public class TriggerActionCollection : AttachableCollection<TriggerAction>
    {
    }
}
