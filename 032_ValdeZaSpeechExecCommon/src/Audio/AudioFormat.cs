using System;
using System.Collections;
using System.Threading;
using ValdeZa.SpeechExec.Common.API;

using ValdeZa.SpeechExec.Common.Audio.SupportedFormats;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Shared.Exceptions;


namespace ValdeZa.SpeechExec.Common.Audio
{
    /// <summary>
    /// AudioFormat gives information about a major wave stream format. 
    /// Special DSS audio formats have one subformat.
    /// </summary>
    public class AudioFormat
    {
        #region private members

        private const string CLASS_NAME = "AudioFormat";
        /// <summary>
        /// Display names shown in place of the driver text for the special DSS variants.
        /// </summary>
        private static readonly string FAKE_GRUNDIG_LONGPLAY_TEXT = "Long Play mobile";
        private static readonly string FAKE_GRUNDIG_STANDARDPLAY_TEXT = "Standard Play";
        private static readonly string FAKE_GRUNDIG_QUALITYPLAY_TEXT = "Quality Play";

        protected int m_ID;
        protected string m_sText;
        protected SpecialDSSFormatEnum m_enSpecDSS = SpecialDSSFormatEnum.NO;

        protected AudioSubFormat[] m_arrAllSubFormats;
        protected AudioSubFormat[] m_arrSupportedSubFormats;

        //the callback method is static thus temporary instance member are needed
        ArrayList m_tmpAudioSubFormatsInCallback;

        #endregion

        ///<summary>
        /// Constructor for ACM Supported Formats which may never have a SpecialDSSFormat (using WAVEFORMATEX)
        ///</summary>
        internal AudioFormat(SupportedAudioFormat supportedFormat, SpecialDSSFormatEnum enSpecDSSType)
        {
            Trace.LogEnter(CLASS_NAME, CLASS_NAME);
            m_enSpecDSS = enSpecDSSType;
            m_ID = supportedFormat.FormatTag;
            m_sText = supportedFormat.Description;
            AudioSubFormat subFormat = new AudioSubFormat(supportedFormat);
            //its a constant not a dynamic "format"
            m_arrSupportedSubFormats = new AudioSubFormat[] { subFormat };
            m_arrAllSubFormats = new AudioSubFormat[] { subFormat };
        }

        /// <summary>
        /// Constructor for Windows ACM AudioFormat's
        /// </summary>
        /// <param name="acmTagdet"></param>
        public AudioFormat(ACMFORMATTAGDETAILS acmTagdet)
            : this(acmTagdet, SpecialDSSFormatEnum.NO)
        {
            Trace.LogEnter(CLASS_NAME, CLASS_NAME);
        } // end Constructor

        /// <summary>
        /// Sub-formats are left null here and are loaded lazily from ACM on first access.
        /// </summary>
        public AudioFormat(ACMFORMATTAGDETAILS acmTagdet, SpecialDSSFormatEnum enSpecDSSType)
        {
            Trace.LogEnter(CLASS_NAME, CLASS_NAME);
            m_ID = acmTagdet.FormatTag;
            m_sText = acmTagdet.FormatText;
            m_enSpecDSS = enSpecDSSType;
        }


        #region properties
        public int ID
        {
            get { return m_ID; }
        }

        public string Text
        {
            // Special DSS variants share one format tag, so the driver text alone cannot tell them
            // apart.
            get
            {
                if( m_enSpecDSS == SpecialDSSFormatEnum.KHz_8_LP)   return FAKE_GRUNDIG_LONGPLAY_TEXT;
                if( m_enSpecDSS == SpecialDSSFormatEnum.KHz_12_SP)  return FAKE_GRUNDIG_STANDARDPLAY_TEXT;
                if( m_enSpecDSS == SpecialDSSFormatEnum.KHz_16_QP)  return FAKE_GRUNDIG_QUALITYPLAY_TEXT;

                return m_sText;
            }
        }


        //used for saving memory in AudioconverterConfigurator
        public bool HasSupportedSubFormats
        {
            get
            {
                if (m_arrAllSubFormats == null)
                    refreshSubFormats();

                // An empty result is treated like null and gives false.
                return m_arrSupportedSubFormats != null && m_arrSupportedSubFormats.Length != 0;
            }
        }


        //only used in DirectSoundPlayer, thus not a real spec. An AudioFormat should now nothing about DSS formats. Nevertheless bad design...
        public bool DSSFormat
        {
            get
            {
                return (m_enSpecDSS != SpecialDSSFormatEnum.NO);
            }
        }

        public SpecialDSSFormatEnum SpecialDSSFormat
        {
            get { return m_enSpecDSS; }
        }

        /// <summary>
        /// SLU-4135: Do not use this method unless for debugging! It doesn't consider if a format is supported or not.
        /// For getting the formats you need to support use: SupportedSubFormats 
        /// </summary>
        public AudioSubFormat[] AllSubFormats
        {
            get
            {
                if (m_arrAllSubFormats == null)
                    refreshSubFormats();

                return m_arrAllSubFormats;
            }
        }



        public AudioSubFormat[] SupportedSubFormats
        {
            get
            {
                if (m_arrAllSubFormats == null)
                    refreshSubFormats();

                return m_arrSupportedSubFormats;
            }
        }
        #endregion

        #region methods

        //used for recording the right subformat into snw
        public AudioSubFormat getSubFormat(WAVEFORMATEX wfx)
        {
            Trace.LogEnter(CLASS_NAME, "getSubFormat");

            foreach (AudioSubFormat subFormat in AllSubFormats)
            {
                if (subFormat.WaveFormatEx == wfx)
                    return subFormat;
            }

            return null;
        }



        #region ACM


        /// <summary>
        /// Wrapper method for the ACM call. It returns all allowed subformats for an audio format id.
        /// This method also calls the callback method which converts an ACMFORMATDETAIL to a AudioSubFormat. The audio format id
        /// filters all formats that have another id as requested at callback level by accessing the member int parameter dwInstance
        /// (formattag) of the ACMFORMATDETAIL.
        /// </summary>
        /// <param name="iAudioFormatID">requested audio format id</param>
        /// <param name="mmError">Must be passed by reference MMSYSERR enum value</param>
        /// <returns>the query result</returns>
        private AudioSubFormat[] getSubFormatsForAudioFormat(int iAudioFormatID, out MMSYSERREnum mmError)
        {
            Trace.LogEnter("AudioFormatHelper", "getSubFormatsForAudioFormat", "{0}", iAudioFormatID);

            // The callback adds its results to this per-instance list, which is rebuilt on every
            // query.
            m_tmpAudioSubFormatsInCallback = new ArrayList(50);

            WAVEFORMATEXForACMEnum wfex = WAVEFORMATEXForACMEnum.Empty;
            // Together with ACM_FORMATENUMF_NCHANNELS, this limits the enumeration to mono
            // formats.
            wfex.nChannels = 1;

            ACMFORMATDETAILS acmDet = ACMFORMATDETAILS.Empty(wfex);

            //shouldnt throw any exception unless nasty errors
            int callCounter = 0;
            // Retries up to 10 times after an exception. Each retry frees the COM memory and
            // starts from a fresh details struct so the next attempt does not reuse a stale
            // buffer.
            while (true)
            {
                try
                {
                    mmError = APIHelper.acmFormatEnum(ref acmDet, acmFormatEnumCallback, iAudioFormatID, AudioFormatHelper.ACM_FORMATENUMF_NCHANNELS);
                    break;
                }
                catch (Exception e)
                {
                    //sometimes away worked away fine... sometimes looped infinitely
                    callCounter++;
                    acmDet.freeCOMAllocMemory();
                    acmDet = ACMFORMATDETAILS.Empty(wfex);
                    if (callCounter > 10)
                    {
                        Trace.LogError("getSubFormatsForAudioFormat.acmFormatEnum couldn't finish within 10 retries");
                        Trace.LogError("AudioFormatID:" + iAudioFormatID.ToString());
                        Trace.LogError(e);
                        // Once retries run out, the failure is reported as MMSYSERR_NOMEM and the
                        // partial list is still returned.
                        mmError = MMSYSERREnum.MMSYSERR_NOMEM;
                        break;
                    }
                }

            }
            // Frees the buffer left by the last attempt, whether it succeeded or not.
            acmDet.freeCOMAllocMemory();

            if (mmError != MMSYSERREnum.MMSYSERR_NOERROR)
            {
                Trace.LogError("Unable to query ACM formats for AudioFormatID:" + iAudioFormatID.ToString());
                Trace.LogError("MMSYSERR:" + mmError);
            }

            //init the array for the right size and return from the temporary array list
            return m_tmpAudioSubFormatsInCallback.ToArray(typeof(AudioSubFormat)) as AudioSubFormat[];
        }

        /// <summary>
        /// Callback method for the ACM format enumeration. It converts the ACMFORMATDETAIL to a AudioSubFormat. It also filters all
        /// formats that have another id as requested by accessing the member int parameter dwInstance (formattag) of the ACMFORMATDETAIL.
        /// </summary>
        /// <param name="hACMDriverId">An identifier of the ACM driver enumerated by acmDriverEnum. 
        /// This identifier can also be a valid priority class or a local instance handle of an ACM driver</param>
        /// <param name="acmDet">A reference to an ACMFORMATDETAILS structure that receives format details. 
        /// Depending on the fdwSupport parameter above, some members may not be filled. 
        /// For these unfilled members, a resulting detail structure may need to be queried using the format details (cbwfx) buffer after a matching format has been found. </param>
        /// <param name="dwInstance">The argument supplied via the acmFormatEnum() call to this callback</param>
        /// <param name="fdwSupport">Flags specifying the driver support information for the current format enumerated. These flags specify the same information as returned by the acmFormatDetails function with additional flags presented below.</param>
        /// <returns>Returns TRUE to continue enumerating formats or FALSE to stop enumerating formats.</returns>
        private bool acmFormatEnumCallback(int hACMDriverId, ref ACMFORMATDETAILS acmDet, IntPtr dwInstance, int fdwSupport)
        {
            // ACM calls this once per format for every driver, so the tag is checked against the
            // requested ID, which is passed in as dwInstance.
            Trace.LogEnterC(string.Format("{0}; {1}", hACMDriverId, fdwSupport), CLASS_NAME, "acmFormatEnumCallback");

            if (acmDet.FormatTag == dwInstance.ToInt32())
            {
                AudioSubFormat asf = new AudioSubFormat(acmDet);

                //Error handling: some bugged acm drivers have two different subformats with the same name.
                // It should not be included twice in the list.
                if (asf.WaveFormatEx.wFormatTag >= 0 && !isTmpAudioSubFormatAdded(asf))
                {
                    m_tmpAudioSubFormatsInCallback.Add(asf);
                }
            }

            // Resets the shared wave buffer so the next enumerated format does not inherit fields
            // from this one.
            acmDet.resetWAVEFORMATEX();

            return true;
        }

        /// <summary>
        /// This is an error handling for guarding against bugged acm audio driver which offer the same subformat twice with the same names
        /// </summary>
        private bool isTmpAudioSubFormatAdded(AudioSubFormat subFormatToCheck)
        {
            Trace.LogEnterC("", CLASS_NAME, "isTmpAudioSubFormatAdded");

            for (int i = 0; i < m_tmpAudioSubFormatsInCallback.Count; i++)
            {
                if ((m_tmpAudioSubFormatsInCallback[i] as AudioSubFormat).Text == subFormatToCheck.Text)
                    return true;
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Rebuilds both sub-format lists. If the ACM query throws, subFormats stays null; for a
        /// DSS variant the foreach then throws a NullReferenceException.
        /// </summary>
        private void refreshSubFormats()
        {
            Trace.LogEnterC("", CLASS_NAME, "refreshSubFormats");

            m_arrSupportedSubFormats = null;
            AudioSubFormat[] subFormats = null;

            try
            {
                MMSYSERREnum mmError = MMSYSERREnum.MMSYSERR_NOERROR;
                subFormats = getSubFormatsForAudioFormat(ID, out mmError);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }

            if (!DSSFormat)
                m_arrAllSubFormats = subFormats;  //DSS have the problem that the subformats returned from getSubFormatsForAudioFormat(0x0121) for mp3, dss and ds2 are the same
                                                  // hence dss format doesn't fit the one got from acm
            else
            {
                ArrayList alTmp = new ArrayList(1);
                // The enum value is used as a sample rate, so each DSS variant keeps only the
                // sub-formats whose rate equals that value.
                uint secsPerSec = (uint)m_enSpecDSS;//only copied
                foreach (AudioSubFormat subFormat in subFormats)
                {
                    if (subFormat.WaveFormatEx.wFormatTag == this.ID && subFormat.WaveFormatEx.nSamplesPerSec == secsPerSec)
                        alTmp.Add(subFormat);
                }

                m_arrAllSubFormats = alTmp.ToArray(typeof(AudioSubFormat)) as AudioSubFormat[];
            }


            //SLU-4135 copy and save supported formats in second list
            if (m_arrAllSubFormats != null)
            {
                ArrayList tmpListToQuery = new ArrayList(5);

                for (int i = 0; i < m_arrAllSubFormats.Length; i++)
                {
                    if (SupportedAudioFormats.isSupportedFormat(m_arrAllSubFormats[i].WaveFormatEx))
                        tmpListToQuery.Add(m_arrAllSubFormats[i]);
                }


                AudioSubFormat[] supportedASFs = tmpListToQuery.ToArray(typeof(AudioSubFormat)) as AudioSubFormat[];
                // The finished array is published in one atomic swap, so readers on other threads
                // never see it half-built.
                Interlocked.Exchange(ref m_arrSupportedSubFormats, supportedASFs);
            }

        }

        #endregion

        public override string ToString()
        {
            return Text;
        }
    }
}
