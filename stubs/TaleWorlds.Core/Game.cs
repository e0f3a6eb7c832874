// Stand-in for the game's TaleWorlds.Core assembly: only what this module uses.
namespace TaleWorlds.Core
{
    public class Game
    {
    }
}
