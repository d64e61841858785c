/*
 * Backs the wizard page where the author name is chosen, either a custom name typed by the user or
 * a default built from the device model number. The constructor starts in custom-name mode.
 * AuthorName picks between the two sources on each read, and IsValid only checks the custom name
 * while it is in use.
 */
using ValdeZa.SpeechExec.Core;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;

namespace ValdeZa.SpeechExec.DPM.ViewModels.Dpm4
{
	public class AuthorWizardPageVM : BaseWizardPageVm
	{
				#region private fields

		private bool _useCustomAuthorName;
		/// <summary>
		/// Built once for the class, so each UseCustomAuthorName change reuses the same event args
		/// instead of building new ones.
		/// </summary>
		private static readonly System.ComponentModel.PropertyChangedEventArgs _UseCustomAuthorNameChangedArgs = CreateArgs<AuthorWizardPageVM> (o => o.UseCustomAuthorName);

		#endregion //private fields

		#region c'tor

		public AuthorWizardPageVM (int lfhNumber, string customAuthorName) : base (lfhNumber)
		{
			Trace.LogEnter ("Dpm4WizardVM", "AuthorWizardPageVM", "{0}, {1}", lfhNumber, customAuthorName);

			CustomAuthorName = ObjectFactory.GetInstance<DpmEnabledString> (false, customAuthorName);
			// Custom mode is on from the start, so AuthorName returns the trimmed custom text
			// until the user switches it off.
			UseCustomAuthorName = true;
			// For example, model 1100 gives "GALNENIA1100" and model 8000 gives "DPM8000".
			DefaultAuthorName = IsSpeechAir ? "GALNENIA" + lfhNumber.ToString () : "DPM" + lfhNumber.ToString ();
		}

		#endregion //c'tor

		#region public properties
		public override string Title
		{
			get {return Resources.DPMStrings.WizardTitleAuthor;}
		}

		public override string ShortTitle
		{
			get {return Resources.DPMStrings.WizardShortTitleAuthor;}
		}

		public override int HelpID
		{
			// The help topic depends only on IsSpeechAir, which is true for the model numbers 1100
			// and 2100.
			get { return IsSpeechAir ? 179 : 145;}
		}

		public override bool IsValid
		{
			get
			{
				// With UseCustomAuthorName false the page is valid whatever the custom text holds.
				// With it true, validity also requires CustomAuthorName.IsValid.
				return base.IsValid && (!UseCustomAuthorName || CustomAuthorName.IsValid);
			}
		}

		[NotNotifyProperty]
		public string DefaultAuthorName {get; private set;}

		public virtual bool UseCustomAuthorName 
		{
			get
			{
				return _useCustomAuthorName;
			}
			set
			{
				if(_useCustomAuthorName != value)
				{
					_useCustomAuthorName = value;
					RaisePropertyChanged (_UseCustomAuthorNameChangedArgs);
				}
			}
		}

		[NotNotifyProperty]
		public DpmEnabledString CustomAuthorName { get; set; }

		/// <summary>
		/// Computed on every read from the flag and the two name sources. It has no backing field.
		/// </summary>
		public string AuthorName 
		{ 
			get
			{
				if(!UseCustomAuthorName)
				{
					return DefaultAuthorName;
				}

				// Surrounding blanks are removed, so "  abc  " is returned as "abc".
				return CustomAuthorName.Value.Trim ();
			}
		}
		#endregion
	}
}
