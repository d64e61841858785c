/*
 * Wraps a UserProfile so that its user name, context and language can be read directly and its
 * input channel in the interop SInputChannel form. It also decides whether another profile matches
 * it field by field.
 */
using ValdeZa.SpeechExec.Core;

using SpeechExec.Recognition.Common.Data.SpeechMagic;
using SpeechExec.Recognition.Common.Enums.SpeechMagic;

using SpeechMagic.Interop.SmIa;

namespace SpeechExec.Recognition.SpeechMagic.Data
{
    internal class UserProfileWrapper
    {
        internal UserProfileWrapper(UserProfile profile)
        {
            ValdeZa.SpeechExec.Trace.LogEnter(nameof(UserProfileWrapper), nameof(UserProfileWrapper), "profile = {0}", profile);

            UserProfile = profile;
        }

        public UserProfile UserProfile { get; private set; }

        public string UserName => UserProfile.UserName;

        public LanguageId Language => UserProfile.InputChannel.Language;

        public string Context => UserProfile.Context;

        public SInputChannel InputChannel
        {
            get
            {
                // The conversion runs on every read of this property, through a DataConverter
                // obtained from ObjectFactory.
                var dataConverter = ObjectFactory.GetInstance<DataConverter>();

                return dataConverter.ToSmIaInputChannel(UserProfile.InputChannel);
            }
        }

        public virtual bool IsTheSameProfile(UserProfile? other)
        {
            ValdeZa.SpeechExec.Trace.LogEnter(nameof(UserProfileWrapper), nameof(IsTheSameProfile), "other = {0}", other);

            // A null profile never matches. Strings are compared with ordinary ordinal equality.
            // Bandwidth, resolution and type are compared as ints because the converted interop
            // struct and the profile's own channel use different types, so equal numeric values
            // count as a match.
            return other != null
                && UserName == other.UserName
                && Context == other.Context
                && Language == other.InputChannel.Language
                && (int)InputChannel.bw == (int)other.InputChannel.Bandwidth
                && (int)InputChannel.res == (int)other.InputChannel.Resolution
                && (int)InputChannel.type == (int)other.InputChannel.Type;
        }
    }
}
