// Stand-in for the game's TaleWorlds.MountAndBlade assembly: only what this module uses.
using TaleWorlds.Core;

namespace TaleWorlds.MountAndBlade
{
    public abstract class MBSubModuleBase
    {
        protected virtual void OnSubModuleLoad()
        {
        }

        public virtual void OnGameInitializationFinished(Game game)
        {
        }
    }
}
