/*
 * Tests RegistryManager against the real current-user registry, with each test under its own
 * subkey so that tests and runs don't collide. It covers round trips of string, bool and long
 * values and the default for a missing value. It also covers a stored value that can't become the
 * requested type, which gives the default and logs a FormatException.
 */
using System;
using SystemInterface.Microsoft.Win32;
using WPFSharedFiles.Registry;
using Xunit;

namespace WPFSharedFiles.Tests
{
    public class RegistryManagerTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID for each instance; xUnit creates one instance per test, so every test
        /// writes under its own key.
        /// </summary>
        private readonly string _path = @"Software\WPFSharedFiles.Tests\" + Guid.NewGuid().ToString("N");
        private readonly RecordingLogger _logger = new RecordingLogger();
        private readonly RegistryManager _registryManager;

        public RegistryManagerTests()
        {
            _registryManager = new RegistryManager(new RegistryWrap(), _logger);
        }

        public void Dispose()
        {
            // Removes the whole test subkey after each test; false suppresses the exception when a
            // test never created the key.
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(_path, false);
        }

        [Fact]
        public void ReadsBackWhatItWrote()
        {
            _registryManager.WriteCurrentUserKey(_path, "Name", "value");

            Assert.Equal("value", _registryManager.ReadCurrentUserKey(_path, "Name", "default"));

            _registryManager.WriteCurrentUserKey(_path, "Flag", true);
            // This value is beyond int's range, so reading it back checks that a long survives
            // without truncation.
            _registryManager.WriteCurrentUserKey(_path, "Size", 5000000000L);

            Assert.True(_registryManager.ReadCurrentUserKey(_path, "Flag", false));
            Assert.Equal(5000000000L, _registryManager.ReadCurrentUserKey(_path, "Size", 0L));
            Assert.Empty(_logger.Exceptions);
        }

        [Fact]
        public void MissingValueGivesTheDefault()
        {
            Assert.Equal(42, _registryManager.ReadCurrentUserKey(_path, "Missing", 42));
            Assert.Empty(_logger.Exceptions);
        }

        [Fact]
        public void ValueOfAnotherTypeIsLoggedAndGivesTheDefault()
        {
            _registryManager.WriteCurrentUserKey(_path, "Name", "text");

            // The stored "text" can't become an int, so the default 42 comes back and the failure
            // is logged rather than thrown.
            Assert.Equal(42, _registryManager.ReadCurrentUserKey(_path, "Name", 42));
            Assert.IsType<FormatException>(Assert.Single(_logger.Exceptions));
        }
    }
}
