/*
 * Value object for a user profile: properties are set once in the constructor, and equality, hash
 * and == all rest on user name, context and the input channel's setting text.
 */
using System;

namespace SpeechExec.Recognition.Common.Data.SpeechMagic
{
	/// <summary>
	/// A SpeechMagic user profile: user name, ConText and input channel. Two profiles with the same
	/// values are equal.
	/// </summary>
	[Serializable]
	public class UserProfile
	{
		public UserProfile(string userName, string context, InputChannel inputChannel)
		{
			this.UserName = userName;
			this.Context = context;
			// A null channel is replaced by a new default channel, so Equals, GetHashCode and
			// ToString never meet a null InputChannel.
			this.InputChannel = inputChannel ?? new InputChannel();
		}

		public string UserName { get; private set; }

		public string Context { get; private set; }

		public InputChannel InputChannel { get; private set; }

		public override bool Equals(object obj)
		{
			UserProfile other = obj as UserProfile;
			return other != null
				&& this.UserName == other.UserName
				&& this.Context == other.Context
				&& this.InputChannel.Equals(other.InputChannel);
		}

		public override int GetHashCode()
		{
			return (this.UserName + "|" + this.Context + "|" + this.InputChannel).GetHashCode();
		}

		public static bool operator ==(UserProfile left, UserProfile right)
		{
			// null == null is true and null against a profile is false; otherwise Equals decides.
			return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
		}

		public static bool operator !=(UserProfile left, UserProfile right)
		{
			return !(left == right);
		}

		public override string ToString()
		{
			return string.Format("{0} ({1}, {2})", this.UserName, this.Context, this.InputChannel);
		}
	}
}
