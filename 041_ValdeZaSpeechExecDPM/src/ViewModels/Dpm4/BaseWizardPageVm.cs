/*
 * Base class for the wizard's pages. It keeps the model number passed to the constructor and
 * derives model-family flags from it. Subclasses supply the titles and help ID and may narrow
 * IsValid. ToString returns ShortTitle, so a page shows its short title wherever it is converted
 * to text.
 */
using SpExec.Core.UI.Wpf.Mvvm.Foundation;

namespace ValdeZa.SpeechExec.DPM.ViewModels.Dpm4
{
	public abstract class BaseWizardPageVm: ObservableObject, Interfaces.IDpm4WizardPage
	{
		public BaseWizardPageVm (int lfhNumber)
		{
			LfhNumber = lfhNumber;
		}

		[NotNotifyProperty]
		public int LfhNumber { get; private set; }

		public bool IsSlideSwitchSupported
		{
			// True for exactly four model numbers: 7200, 8200, 1100 and 2100.
			get{ return LfhNumber == 7200 || LfhNumber == 8200 || LfhNumber == 1100 || LfhNumber == 2100;}
		}

		public bool IsDpm6000
		{
			get
			{
				return LfhNumber == 6000;
			}
		}

		public bool IsDpm7x00
		{
			get
			{
				return LfhNumber == 7000 || LfhNumber == 7200;
			}
		}

		public bool IsDpm6000or7x00
		{
			get {return IsDpm6000 || IsDpm7x00;}
		}

		public bool IsDpm8x00orSpeechAir
		{
			get {return LfhNumber == 8000 || LfhNumber == 8200 || LfhNumber == 8500 || IsSpeechAir;}
		}

		public bool IsSpeechAir
		{
			get {return LfhNumber == 1100 || LfhNumber == 2100;}
		}

		public virtual bool IsValid
		{
			get
			{
				// Pages that do not override this are always valid.
				return true;
			}
		}

		public abstract string Title {get;}

		public abstract string ShortTitle { get;}

		public abstract int HelpID {get;}

		public override string ToString()
		{
			return ShortTitle;
		}
	}
}
