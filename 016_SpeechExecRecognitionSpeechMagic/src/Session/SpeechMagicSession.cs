using System;
using SpeechExec.Recognition.Common.Interfaces.SpeechMagic;

namespace SpeechExec.Recognition.SpeechMagic.Session
{
    /// <summary>
    /// Entry to the SpeechMagic sessions of the program: one factory, made on first use.
    /// </summary>
    public static class SpeechMagicSession
    {
        private static readonly Lazy<ISessionFactory> _factory = new Lazy<ISessionFactory>(() => new SessionFactory());

        public static ISessionFactory Factory
        {
            get { return _factory.Value; }
        }
    }
}
