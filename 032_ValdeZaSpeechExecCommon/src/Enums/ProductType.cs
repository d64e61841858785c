/*
 * Enumerates the four product type codes PD, PT, SD and ST.
 */
namespace ValdeZa.SpeechExec.Common.Enums
{
    public enum ProductType
    {
        PD,
        PT,
        SD,
        ST
    }
}
