/*
 * Selects where a Dragon profile comes from: the primary profile or an author property.
 */
namespace ValdeZa.SpeechExec.Common.Enums
{
    public enum DragonProfileSelectionMode
    {
        UsePrimaryProfile,
        UseAuthorProperty
    }
}
