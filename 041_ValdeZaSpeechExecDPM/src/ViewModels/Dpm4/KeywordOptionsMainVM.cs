/*
 * Builds the model behind the keyword options view: five column headers, each with a usage entry,
 * plus one row of keyword values per keyword set that the device settings ask for. Validity is
 * gathered on read from the five usage values and from every set. Those sources are registered as
 * dependencies of IsValid. InsertValuesIntoKeywordSets spreads pasted multi-line text down the
 * rows of one column.
 */
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.UI.ViewModel;
using ValdeZa.SpeechExec.DPM.Enums;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;

namespace ValdeZa.SpeechExec.DPM.ViewModels.Dpm4
{
    public class KeywordOptionsMainVM : ObservableObject
    {
        public KeywordOptionsMainVM(DeviceSettings deviceSettings)
        {
            Trace.LogEnter(nameof(KeywordOptionsMainVM), nameof(KeywordOptionsMainVM));
            // Must be stored before Initialize runs, because Initialize reads KeywordContentCount
            // from it.
            DeviceSettings = deviceSettings;
            Initialize();
        }


        protected virtual void Initialize()
        {
            Trace.LogEnter(nameof(KeywordOptionsMainVM), nameof(Initialize));

            _keywordSets = new ObservableCollection<KeywordSetVM>();
            // Views get only the read-only wrapper. Rows are added through the private collection,
            // and the wrapper reflects them.
            KeywordSets = new ReadOnlyObservableCollection<KeywordSetVM>(_keywordSets);
            Keyword1 = new KeywordColumnVM();
            Keyword2 = new KeywordColumnVM();
            Keyword3 = new KeywordColumnVM();
            Keyword4 = new KeywordColumnVM();
            Keyword5 = new KeywordColumnVM();

            // IsValid below has no setter, so these registrations tie its notification to the
            // IsValid of each column's usage value.
            this.AddPropertyDependecy(Keyword1.Usage.Value, x => x.IsValid, x => x.IsValid);
            this.AddPropertyDependecy(Keyword2.Usage.Value, x => x.IsValid, x => x.IsValid);
            this.AddPropertyDependecy(Keyword3.Usage.Value, x => x.IsValid, x => x.IsValid);
            this.AddPropertyDependecy(Keyword4.Usage.Value, x => x.IsValid, x => x.IsValid);
            this.AddPropertyDependecy(Keyword5.Usage.Value, x => x.IsValid, x => x.IsValid);

            var keywordCount = DeviceSettings.KeywordContentCount;
            // One set is created per configured keyword content. A count of zero or less leaves
            // KeywordSets empty, and the All check in IsValid is then true.
            for (int i = 0; i < keywordCount; i++)
            {
                var item = ObjectFactory.GetInstance<KeywordSetVM>(false,i,DeviceSettings);
                _keywordSets.Add(item);
                this.AddPropertyDependecy(item, x => x.IsValid, x => x.IsValid);
            }

            if (IsInDesignMode)
            {
                this.Keyword1.Usage.Title = "Author";
                this.Keyword1.Usage.Value.Value = "Author on DPM";
                this.Keyword2.Usage.Title = "Worktype";
                this.Keyword2.Usage.Value.Value = "Worktype on DPM";
                this.Keyword3.Usage.Title = "Comment";
                this.Keyword3.Usage.Value.Value = "Comment on DPM";
                this.Keyword4.Usage.Title = "Destination";
                this.Keyword4.Usage.Value.Value = "Destination on DPM";
                this.Keyword5.Usage.Title = "Whatever";
                this.Keyword5.Usage.Value.Value = "Whatever on DPM";

                for (int i = 0; i < _keywordSets.Count; i++)
                {
                    this._keywordSets[i].Keyword1.Value = "KW1_" + i;
                    this._keywordSets[i].Keyword2.Value = "KW2_" + i;
                    this._keywordSets[i].Keyword3.Value = "KW3_" + i;
                    this._keywordSets[i].Keyword4.Value = "KW4_" + i;
                    this._keywordSets[i].Keyword5.Value = "KW5_" + i;
                }
            }
        }


        [NotNotifyProperty]
        public DeviceSettings DeviceSettings { get; private set; }
        private ObservableCollection<KeywordSetVM> _keywordSets;
        [NotNotifyProperty]
        public ReadOnlyObservableCollection<KeywordSetVM> KeywordSets { get; private set; }
        [NotNotifyProperty]
        public virtual KeywordColumnVM Keyword1 { get; private set; }
        [NotNotifyProperty]
        public virtual KeywordColumnVM Keyword2 { get; private set; }
        [NotNotifyProperty]
        public virtual KeywordColumnVM Keyword3 { get; private set; }
        [NotNotifyProperty]
        public virtual KeywordColumnVM Keyword4 { get; private set; }
        [NotNotifyProperty]
        public virtual KeywordColumnVM Keyword5 { get; private set; }

        public virtual bool IsValid
        {
            get 
            {
                // True only when all five usage values and every keyword set are valid.
                return (Keyword1.Usage.Value.IsValid && Keyword2.Usage.Value.IsValid && Keyword3.Usage.Value.IsValid
                    && Keyword4.Usage.Value.IsValid && Keyword5.Usage.Value.IsValid
                    && KeywordSets.All(x=>x.IsValid));
            }
        }

        public virtual void InsertValuesIntoKeywordSets(int rowIndex, int columnIndex, string text)
        {
            Trace.LogEnter(nameof(KeywordOptionsMainVM), nameof(InsertValuesIntoKeywordSets), "{0}, {1}, {2}", rowIndex, columnIndex, text);
            // CRLF is listed first so a Windows line break splits once rather than leaving an
            // extra empty line. A trailing line break still yields an empty last piece, which is
            // written to the next row if there is one.
            var texts = Regex.Split(text, "\r\n|\r|\n");
            for (int i = 0; i < texts.Length; i++)
            {
                // Lines beyond the last row are dropped. For example, with 5 sets, rowIndex 3 and
                // three lines a, b and c, rows 3 and 4 get a and b, and c is skipped.
                if (rowIndex + i >= KeywordSets.Count)
                {
                    break;
                }
                this.KeywordSets[rowIndex + i].SetKeywordValue(columnIndex, texts[i]);
            }
        }
    }
}
