/*
 * Value type naming a user with a recognition language and topic. IsEmpty is true when any one of
 * the three is null or empty. LanguageAndTopic joins language and topic with an underscore, so
 * "en" and "general" give "en_general".
 */
namespace SpeechExec.Recognition.Common.Data.SpeechKit
{
	public struct SpeechKitUserProfile
	{
		public SpeechKitUserProfile(string userName, string srLanguage, string srTopic)
			: this()
		{
			this.UserName = userName;
			this.SRLanguage = srLanguage;
			this.SRTopic = srTopic;
		}

		public string UserName { get; private set; }

		public string SRLanguage { get; private set; }

		public string SRTopic { get; private set; }

		public bool IsEmpty
		{
			get
			{
				return string.IsNullOrEmpty(this.UserName)
					|| string.IsNullOrEmpty(this.SRLanguage)
					|| string.IsNullOrEmpty(this.SRTopic);
			}
		}

		public string LanguageAndTopic
		{
			get { return this.SRLanguage + "_" + this.SRTopic; }
		}
	}
}
