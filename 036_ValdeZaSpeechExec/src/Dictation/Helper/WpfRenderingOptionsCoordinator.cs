/*
 * Decides which software-rendering option to use, letting a machine-wide registry value override
 * the user's choice. Setting UserSetSoftwareRenderingOption stores the value and at once
 * recomputes EffectiveSoftwareRenderingOption. RecalculateEffectiveRenderingOption repeats that
 * with the stored value, so a changed registry entry is picked up. The override is read fresh on
 * each computation from a read-only HKLM key. The user value is used whenever the key or the value
 * is absent, or the value fails to parse.
 */
using Microsoft.Win32;

namespace ValdeZa.SpeechExec.Dictation.Helper
{
    internal class WpfRenderingOptionsCoordinator
    {
        private const string CLASS_NAME = nameof(WpfRenderingOptionsCoordinator);

        private SoftwareRenderingOptions m_userSetSoftwareRenderingOption;

        public SoftwareRenderingOptions UserSetSoftwareRenderingOption
        {
            get => m_userSetSoftwareRenderingOption;
            set => changeSoftwareRenderingOption(value);
        }

        private void changeSoftwareRenderingOption(SoftwareRenderingOptions value)
        {
            Trace.LogC($"{value}");
            // The field must be written before the registry lookup, because the lookup's fallback
            // reads UserSetSoftwareRenderingOption and would otherwise return the previous value.
            m_userSetSoftwareRenderingOption = value;

            var (overrideIsSet, overrideValue) = getSoftwareRenderingOverrideSetting();

            var effectiveDisableOption = overrideIsSet ? overrideValue : value;

            EffectiveSoftwareRenderingOption = effectiveDisableOption;
        }

        /// <summary>
        /// Stays at the enum's default value until the setter or
        /// RecalculateEffectiveRenderingOption has run.
        /// </summary>
        public SoftwareRenderingOptions EffectiveSoftwareRenderingOption { get; private set; }

        internal void RecalculateEffectiveRenderingOption()
        {
            Trace.LogC("");
            changeSoftwareRenderingOption(UserSetSoftwareRenderingOption);
        }


        private (bool isOverrideSet, SoftwareRenderingOptions value) getSoftwareRenderingOverrideSetting()
        {
            Trace.LogC(CLASS_NAME);

            var result = (false, UserSetSoftwareRenderingOption);

            var node_ = openLMKeyReadOnly("SOFTWARE\\Zentevik Speech\\SpeechExec\\SpeechSDK");
            if (node_ == null)
            {
                return Trace.LogCWithReturnValuePrefix(result);
            }

            using (node_)
            {
                try
                {
                    // A missing value yields the empty-string default, and a non-string registry
                    // type makes the as-cast yield null; both count as no override.
                    var regValue = node_.GetValue("ForceSoftwareRenderingOption", string.Empty) as string;

                    Trace.LogC("_regValue:" + (regValue ?? "<NULL>"));

                    if (string.IsNullOrEmpty(regValue))
                    {
                        return Trace.LogCWithReturnValuePrefix(result);
                    }

                    bool parseSuccess;

                    // Parsing ignores case, so any casing of a member name is accepted; IsDefined
                    // then rejects numeric strings that parse but match no defined member.
                    parseSuccess = System.Enum.TryParse(regValue, true, out SoftwareRenderingOptions parsedValue);

                    Trace.LogC($"Enum parsing success: {parseSuccess} resulting in enum: {parsedValue} ");

                    if (parseSuccess && System.Enum.IsDefined(typeof(SoftwareRenderingOptions), parsedValue))
                    {
                        result = (true, parsedValue);
                        Trace.LogC($"Enum parsing final value: {result} ");
                    }
                }
                catch (System.Exception exc)
                {
                    // A failure while reading is logged and leaves the fallback result in place.
                    Trace.LogErrorC(exc);
                }
            }

            return Trace.LogCWithReturnValuePrefix(result);
        }


        /// <summary>
        /// Returns null both when the key does not exist and when opening it throws, so callers
        /// need only a null check.
        /// </summary>
        protected RegistryKey openLMKeyReadOnly(string sNodePath)
        {
            Trace.LogEnterC(sNodePath ?? "", CLASS_NAME);

            RegistryKey result = null;

            try
            {
                result = Registry.LocalMachine.OpenSubKey(sNodePath, false);
            }
            catch (System.Exception exc)
            {
                Trace.LogError(getOpenKeyError("HKLM", sNodePath, exc));
            }

            return result;
        }

        protected string getOpenKeyError(string sHivePrefix, string sNodePath, System.Exception ex)
        {
            Trace.LogEnterC($"{sHivePrefix} {sNodePath} {ex}", CLASS_NAME);
            return $"Unable to open Registry key: {sHivePrefix}\\{sNodePath} {System.Environment.NewLine} {ex.Message}";
        }
    }
}
