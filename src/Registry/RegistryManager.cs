using System;
using SystemInterface.Microsoft.Win32;
using WPFSharedFiles.Logging;

namespace WPFSharedFiles.Registry
{
    public class RegistryManager : IRegistryManager
    {
        private readonly IRegistry _registry;
        private readonly IErrorLogger _errorLogger;

        public RegistryManager(IRegistry registry, IErrorLogger errorLogger)
        {
            _registry = registry ?? throw new ArgumentNullException(nameof(registry));
            _errorLogger = errorLogger ?? throw new ArgumentNullException(nameof(errorLogger));
        }

        /// <summary>
        /// CreateSubKey opens the key and creates it if absent, so even a read may create the path.
        /// </summary>
        public T ReadCurrentUserKey<T>(string registryPath, string key, T defaultValue)
        {
            using (var registryKey = _registry.CurrentUser.CreateSubKey(registryPath))
            {
                return Read(registryKey, key, defaultValue);
            }
        }

        public void WriteCurrentUserKey<T>(string registryPath, string key, T value)
        {
            using (var registryKey = _registry.CurrentUser.CreateSubKey(registryPath))
            {
                Write(registryKey, key, value);
            }
        }

        private T Read<T>(IRegistryKey registryKey, string key, T defaultValue)
        {
            try
            {
                // A missing value yields defaultValue. A stored value of another type makes the
                // cast throw InvalidCastException, which is logged and falls back to defaultValue.
                return (T)registryKey.GetValue(key, defaultValue);
            }
            catch (SystemException exception)
            {
                _errorLogger.LogException(exception);
                return defaultValue;
            }
        }

        /// <summary>
        /// Write failures are not caught and reach the caller.
        /// </summary>
        private void Write<T>(IRegistryKey registryKey, string key, T value)
        {
            registryKey.SetValue(key, value);
        }
    }
}
