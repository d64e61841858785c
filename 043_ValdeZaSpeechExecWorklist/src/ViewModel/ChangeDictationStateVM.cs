using System;
using System.Collections.Generic;
using System.Linq;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core.UI.ViewModel;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.Dictation;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Worklist.Helpers;
using ValdeZa.SpeechExec.Worklist.Resources;
using CommonStrings = ValdeZa.SpeechExec.Common.Resources.CommonStrings;

namespace ValdeZa.SpeechExec.Worklist.ViewModel
{
    /// <summary>
    /// Singleton holding the dictation paths chosen for a state change and the options derived from
    /// them. Setting DictationFilePaths always recomputes StateOptions.
    /// </summary>
    public sealed class ChangeDictationStateVM : ViewModelBase
    {
        #region Members

        private static ChangeDictationStateVM _i;
        private bool _isDragonAvailableAndEnabled;
        private bool _isAuthor;
        private string[] _dictationFilePaths;
        private List<DictationStateOption> _stateOptions;
        private DictationStateOption _selectedStateOption;

        #endregion

        #region Constructor

        private ChangeDictationStateVM()
        {
            Trace.LogEnter(nameof(ChangeDictationStateVM), nameof(ChangeDictationStateVM));
            // Starts as an empty list, so IsAvailable and the Clear calls have a list to work on
            // before any paths are set.
            StateOptions = new List<DictationStateOption>();
        }

        #endregion

        #region Methods
        /// <summary>
        /// Initialize ChangeDictationStateVM to get a new state from the data context of the parent window.
        /// </summary>
        /// <param name="isAuthor">Is author</param>
        /// <param name="isDragonAvailableAndEnabled">Signals if sr is available and enabled.</param>
        public void Initialize(bool isAuthor, bool isDragonAvailableAndEnabled)
        {
            Trace.LogEnter(nameof(ChangeDictationStateVM), nameof(Initialize), "{0}, {1}", isAuthor, isDragonAvailableAndEnabled);
            // The flags are stored before the paths are reset, because setting DictationFilePaths
            // runs UpdateStateOptions, which reads them.
            _isAuthor = isAuthor;
            _isDragonAvailableAndEnabled = isDragonAvailableAndEnabled;

            DictationFilePaths = null;
            StateOptions.Clear();
        }

        /// <summary>
        /// Deinitialize ChangeDictationStateVM
        /// </summary>
        public void Deinitialize()
        {
            Trace.LogEnter(nameof(ChangeDictationStateVM), nameof(Deinitialize));
            DictationFilePaths = null;
         StateOptions.Clear();
        }

        /// <summary>
        /// Updates the StateOptions based on the DictationFilePaths property.
        /// </summary>
        private void UpdateStateOptions()
        {
            Trace.LogEnter(nameof(ChangeDictationStateVM), nameof(UpdateStateOptions));
            if (DictationFilePaths != null && DictationFilePaths.Length > 0)
            {
                // These are parallel arrays indexed like DictationFilePaths: entry i holds the SR
                // flag and state of file i.
                var isSrDictationValues = new bool[DictationFilePaths.Length];
                var currentDictationStates = new enDictationState[DictationFilePaths.Length];
                for (int i = 0; i < DictationFilePaths.Length; i++)
                {
                    // Loads each dictation's properties. If one file fails, the exception reaches
                    // the setter, which logs it and clears all options.
                    var dictationPropertyObject = DictContWrapper.getDictationPropertyObject(DictationFilePaths[i]);
                    isSrDictationValues[i] = dictationPropertyObject.IsSrDictation;
                    currentDictationStates[i] = dictationPropertyObject.State;
                }

                // Replaces the list instance rather than refilling it. Code still holding the
                // previous list does not see the new options.
                StateOptions = DictStateHelper.GetStateOptions(_isAuthor, isSrDictationValues, IsDragonAvailableAndEnabled, currentDictationStates, DictationFilePaths);
            }
            else
            {
                StateOptions.Clear();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the singleton instance of this object. 
        /// </summary>
        public static ChangeDictationStateVM I
        {
            // Created lazily on first access, without locking.
            get { return _i ?? (_i = new ChangeDictationStateVM()); }
        }

        /// <summary>
        /// Returns true if the viewModel contains state options, otherwise false. If false, context menu should not handle the double click 
        /// </summary>
        public bool IsAvailable => StateOptions.Count > 0;

        /// <summary>
        /// Gets or sets the DictationFilePaths and updates the StateOptions as well.
        /// </summary>
        public string[] DictationFilePaths
        {
            get { return _dictationFilePaths; }
            set
            {
                try
                {
                    // The paths are stored before the update, so a failed update leaves the new
                    // paths paired with an empty option list.
                    _dictationFilePaths = value;
                    UpdateStateOptions();
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                    StateOptions.Clear();
                }
            }
        }

        /// <summary>
        /// Signals if sr is available and enabled.
        /// </summary>
        public bool IsDragonAvailableAndEnabled
        {
            get { return _isDragonAvailableAndEnabled; }
        }
      
        /// <summary>
        /// Gets or sets the selected state.
        /// </summary>
        public DictationStateOption SelectedStateOption
        {
            get { return _selectedStateOption; }
            set { _selectedStateOption = value; }
        }

        /// <summary>
        /// Gets the state options.
        /// </summary>
        public List<DictationStateOption> StateOptions
        {
            get { return _stateOptions; }
            private set { _stateOptions = value; }
        }
      
        #endregion
    }
}
