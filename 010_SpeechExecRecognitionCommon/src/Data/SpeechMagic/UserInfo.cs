using System.Linq;

namespace SpeechExec.Recognition.Common.Data.SpeechMagic
{
	/// <summary>
	/// What the server knows of one user: the ConTexts and input channels the user has.
	/// </summary>
	public class UserInfo
	{
		public UserInfo(string userName, Context[] contexts, InputChannel[] inputChannels)
		{
			this.UserName = userName;
			this.Contexts = contexts ?? new Context[0];
			this.InputChannels = inputChannels ?? new InputChannel[0];
		}

		public string UserName { get; private set; }

		public Context[] Contexts { get; private set; }

		public InputChannel[] InputChannels { get; private set; }

		/// <summary>
		/// The input channels in the language of the given ConText; null when the user has no such
		/// ConText.
		/// </summary>
		public InputChannel[] GetInputChannelsForContext(string contextName)
		{
			Context context = this.Contexts.FirstOrDefault(x => x.Name == contextName);
			return context == null ? null : this.InputChannels.Where(x => x.Language == context.Language).ToArray();
		}
	}
}
