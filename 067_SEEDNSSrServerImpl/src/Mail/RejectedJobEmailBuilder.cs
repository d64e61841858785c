using SEEDNSSrServerImpl.Resources;
using System;
using System.Collections.Generic;

namespace SEEDNSSrServerImpl.Mail
{
    /// <summary>
    /// Builds one email reporting a dictation that the SR server could not recognise, to the admin addresses in their
    /// chosen language. The Dragon profile line is added when the job had got as far as its profile.
    /// </summary>
    public class RejectedJobEmailBuilder : EmailItemBuilderBase
    {
        private readonly string _dictationFilePath;
        private readonly Exception _exception;
        private readonly string _dragonProfile;

        public RejectedJobEmailBuilder(string dictationFilePath, Exception exception, string dragonProfile)
        {
            _dictationFilePath = dictationFilePath;
            _exception = exception;
            _dragonProfile = dragonProfile;
        }

        public override IEnumerable<EmailItem> BuildEmails()
        {
            this.BeginEmailList();

            var subject = this.GetString(nameof(Strings.RejectedJobSubject));
            var body = this.GetString(nameof(Strings.RejectedJobBody))
                .Replace("<MachineNameOfSRServer>", Environment.MachineName)
                .Replace("<DateAndTime>", DateTime.Now.ToString())
                .Replace("<DictationFilePath>", _dictationFilePath)
                .Replace("<Error message>", _exception?.Message)
                ;
            if (!string.IsNullOrEmpty(_dragonProfile))
            {
                body += Environment.NewLine + this.GetString(nameof(Strings.RejectedJobDragonProfile)).Replace("<DragonProfile>", _dragonProfile);
            }

            this.AddEmail(subject, body);
            return this.EndEmailList();
        }
    }
}
