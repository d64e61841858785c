/*
 * Represents one row of special keyword settings: a name plus four keyword entries, each with a
 * checked flag and an enabled flag. The constructor creates the four entries, so they are never
 * null. It also forwards each entry's IsChecked change as a change of the matching Keyword
 * property. SetKeywordCheckedState and SetKeywordEnabledState address the entries by a zero-based
 * index.
 */
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Core.UI.Wpf.Mvvm.Foundation.Interfaces;
using System.ComponentModel;
using EnumHelper = System.Enum;
namespace ValdeZa.SpeechExec.DPM.ViewModels.Dpm4
{
    public class SpecialKeywordOptionVM : ObservableObject
    {
        public SpecialKeywordOptionVM()
        {
            Trace.LogEnter("SpecialKeywordOptionVM", "SpecialKeywordOptionVM");
            // New entries start unchecked and enabled, as their own constructor sets them.
            Keyword1 = new SpecialKeywordVM();
            Keyword2 = new SpecialKeywordVM();
            Keyword3 = new SpecialKeywordVM();
            Keyword4 = new SpecialKeywordVM();

            // 
            // Get PropertyChanged events from the facade to further notify of changes on the facade properties
            //
            this.AddPropertyDependecy(Keyword1, (SpecialKeywordVM x) => x.IsChecked, (SpecialKeywordOptionVM x) => x.Keyword1);
            // Only IsChecked is forwarded. An IsEnabled change on an entry raises no change for
            // its Keyword property.
            this.AddPropertyDependecy(Keyword2, (SpecialKeywordVM x) => x.IsChecked, (SpecialKeywordOptionVM x) => x.Keyword2);
            this.AddPropertyDependecy(Keyword3, (SpecialKeywordVM x) => x.IsChecked, (SpecialKeywordOptionVM x) => x.Keyword3);
            this.AddPropertyDependecy(Keyword4, (SpecialKeywordVM x) => x.IsChecked, (SpecialKeywordOptionVM x) => x.Keyword4);
        }

        private static readonly PropertyChangedEventArgs _NameChangedArgs = CreateArgs((SpecialKeywordOptionVM o) => o.Name);

        string _Name;

        /// <summary>
        /// This is the row label; a change is raised only when the text differs.
        /// </summary>
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                if (_Name != value)
                {
                    _Name = value;
                    RaisePropertyChanged(_NameChangedArgs);
                }
            }
        }
        
        /// <summary>
        /// These are set once in the constructor. Bindings reach IsChecked and IsEnabled through
        /// these references.
        /// </summary>
        [NotNotifyProperty]
        public SpecialKeywordVM Keyword1 { get; private set; }
        
        [NotNotifyProperty]
        public SpecialKeywordVM Keyword2 { get; private set; }
        
        [NotNotifyProperty]
        public SpecialKeywordVM Keyword3 { get; private set; }
        
        [NotNotifyProperty]
        public SpecialKeywordVM Keyword4 { get; private set; }

        /// <summary>
        /// Indices 0 to 3 map to Keyword1 to Keyword4; for example, 2 sets Keyword3. Any other
        /// index matches no case and has no effect apart from the trace entry.
        /// </summary>
        public void SetKeywordCheckedState(int keywordIndex, bool checkedState)
        {
            Trace.LogEnter("SpecialKeywordOptionVM", "SetKeywordCheckedState", "{0}, {1}", keywordIndex, checkedState);
            switch(keywordIndex)
            {
                case 0: 
                {
                    Keyword1.IsChecked = checkedState;
                    break;
                }

                case 1: 
                {
                    Keyword2.IsChecked = checkedState;
                    break;
                }

                case 2: 
                {
                    Keyword3.IsChecked = checkedState;
                    break;
                }

                case 3: 
                {
                    Keyword4.IsChecked = checkedState;
                    break;
                }
            }
        }

        /// <summary>
        /// This uses the same index mapping as SetKeywordCheckedState, and other indices are
        /// ignored. Because only IsChecked is forwarded, a change made here is reported only by the
        /// entry itself.
        /// </summary>
        public void SetKeywordEnabledState(int keywordIndex, bool enabledState)
        {
            Trace.LogEnter("SpecialKeywordOptionVM", "SetKeywordEnabledState", "{0}, {1}", keywordIndex, enabledState);
            switch(keywordIndex)
            {
                case 0: 
                {
                    Keyword1.IsEnabled = enabledState;
                    break;
                }

                case 1: 
                {
                    Keyword2.IsEnabled = enabledState;
                    break;
                }

                case 2: 
                {
                    Keyword3.IsEnabled = enabledState;
                    break;
                }

                case 3: 
                {
                    Keyword4.IsEnabled = enabledState;
                    break;
                }
            }
        }
    }
}
