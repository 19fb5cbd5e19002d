using System;
using SystemInterface.Microsoft.Win32;
using WPFSharedFiles.Registry;
using Xunit;

namespace WPFSharedFiles.Tests
{
    public class RegistryManagerTests : IDisposable
    {
        private readonly string _path = @"Software\WPFSharedFiles.Tests\" + Guid.NewGuid().ToString("N");
        private readonly RecordingLogger _logger = new RecordingLogger();
        private readonly RegistryManager _registryManager;

        public RegistryManagerTests()
        {
            _registryManager = new RegistryManager(new RegistryWrap(), _logger);
        }

        public void Dispose()
        {
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(_path, false);
        }

        [Fact]
        public void ReadsBackWhatItWrote()
        {
            _registryManager.WriteCurrentUserKey(_path, "Name", "value");

            Assert.Equal("value", _registryManager.ReadCurrentUserKey(_path, "Name", "default"));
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

            Assert.Equal(42, _registryManager.ReadCurrentUserKey(_path, "Name", 42));
            Assert.IsType<InvalidCastException>(Assert.Single(_logger.Exceptions));
        }
    }
}
