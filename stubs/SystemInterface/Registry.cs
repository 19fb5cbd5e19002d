// Stand-in for the SystemInterface package (not served here): the registry interfaces that
// RegistryManager calls, and RegistryWrap/RegistryKeyWrap over Microsoft.Win32.Registry for
// callers to hand in.
using System;

namespace SystemInterface.Microsoft.Win32
{
    public interface IRegistry
    {
        IRegistryKey CurrentUser { get; }
    }

    public interface IRegistryKey : IDisposable
    {
        IRegistryKey CreateSubKey(string subkey);

        object GetValue(string name, object defaultValue);

        void SetValue(string name, object value);
    }

    public class RegistryWrap : IRegistry
    {
        public IRegistryKey CurrentUser => new RegistryKeyWrap(global::Microsoft.Win32.Registry.CurrentUser);
    }

    public class RegistryKeyWrap : IRegistryKey
    {
        private readonly global::Microsoft.Win32.RegistryKey _registryKey;

        public RegistryKeyWrap(global::Microsoft.Win32.RegistryKey registryKey)
        {
            _registryKey = registryKey;
        }

        public IRegistryKey CreateSubKey(string subkey) => new RegistryKeyWrap(_registryKey.CreateSubKey(subkey));

        public object GetValue(string name, object defaultValue) => _registryKey.GetValue(name, defaultValue);

        public void SetValue(string name, object value) => _registryKey.SetValue(name, value);

        public void Dispose() => _registryKey.Dispose();
    }
}
