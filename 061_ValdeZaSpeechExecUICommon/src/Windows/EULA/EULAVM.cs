/*
 * View model for the license dialog: it exposes every EulaRegion as a choice and swaps the
 * displayed RTF text whenever the selected region changes. A handler on its own PropertyChanged
 * event does the swap, and the Accept and Decline commands set the bound window's DialogResult and
 * close it. Dispose removes that handler.
 */
using System;
using System.ComponentModel;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using ValdeZa.SpeechExec.UICommon.Windows.EULA.Resources;
using System.Diagnostics;
using ValdeZa.SpeechExec.UICommon.Resources;
using SpExec.Core.UI.Wpf.Windows;

namespace ValdeZa.SpeechExec.UICommon.Windows.EULA
{
	public class EulaVM: ObservableObject, IDisposable
	{
		private EulaRegion _selectedRegionOption;
		private string _rtfFileContent;
		private string _productName = "";
        private static readonly PropertyChangedEventArgs _selectedRegionOptionChangedArgs = CreateArgs<EulaVM>((o) => o.SelectedRegionOption);
        private static readonly PropertyChangedEventArgs _rtfFileContentChangedArgs = CreateArgs<EulaVM>((o) => o.RtfFileContent);

		public EulaVM(string productName, EulaRegion regionFromRegistry, bool isViewOnly)
		{
			this._productName = productName;
			// Attached before InitializeUI so that the selections made during construction already
			// load their RTF text.
			this.PropertyChanged += EulaVM_PropertyChanged;
			this.InitializeUI();
			this.InitializeCommands();
			// Raises a change, and so reloads the text, only when the value differs from the one
			// set in InitializeUI; for example, Spain loads EULA_ES_EU.
			this.SelectedRegionOption = regionFromRegistry;
			this.IsViewOnly = isViewOnly;
		}

		public string RtfFileContent
		{
			get { return this._rtfFileContent; }
			private set
			{
				this._rtfFileContent = value;
				this.RaisePropertyChanged(_rtfFileContentChangedArgs);
			}
		}

		public string WindowTitle => this._productName;
		public string ExplanationTextWithProductName { get; private set; }

		public EulaRegion[] RegionOptions { get; private set; }

		public EulaRegion SelectedRegionOption
		{
			get { return this._selectedRegionOption; }
			set
			{
				if (this._selectedRegionOption != value)
				{
					this._selectedRegionOption = value;
				    this.RaisePropertyChanged(_selectedRegionOptionChangedArgs);
				}
			}
		}

		/// <summary>
		/// Set once in the constructor without change notification; it decides CancelButtonText.
		/// </summary>
		public bool IsViewOnly { get; private set; }

		public string CancelButtonText
		{
			get
			{
				if (!this.IsViewOnly)
				{
                    return UICommonStrings.DECLINE;
				}

				return UICommonStrings.TEXT_BUTTON_CLOSE;
			}
		}

		public RelayCommand<WndBase> AcceptCommand { get; private set; }

		public RelayCommand<WndBase> DeclineCommand { get; private set; }

		private void InitializeCommands()
		{
			Trace.LogEnter("EulaVM", "InitializeCommands");
			this.AcceptCommand = new RelayCommand<WndBase>(this.AcceptEula);
			this.DeclineCommand = new RelayCommand<WndBase>(this.DeclineEula);
		}

		private void InitializeUI()
		{
			Trace.LogEnter("EulaVM", "InitializeUI");
			// English EU text, shown until a region change loads a region-specific resource.
			this.RtfFileContent = EULAResources.EULA_EN_EU;
			this.RegionOptions = (EulaRegion[])Enum.GetValues(typeof(EulaRegion));
			this.SelectedRegionOption = EulaRegion.UnitedStates;
            this.ExplanationTextWithProductName = string.Format(UICommonStrings.LICENSE_AGREEMENT_EXPLANATION, this._productName);
        }

		private void EulaVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "SelectedRegionOption")
			{
				this.UpdateRtfFileContentBasedOnSelectedRegionOption(this.SelectedRegionOption);
			}
		}

		private void UpdateRtfFileContentBasedOnSelectedRegionOption(EulaRegion selectedRegionOption)
		{
			Trace.LogEnter("EulaVM", "UpdateRtfFileContentBasedOnSelectedRegionOption");
			EulaPostfix postfix = selectedRegionOption.GetEualPostFix();
			// The resource key is "EULA_" plus the postfix name, so EN_US gives EULA_EN_US.
			// ResourceManager.GetString returns null for a missing key, which leaves the text
			// empty.
			var rtfContentSource = EULAResources.ResourceManager.GetString($"EULA_{postfix.ToString()}");
			this.RtfFileContent = rtfContentSource;
		}

        private void AcceptEula(WndBase window)
		{
			Trace.LogEnter("EulaVM", "AcceptEula");
			window.DialogResult = true;
			window.Close();
		}

        private void DeclineEula(WndBase window)
		{
			Trace.LogEnter("EulaVM", "DeclineEula");
			window.DialogResult = false;
			window.Close();
		}

		public void Dispose()
		{
			this.PropertyChanged -= EulaVM_PropertyChanged;
		}
	}
}
