/*
 * Presents a partner's support contact details and opens its website or a new support email
 * through a ProcessHelper fetched from ObjectFactory on each call. The constructor copies the
 * fields from a PartnerInfo once, and the properties have private setters, so later changes to
 * that object do not reach the view model.
 */
using System.Diagnostics;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.Threading;
using ValdeZa.SpeechExec.UICommon.LicensingWizard.Data.SpeechProfile;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;

namespace ValdeZa.SpeechExec.UICommon.Windows.SupportInfo
{
    public class SupportInfoVM
    {
        public string PartnerName { get; private set; }
        public string Website { get; private set; }
        public string SupportEmail { get; private set; }
        public string PhoneNr { get; private set; }
        public string SupportPhoneNr { get; private set; }
        public string Address { get; private set; }

        public RelayCommand NavigateCommand { get; private set; }
        public RelayCommand EmailCommand { get; private set; }

        public SupportInfoVM(PartnerInfo partnerInfo)
        {
            Trace.LogEnterC();

            PartnerName = partnerInfo.name;
            Website = partnerInfo.www;
            SupportEmail = partnerInfo.supportEmail;
            PhoneNr = partnerInfo.phone;
            SupportPhoneNr = partnerInfo.supportPhone;
            // Address holds only the partner's country, not the street lines, city or zip code.
            Address = partnerInfo.country;

            NavigateCommand = new RelayCommand(NavigateToUrl);
            EmailCommand = new RelayCommand(SendEmailToAddress);
        }

        public void NavigateToUrl()
        {
            Trace.LogEnterC();

            // Website is passed to Start exactly as copied from PartnerInfo.www, with no check or
            // prefix added.
            ObjectFactory.GetInstance<ProcessHelper>().Start(Website);
        }

        public void SendEmailToAddress()
        {
            Trace.LogEnterC();

            // A null SupportEmail yields just "mailto:", since string concatenation treats null as
            // empty.
            ObjectFactory.GetInstance<ProcessHelper>().Start("mailto:" + SupportEmail);
        }
    }
}
