using System;
using System.Collections;
using System.Collections.Specialized;

using ValdeZa.SpeechExec.Common.API;
using ValdeZa.SpeechExec.Common.Audio.SupportedFormats;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.Common.Audio
{
    public sealed class AudioFormatHelper
    {
        /// <summary>
        /// Flag that makes acmFormatEnum honour the channel count in the passed format.
        /// </summary>
        public const int ACM_FORMATENUMF_NCHANNELS = 0x00020000;


        #region private members

        private const string FAKE_OLYMPUS_AUDIOFORMAT_TEXT = "Olympus DSS";

        //format tag of the DSS / DS2 audio formats
        private const int DSS_FORMAT_TAG = 289;

        //used for caching and parallel queries
        private static object m_AudioFormatLockObj = new object();

        //AudioFormats cache
        private static AudioFormat[] m_arrAllAudioFormat;
        private static AudioFormat[] m_arrSupportedAudioFormats;

        //AudioFormatByExtension Cache
        private static ListDictionary m_lsdAllAudioFormatsByExtension;
        private static ListDictionary m_lsdSupportedAudioFormatsByExtension;

        //helper members for the callback method
        private static ArrayList m_tmpAudioFormatsInCallback;
        private static ArrayList m_tmpSupportedAudioFormatsInCallback;


        #endregion
        /// <summary>
        /// Private constructor
        /// </summary>
        private AudioFormatHelper()
        {
        }

        #region properties
        /// <summary>
        /// all ACM audio formats inkl. those who might not be supported
        /// </summary>
        public static AudioFormat[] AllAudioFormat
        {
            get
            {
                // Builds the list lazily on first use; later reads return the cached array without
                // rebuilding.
                lock (m_AudioFormatLockObj)
                {
                    //cached
                    if (m_arrAllAudioFormat == null)
                    {
                        refreshAudioFormats();
                    }
                }

                return m_arrAllAudioFormat;
            }
        }

        /// <summary>
        /// Supported audio formats cached in m_arrAllAudioFormat
        /// </summary>
        public static AudioFormat[] SupportedAudioFormats
        {
            get
            {
                lock (m_AudioFormatLockObj)
                {
                    if (m_arrAllAudioFormat == null)
                    {
                        refreshAudioFormats();
                    }

                    // Depends on m_arrAllAudioFormat, so the order of these two checks matters.
                    if (m_arrSupportedAudioFormats == null)
                    {
                        refreshSupportedAudioFormats();
                    }
                }

                return m_arrSupportedAudioFormats;
            }
        }

        /// <summary>
        /// Reads the cache without locking and does not build it, so it returns 0 until the formats
        /// have been loaded.
        /// </summary>
        public static int NumOfAllSubformats
        {
            get
            {
                if (m_arrAllAudioFormat == null || m_arrAllAudioFormat.Length == 0)
                    return 0;

                int subFormatCount = 0;

                for (int i = 0; i < m_arrAllAudioFormat.Length; i++)
                    subFormatCount += m_arrAllAudioFormat[i].AllSubFormats.Length;

                return subFormatCount;
            }
        }
        #endregion

        #region public methods

        /// <summary>
        /// Get the correct SNW recording extension for an audioformat.
        /// </summary>
        /// <param name="wfx">Wave format</param>
        /// <returns>DSS || DS2 || WAV</returns>
        public static string getFileExtensionByAudioFormat(WAVEFORMATEX wfx)
        {
            Trace.LogEnter("AudioFormatHelper", "getFileExtensionByAudioFormat");

            if (wfx.wFormatTag == DSS_FORMAT_TAG)
            {
                if (wfx.nSamplesPerSec == ValdeZa.SpeechExec.Common.Audio.SupportedFormats.SupportedAudioFormats.QUALITYPLAY.SamplesPerSec)
                    return "DS2";
                else
                    return "DSS";
            }
            else
            {
                return "WAV";

            }
        }

        /// <summary>
        /// Returns the right AudioSubFormat for audio format id and samples.
        /// </summary>
        /// <param name="iAudioFormatID"></param>
        /// <param name="iSamplesPerSec"></param>
        /// <returns></returns>
        public static AudioSubFormat getAudioSubFormat(int iAudioFormatID, int iSamplesPerSec)
        {
            Trace.LogEnter("AudioFormatHelper", "getAudioSubFormat", "{0}, {1}", iAudioFormatID, iSamplesPerSec);

            AudioFormat[] afs = AllAudioFormat;
            for (int i = 0; i < afs.Length; i++)
            {
                if (afs[i].ID == iAudioFormatID)
                {
                    AudioSubFormat[] asfs = afs[i].AllSubFormats;
                    if (asfs != null)
                    {
                        for (int j = 0; j < asfs.Length; j++)
                        {
                            if (asfs[j].WaveFormatEx.nSamplesPerSec == iSamplesPerSec)
                            {
                                return asfs[j];
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns a string representation of an AudioSubFormat by audio format ID and SamplesPerSec
        /// </summary>
        /// <param name="iAudioFormatID">Audio Format Id</param>
        /// <param name="iSamplesPerSec">Samples per Second</param>
        /// <returns></returns>
        public static string getAudioSubFormatString(int iAudioFormatID, int iSamplesPerSec)
        {
            Trace.LogEnter("AudioFormatHelper", "getAudioSubFormatString", "{0}, {1}", iAudioFormatID, iSamplesPerSec);

            AudioSubFormat asf = getAudioSubFormat(iAudioFormatID, iSamplesPerSec);

            if (asf != null)
                return asf.Text;
            else
                return "";
        }

        //returns the string representation
        public static string getAudioFormatString(int iAudioFormatID, int iSubFormatSamplesPerSec)
        {
            Trace.LogEnter("AudioFormatHelper", "getAudioFormatString", "{0}, {1}", iAudioFormatID, iSubFormatSamplesPerSec);

            AudioFormat[] afs = getAudioFormats(iAudioFormatID);

            string text = "";
            if (afs.Length == 0 && iAudioFormatID == -4)
            {
                return FAKE_OLYMPUS_AUDIOFORMAT_TEXT;
            }
            else if (afs.Length == 1)
            {
                text = afs[0].Text;
            }
            else
            {
                AudioSubFormat asf = getAudioSubFormat(iAudioFormatID, iSubFormatSamplesPerSec);
                if (asf != null)
                {
                    AudioFormat af = getAudioFormat(asf.WaveFormatEx);
                    if (af != null)
                    {
                        text = af.Text;
                    }
                }
            }

            return text;
        }

        /// <summary>
        /// Int -> AudioFormat mapping: more than one AudioFormat can have the same ID
        /// </summary>
        /// <param name="iAudioFormatID"></param>
        /// <returns></returns>
        public static AudioFormat[] getAudioFormats(int iAudioFormatID)
        {
            Trace.LogEnter("AudioFormatHelper", "getAudioFormats", "{0}", iAudioFormatID);

            ArrayList al = new ArrayList();

            foreach (AudioFormat af in AllAudioFormat)
                if (af != null && af.ID == iAudioFormatID)
                    al.Add(af);

            //return the results as an audio format array
            return al.ToArray(typeof(AudioFormat)) as AudioFormat[];
        }

        //WAVEFORMATEX -> AudioFormat mapping
        public static AudioFormat getAudioFormat(WAVEFORMATEX wfx)
        {
            Trace.LogEnter("AudioFormatHelper", "getAudioFormat");

            AudioFormat[] aFormats = getAudioFormats(wfx.wFormatTag);
            for (int i = 0; i < aFormats.Length; i++)
            {
                if (aFormats[i].getSubFormat(wfx) != null)
                    return aFormats[i];
            }

            return null;
        }

        /// <summary>
        /// AudioFormats by extension will be inited on first call and kept in memory
        /// </summary>
        /// <param name="sExtension">must be DSS, DS2 or WAV - no check is done</param>
        /// <returns></returns>
        public static AudioFormat[] getAllAudioFormatsByExtension(string sExtension)
        {
            Trace.LogEnter("AudioFormatHelper", "getAllAudioFormatsByExtension", "{0}", sExtension);

            //will trigger init by refreshAudioFormats()
            lock (m_AudioFormatLockObj)
            {
                if (m_arrAllAudioFormat == null)
                {
                    refreshAudioFormats();
                }

                if (m_lsdAllAudioFormatsByExtension == null)
                {
                    splitAudioFormatsByExtension();
                }
            }

            // Read outside the lock, so a concurrent refreshAudioFormats can leave the dictionary
            // null at this point.
            return innerGetAudioFormatsByExtension(sExtension, ref m_lsdAllAudioFormatsByExtension);
        }

        public static AudioFormat[] getSupportedAudioFormatsByExtension(string sExtension)
        {
            Trace.LogEnter("AudioFormatHelper", "getSupportedAudioFormatsByExtension", "{0}", sExtension);

            //will trigger init by getSupportedAudioFormats
            lock (m_AudioFormatLockObj)
            {
                if (m_arrAllAudioFormat == null)
                {
                    refreshAudioFormats();
                }

                if (m_arrSupportedAudioFormats == null)
                {
                    refreshSupportedAudioFormats();
                }

                if (m_lsdSupportedAudioFormatsByExtension == null)
                {
                    splitAudioFormatsByExtension();
                }
            }

            return AudioFormatHelper.innerGetAudioFormatsByExtension(sExtension, ref m_lsdSupportedAudioFormatsByExtension);
        }
        #endregion

        #region private methods

        /// <summary>
        /// ref is not needed, since the dictionary is only read here. Each call returns a new array
        /// copy.
        /// </summary>
        private static AudioFormat[] innerGetAudioFormatsByExtension(string sExtension, ref ListDictionary lsd)
        {
            Trace.LogEnter("AudioFormatHelper", "innerGetAudioFormatsByExtension", "{0}", sExtension);



            if (!lsd.Contains(sExtension))
                throw new ApplicationException("Unsupported extension: " + sExtension);

            AudioFormat[] aafs = null;

            ArrayList tmpList = lsd[sExtension] as ArrayList;

            if (tmpList != null)
            {
                aafs = tmpList.ToArray(typeof(AudioFormat)) as AudioFormat[];
            }

            return aafs;
        }

       

        /// <summary>
        /// Callers must have filled m_arrAllAudioFormat first, or the loop throws. The lock here is
        /// re-entrant, so callers may already hold it.
        /// </summary>
        private static void refreshSupportedAudioFormats()
        {
            Trace.LogEnter("AudioFormatHelper", "refreshSupportedAudioFormats");

            lock (m_AudioFormatLockObj)
            {
                //setting to null, cause parallel queries between here and AudioFormat may occure
                m_arrSupportedAudioFormats = null;
                ArrayList tmpList = new ArrayList(10);

                for (int i = 0; i < m_arrAllAudioFormat.Length; i++)
                {
                    if (m_arrAllAudioFormat[i].HasSupportedSubFormats)
                        tmpList.Add(m_arrAllAudioFormat[i]);
                }

                m_arrSupportedAudioFormats = tmpList.ToArray(typeof(AudioFormat)) as AudioFormat[];
            }
        }

        /// <summary>
        /// Public entry point for a full rescan. It clears every cache, including the dictionaries
        /// built from the results, before querying ACM again.
        /// </summary>
        public static void refreshAudioFormats()
        {
            Trace.LogEnter("AudioFormatHelper", "refreshAudioFormats");
            Trace.LogC("", "refreshAudioFormats");

            lock (m_AudioFormatLockObj)
            {
                m_arrAllAudioFormat = null;
                m_arrSupportedAudioFormats = null;
                m_lsdAllAudioFormatsByExtension = null;
                m_lsdSupportedAudioFormatsByExtension = null;


                m_tmpAudioFormatsInCallback = new ArrayList();
                m_tmpSupportedAudioFormatsInCallback = new ArrayList();

                //will fill m_tmpAudioFormatsInCallback
                ACMFORMATTAGDETAILS acmTagDet = ACMFORMATTAGDETAILS.Empty;

                MMSYSERREnum mmError = MMSYSERREnum.MMSYSERR_NOERROR;

                mmError = APIHelper.acmFormatTagEnum(ref acmTagDet, acmFormatTagEnumCallback, IntPtr.Zero);

                if (mmError != MMSYSERREnum.MMSYSERR_NOERROR)
                {
                    //log error
                    Trace.LogError("An ACM error occurred while querying system audio formats!");
                    Trace.LogError("MMSYSERREnum: " + mmError.ToString());
                }

                #region For supported Grundig-Formats we need to create and add the following virtual AudioFormats
                //SLU-4135: the virtual formats always should be returned at first, even if the driver is not installed
                if (m_tmpAudioFormatsInCallback.Count == 0)
                {
                    AudioFormat af = new AudioFormat(ValdeZa.SpeechExec.Common.Audio.SupportedFormats.SupportedAudioFormats.STANDARDPLAY, SpecialDSSFormatEnum.KHz_12_SP);
                    m_tmpAudioFormatsInCallback.Add(af);

                    af = new AudioFormat(ValdeZa.SpeechExec.Common.Audio.SupportedFormats.SupportedAudioFormats.LONGPLAYmobile, SpecialDSSFormatEnum.KHz_8_LP);
                    m_tmpAudioFormatsInCallback.Add(af);

                    af = new AudioFormat(ValdeZa.SpeechExec.Common.Audio.SupportedFormats.SupportedAudioFormats.CELP16kHzMono, SpecialDSSFormatEnum.NO);
                    m_tmpAudioFormatsInCallback.Add(af);

                    af = new AudioFormat(ValdeZa.SpeechExec.Common.Audio.SupportedFormats.SupportedAudioFormats.CELP8kHzMono, SpecialDSSFormatEnum.NO);
                    m_tmpAudioFormatsInCallback.Add(af);
                }
                #endregion

                m_arrAllAudioFormat = m_tmpAudioFormatsInCallback.ToArray(typeof(AudioFormat)) as AudioFormat[];
            }
        }

        /// <summary>
        /// The three keys are always present, so lookups through innerGetAudioFormatsByExtension
        /// only throw for other keys.
        /// </summary>
        private static void reInitExtensionSpecificDictionary(ref ListDictionary lsd)
        {
            Trace.LogEnter("AudioFormatHelper", "reInitExtensionSpecificDictionary");

            lsd = new ListDictionary();
            lsd.Add("DSS", new ArrayList(2));	//2: jsut a rough estimate
            lsd.Add("DS2", new ArrayList(1));	//1: jsut a rough estimate

            //for DictationMixer
            lsd.Add("WAV", new ArrayList(10));
        }

        /// <summary>
        /// Both dictionaries are rebuilt from the full list; the supported one is filtered by
        /// HasSupportedSubFormats, not taken from m_arrSupportedAudioFormats.
        /// </summary>
        private static void splitAudioFormatsByExtension()
        {
            Trace.LogEnter("AudioFormatHelper", "splitAudioFormatsByExtension");

            reInitExtensionSpecificDictionary(ref m_lsdAllAudioFormatsByExtension);
            reInitExtensionSpecificDictionary(ref m_lsdSupportedAudioFormatsByExtension);


            for (int i = 0; i < m_arrAllAudioFormat.Length; i++)
            {
                AudioFormat af = m_arrAllAudioFormat[i];

                string extension;

                if (af.ID == DSS_FORMAT_TAG)
                    extension = af.SpecialDSSFormat == SpecialDSSFormatEnum.KHz_16_QP ? "DS2" : "DSS";
                else
                    extension = "WAV";

                //put it into the corresponding @extension ArrayList and add it there 
                (m_lsdAllAudioFormatsByExtension[extension] as ArrayList).Add(af);

                //check for supported
                if (af.HasSupportedSubFormats)
                    (m_lsdSupportedAudioFormatsByExtension[extension] as ArrayList).Add(af);
            }
        }

        /// <summary>
        /// acmFormatTagEnum callback method: converts ACMFORMATTAGDETAIL s to SpeechExec AudioFormat s and adds them to m_tmpAudioFormats
        /// </summary>
        /// <param name="hACMDriverId">(HACMDRIVERID): An identifier of the ACM driver enumerated by acmDriverEnum. This identifier can also be a valid priority class or a local instance handle of an ACM driver</param>
        /// <param name="acmTagDet">(ACMFORMATTAGDETAILS): A reference to an ACMFORMATTAGDETAILS structure that receives format tag details</param>
        /// <param name="dwInstance">(IntPtr): The argument supplied via the acmFormatTagEnum() call to this callback</param>
        /// <param name="fdwSupport">(int): Flags specifying the driver support information for the current format tag enumerated. These flags specify the same information as returned by the acmFormatTagDetails function with additional flags presented below.</param>
        /// <returns>Returns TRUE to continue enumerating format tags or FALSE to stop enumerating format tags.</returns>
        private static bool acmFormatTagEnumCallback(int hACMDriverId, ref ACMFORMATTAGDETAILS acmTagDet, IntPtr dwInstance, int fdwSupport)
        {
            Trace.LogEnter("AudioFormatHelper", "acmFormatTagEnumCallback", "{0}, {1}", hACMDriverId, fdwSupport);

            // Tags whose format size is over 100 bytes are skipped, and enumeration carries on.
            if (acmTagDet.cbFormatSize > 100)
            {
                // during tests found: winof crashes if try to open audio file with audio format id 100000 ... shocking streaming driver (and 75 and 85); sometimes even with IntPtr.Zero
                return true;
            }

            ArrayList aFormats = new ArrayList(1);

            // One DSS tag is split into the three variants (Standard, Quality and Long Play). Each
            // one then filters its sub-formats by its own sample rate.
            if (acmTagDet.FormatTag == DSS_FORMAT_TAG)
            {
                // Olympus DSS 3.0 ******************
                AudioFormat af = new AudioFormat(acmTagDet, SpecialDSSFormatEnum.KHz_12_SP);
                aFormats.Add(af);

                af = new AudioFormat(acmTagDet, SpecialDSSFormatEnum.KHz_16_QP);
                aFormats.Add(af);

                af = new AudioFormat(acmTagDet, SpecialDSSFormatEnum.KHz_8_LP);
                aFormats.Add(af);
            }
            else
            {
                aFormats.Add(new AudioFormat(acmTagDet));
            }

            foreach (AudioFormat audioFormat in aFormats)
            {
                //only add if it has subformats, else remove
                if (audioFormat.AllSubFormats.Length == 0)
                {
                    continue;
                }

                m_tmpAudioFormatsInCallback.Add(audioFormat);

                if (audioFormat.HasSupportedSubFormats)
                {
                    // This list is filled but not read in the code shown; SupportedAudioFormats is
                    // rebuilt from the full list instead.
                    m_tmpSupportedAudioFormatsInCallback.Add(audioFormat);
                }
            } // end foreach AudioFormat audioFormat

            return true;
        }

        #endregion

    }
}
