using System.Windows.Forms;
using DNSTools;
using ValdeZa.SpeechExec.Recognition.Dragon.Wrapper;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ObjectFactory = ValdeZa.SpeechExec.Core.ObjectFactory;

namespace ValdeZa.SpeechExec.Recognition.Dragon
{
    /// <summary>
    /// Trains a Dragon profile: the profile becomes the one the engine uses, and Dragon's own audio setup and
    /// training wizard runs for its user.
    /// </summary>
    public class TrainManager
    {
        private static readonly TrainManager _instance = new TrainManager();

        public static TrainManager I
        {
            get { return _instance; }
        }

        public void TrainUser(IWin32Window owner, DragonProfile profile)
        {
            Trace.LogEnter("TrainManager", "TrainUser", "{0}", profile?.UserName);

            SingletonManager.DragonWrapper.UsedDragonProfile = profile;
            DgnEngineControl engine = ObjectFactory.GetInstance<DgnEngineControl, DgnEngineWrapper>(false);
            engine.AudioSetupWizard("/user \"" + profile.UserName + "\"");
        }
    }
}
