#define WithSpeechMikeSerialSupport
#define WithFootControlSerialSupport
#define With860SpeechMikeSupport

namespace ValdeZa.SpeechExec.AudioManager.Enums
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum SpeechMikeDeviceID
    {
        AllDevices = 0x00000000,
        AllDpmDevices = 0x00000001,
        AllSpeechMike2Devices = 0x00000002,
        #if WithSpeechMikeSerialSupport
        AllSpeechMikeSerial     = 0x0047,       // 0x47 = 71
        #endif
        #if WithFootControlSerialSupport
        AllFootControlSerial    = 0x0048,       // 0x48 = 72
        #endif
        SpeechMikeLFH6170_LFH0210 = 0x00010000,
        SpeechMikeLFH6173_LFH6174 = 0x00020000,
        FootControlDVI         = 0x00FE05F3,
        FootControlVEC         = 0x00FF05F3,
        SpeechMikeLFH6164       = 0x04000000,
        SpeechMikeLFH6164_52    = 0x08000000,
        FootControlLFH2330     = 0x091A0911,
        #if With860SpeechMikeSupport
        SpeechMike2LFH5260      = 0x148C0911,
        SpeechMike2LFH5262      = 0x148E0911,
        SpeechMike2LFH5270      = 0x14960911,
        SpeechMike2LFH5272      = 0x14980911,
        SpeechMike2LFH5274      = 0x149A0911,
        SpeechMike2LFH5276      = 0x149C0911,
        SpeechMike2LFH5280      = 0x14A00911,
        SpeechMike2LFH5282      = 0x14A20911,
        SpeechMike2LFH5284      = 0x14A40911,
        #endif
        FootControlLFH6212      = 0x18440911,
        FootControlLFH6220      = 0x184C0911,
        SpeechMikeClassicLFH6264       = 0x18780911,
        SpeechMikeClassicLFH6264_52    = 0x18790911,
        SpeechMikeLFH6284       = 0x18830911,

        SpeechMikeClassicLFH6294       = 0x18960911,
        SpeechMikeClassicLFH6294_52    = 0x18970911,
        SpeechMikeLFH6274       = 0x25120911,

        SpeechMikeAir3000       = 0x0BB80911,
        SpeechMikeAir3010       = 0x0BC20911,
        SpeechMikeAir3020       = 0x0BCC0911,
    };
}
