/*
 * Regeneration commands per engine maker, numbered from 1, so the default value 0 names no member.
 */
namespace FenleBex.Core.MiniVDA
{
   public enum BiDirectionalCommand
    {
        RegenVolvo = 1,
        RegenDetroit = 2,
        RegenInternational = 3,
        RegenCummins = 4,
        RegenIsuzu = 5,
        RegenPaccar = 6,
        RegenFordPowerstroke = 7
    }
}
