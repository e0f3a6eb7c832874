/*
 * Registers the mod's Harmony patches when the module loads. Once a game has finished
 * initializing, it sets each town, castle and village to its owner's kingdom culture, or to the
 * owning clan's culture when the clan has no kingdom.
 */
using HarmonyLib;
using System.Linq;
using TaleWorlds.CampaignSystem;
using TaleWorlds.Core;
using TaleWorlds.MountAndBlade;

namespace SettlementCultureChanger
{
    public class SubModule : MBSubModuleBase
    {
        protected override void OnSubModuleLoad()
        {
            new Harmony("com.melmevik.settlementculture.changer").PatchAll(System.Reflection.Assembly.GetExecutingAssembly());
        }

        public override void OnGameInitializationFinished(Game game)
        {
            // Unlike ChangeCulture, this pass leaves the notables' volunteers untouched.
            foreach (Settlement s in Campaign.Current.Settlements.Where(s => s.IsTown || s.IsCastle || s.IsVillage))
            {
                if (s.OwnerClan.Kingdom != null)
                {
                    if (s.Culture != s.OwnerClan.Kingdom.Culture)
                        s.Culture = s.OwnerClan.Kingdom.Culture;
                }
                else
                {
                    if (s.Culture != s.OwnerClan.Culture)
                        s.Culture = s.OwnerClan.Culture;
                }
            }
        }
    }
}
