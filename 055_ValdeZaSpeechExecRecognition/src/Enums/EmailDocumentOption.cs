/*
 * Three email choices with fixed values: always ask, insert into the body, or attach.
 */
namespace ValdeZa.SpeechExec.Recognition.Enums
{
    public enum EmailDocumentOption
    {
        AlwaysAsk = 0,

        InsertIntoBody = 1,

        Attach = 2
    }   
}
