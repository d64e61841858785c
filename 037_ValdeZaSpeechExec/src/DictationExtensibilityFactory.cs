using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace ValdeZa.SpeechExec
{
    /// <summary>
    /// Creates the dictation extensibility (the finder of extension assemblies) in an application domain of its own,
    /// so that the extension assemblies it loads are unloaded with it.
    /// </summary>
    public class DictationExtensibilityFactory
    {
        private static readonly DictationExtensibilityFactory _instance = new DictationExtensibilityFactory();

        public static DictationExtensibilityFactory I
        {
            get { return _instance; }
        }

        public ISpeechExecDictationExtensibility CreateNewDictationExtensibilityInNewAppDomain()
        {
            Trace.LogEnter("DictationExtensibilityFactory", "CreateNewDictationExtensibilityInNewAppDomain");

            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory };
            AppDomain domain = AppDomain.CreateDomain("SpeechExecDictationExtensibility", null, setup);
            var extensibility = (DictationExtensibility)domain.CreateInstanceAndUnwrap(
                typeof(DictationExtensibility).Assembly.FullName, typeof(DictationExtensibility).FullName);
            _domains[extensibility] = domain;
            return extensibility;
        }

        /// <summary>Disposes the extensibility and unloads its application domain; null is ignored.</summary>
        public void UnloadExtensibility(ISpeechExecDictationExtensibility extensibility)
        {
            Trace.LogEnter("DictationExtensibilityFactory", "UnloadExtensibility");

            if (extensibility == null)
            {
                return;
            }
            extensibility.Dispose();
            AppDomain domain;
            if (_domains.TryGetValue(extensibility, out domain))
            {
                _domains.Remove(extensibility);
                AppDomain.Unload(domain);
            }
        }

        private readonly System.Collections.Generic.Dictionary<ISpeechExecDictationExtensibility, AppDomain> _domains =
            new System.Collections.Generic.Dictionary<ISpeechExecDictationExtensibility, AppDomain>();
    }

    /// <summary>
    /// Finds the extensions of a type in the assemblies (*.dll) of the extension folder: the public classes that
    /// implement the interface the type's RelatedSpeechExecDictationExtension attribute names.
    /// </summary>
    public class DictationExtensibility : MarshalByRefObject, ISpeechExecDictationExtensibility
    {
        private ISpeechExecDictationMetadataExchange _metadataExchange;

        public string ExtensionPath { get; set; }

        public bool IsMetadataExchangeEnabled { get; set; }

        public ISpeechExecDictationMetadataExchange MetadataExchange
        {
            get { return _metadataExchange; }
        }

        /// <summary>The number of extensions of the type; -1 when the folder does not exist or can't be read.</summary>
        public int GetExtensionCount(SpeechExecDictationExtensionType type)
        {
            Type[] types = FindExtensionTypes(type);
            return types == null ? -1 : types.Length;
        }

        /// <summary>Creates the first extension of the type; false when there is none.</summary>
        public bool Discover(SpeechExecDictationExtensionType type)
        {
            Type[] types = FindExtensionTypes(type);
            if (types == null || types.Length == 0)
            {
                return false;
            }
            object extension = Activator.CreateInstance(types[0]);
            if (type == SpeechExecDictationExtensionType.MetadataExchange)
            {
                _metadataExchange = new MetadataExchangeForwarder((ISpeechExecDictationMetadataExchange)extension);
            }
            return true;
        }

        public ITokenSource GetNewCancellationToken()
        {
            return new TokenSource();
        }

        public void Dispose()
        {
            _metadataExchange = null;
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        private Type[] FindExtensionTypes(SpeechExecDictationExtensionType type)
        {
            Type extensionInterface = typeof(SpeechExecDictationExtensionType).GetField(type.ToString())
                .GetCustomAttribute<RelatedSpeechExecDictationExtensionAttribute>().ExtensionInterface;
            string[] files;
            try
            {
                if (string.IsNullOrEmpty(ExtensionPath) || !Directory.Exists(ExtensionPath))
                {
                    return null;
                }
                files = Directory.GetFiles(ExtensionPath, "*.dll");
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                return null;
            }

            return files.SelectMany(file =>
            {
                try
                {
                    return Assembly.LoadFrom(file).GetExportedTypes();
                }
                catch (Exception ex)
                {
                    // Not an assembly, or one whose types can't be loaded: no extension in it.
                    Trace.LogError(ex);
                    return new Type[0];
                }
            }).Where(t => t.IsClass && !t.IsAbstract && extensionInterface.IsAssignableFrom(t)).ToArray();
        }

        /// <summary>Hands the extension's answers across the application domain boundary.</summary>
        private class MetadataExchangeForwarder : MarshalByRefObject, ISpeechExecDictationMetadataExchange
        {
            private readonly ISpeechExecDictationMetadataExchange _extension;

            public MetadataExchangeForwarder(ISpeechExecDictationMetadataExchange extension)
            {
                _extension = extension;
            }

            public string[] GetTargetPropertyIds() { return _extension.GetTargetPropertyIds(); }

            public string[] GetDisplayedPropertyIds() { return _extension.GetDisplayedPropertyIds(); }

            public IImportResult Import(ITokenSource token) { return _extension.Import(token); }

            public string GetAssemblyVersion() { return _extension.GetAssemblyVersion(); }
        }

        private class TokenSource : MarshalByRefObject, ITokenSource
        {
        }
    }
}
