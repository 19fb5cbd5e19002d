// Stand-in for the Microsoft.Xaml.Behaviors.Wpf package (not served here): the actions that an
// EventTrigger runs. TargetObject is a dependency property so that it takes a Binding.
using System;
using System.ComponentModel;
using System.Windows;

namespace Microsoft.Xaml.Behaviors
{
    public abstract class TriggerAction : AttachedObject
    {
        public static readonly DependencyProperty TargetObjectProperty =
            DependencyProperty.Register("TargetObject", typeof(object), typeof(TriggerAction));

        public object TargetObject
        {
            get => GetValue(TargetObjectProperty);
            set => SetValue(TargetObjectProperty, value);
        }

        public abstract void Execute();
    }

    /// <summary>
    /// Sets PropertyName on the target to Value, converting a string with the property type's TypeConverter.
    /// </summary>
    public class ChangePropertyAction : TriggerAction
    {
        public string PropertyName { get; set; }

        public object Value { get; set; }

        public override void Execute()
        {
            var property = TargetObject.GetType().GetProperty(PropertyName)
                ?? throw new ArgumentException("No property " + PropertyName + " on " + TargetObject.GetType().Name);
            var value = Value is string text && property.PropertyType != typeof(string)
                ? TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(text)
                : Value;
            property.SetValue(TargetObject, value);
        }
    }

    /// <summary>
    /// Calls the parameterless method MethodName on the target.
    /// </summary>
    public class CallMethodAction : TriggerAction
    {
        public string MethodName { get; set; }

        public override void Execute()
        {
            var method = TargetObject.GetType().GetMethod(MethodName, Type.EmptyTypes)
                ?? throw new ArgumentException("No method " + MethodName + " on " + TargetObject.GetType().Name);
            method.Invoke(TargetObject, null);
        }
    }
}
