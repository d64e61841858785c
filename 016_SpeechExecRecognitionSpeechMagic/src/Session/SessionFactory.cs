/*
 * Builds recorder and autotext editor sessions that all share one SDK core session and one editor,
 * both taken from the object factory on construction. Before a dictation session is built, the
 * requested user is opened on the core session from the local cache directory. That user is
 * remembered, so repeated requests for the same user skip the open.
 */
using System;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Core;
using SpeechExec.Recognition.Common.Data.SpeechMagic;
using SpeechExec.Recognition.Common.Interfaces.SpeechMagic;
using SpeechExec.Recognition.SpeechMagic.Data;
using SpeechExec.Recognition.SpeechMagic.LocalCache;
using SpeechMagic.InterActive.Editor;
using SpeechMagic.Interop.SmIa;

namespace SpeechExec.Recognition.SpeechMagic.Session
{
    /// <summary>
    /// Creates the sessions over one SDK core session and editor. The user of a dictation session is
    /// loaded from the local cache, which the user synchronization fills.
    /// </summary>
    internal class SessionFactory : ISessionFactory
    {
        private readonly global::SpeechMagic.Interop.SmIaCore.Session _coreSession;
        private readonly IEditor _editor;
        /// <summary>
        /// Set only after OpenUser returns, so a failed open leaves the previous user in place.
        /// </summary>
        private UserProfile _loadedUser;

        public SessionFactory()
        {
            Trace.LogEnter(nameof(SessionFactory), nameof(SessionFactory));
            _coreSession = ObjectFactory.GetInstance<global::SpeechMagic.Interop.SmIaCore.Session>();
            _editor = ObjectFactory.GetInstance<IEditor, Editor>();
        }

        public bool IsUserLoadedForDictationSession(UserProfile user)
        {
            Trace.LogEnter(nameof(SessionFactory), nameof(IsUserLoadedForDictationSession), "{0}", user);

            // Compared with ==, and a match skips opening the user again on the core session.
            if (user == _loadedUser)
            {
                return true;
            }

            try
            {
                // The profile's input channel is converted to the SDK structure, which OpenUser
                // takes by reference.
                SInputChannel inputChannel = ObjectFactory.GetInstance<DataConverter>().ToSmIaInputChannel(user.InputChannel);
                // Opens the user and ConText from the local cache directory, so the user must have
                // been synchronized into the cache first.
                _coreSession.OpenUser(LocalCacheManager.LocalCacheDir, user.UserName, user.Context, ref inputChannel);
                _loadedUser = user;
                return true;
            }
            catch (Exception ex)
            {
                Trace.LogError("The SpeechMagic user could not be loaded.", ex);
                // Errors are logged and turned into false, and the caller decides what to do.
                return false;
            }
        }

        public IRecorderSession CreateDictationSession(RecorderSessionInfo sessionInfo)
        {
            Trace.LogEnter(nameof(SessionFactory), nameof(CreateDictationSession));

            if (!IsUserLoadedForDictationSession(sessionInfo.UserProfile))
            {
                // A dictation session is never created without its user loaded.
                throw new InvalidOperationException("The SpeechMagic user " + sessionInfo.UserProfile + " is not available.");
            }

            // Every recorder session works on the same core session and editor instances.
            var session = new RecorderSession(_coreSession, _editor);
            session.Initialize(sessionInfo);
            return session;
        }

        public IAutotextEditorSession CreateAutotextEditorSession()
        {
            Trace.LogEnter(nameof(SessionFactory), nameof(CreateAutotextEditorSession));
            // An autotext editor session needs no loaded user, only the shared editor.
            return new AutotextEditorSession(_editor);
        }
    }
}
