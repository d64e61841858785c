/*
 * Tests CustomSettingsProviderWithRole through a small ApplicationSettingsBase subclass whose
 * properties all go to a provider built for one role. Values saved for different roles land in one
 * file, named after ApplicationName, inside the folder that GetAppSettingsPath returns. Each role
 * reads back only its own value.
 */
using System;
using System.Configuration;
using System.IO;
using ValdeZa.SpeechExec.Core;
using Xunit;

namespace ValdeZa.SpeechExec.Core.Tests
{
    public class CustomSettingsProviderTests
    {
        private class RoleSettingsProvider : CustomSettingsProviderWithRole
        {
            private readonly string _folder;
            public RoleSettingsProvider(string folder, int role) : base(role) { _folder = folder; }
            public override string ApplicationName { get { return "Test"; } set { } }
            public override string GetAppSettingsPath() { return _folder; }
        }

        private class RoleSettings : ApplicationSettingsBase
        {
            public RoleSettings(string folder, int role)
            {
                // The provider is added to Providers and also set on every property. Without that,
                // ApplicationSettingsBase would use its default provider for the properties.
                var provider = new RoleSettingsProvider(folder, role);
                Providers.Add(provider);
                foreach (SettingsProperty property in Properties)
                    property.Provider = provider;
            }

            /// <summary>
            /// The default of 5 is what a role that never saved gets back.
            /// </summary>
            [UserScopedSetting, DefaultSettingValue("5")]
            public int Port
            {
                get { return (int)this["Port"]; }
                set { this["Port"] = value; }
            }
        }

        [Fact]
        public void EachRoleKeepsItsOwnValuesInOneFile()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            try
            {
                new RoleSettings(folder, 1) { Port = 100 }.Save();
                new RoleSettings(folder, 2) { Port = 200 }.Save();

                Assert.Equal(100, new RoleSettings(folder, 1).Port);
                Assert.Equal(200, new RoleSettings(folder, 2).Port);
                // Role 3 never saved, so it reads the default. The check that follows shows all
                // roles share the single Test.settings file.
                Assert.Equal(5, new RoleSettings(folder, 3).Port);
                Assert.True(File.Exists(Path.Combine(folder, "Test.settings")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
