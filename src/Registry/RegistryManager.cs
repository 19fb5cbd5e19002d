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
                // A missing value yields defaultValue. A bool or long is stored as its string, so a
                // stored value of another type is converted to T; one that can't be is logged and
                // falls back to defaultValue.
                var value = registryKey.GetValue(key, defaultValue);
                return value is T || value == null ? (T)value : (T)Convert.ChangeType(value, typeof(T));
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
