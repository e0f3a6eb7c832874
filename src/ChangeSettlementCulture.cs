/*
 * Keeps a settlement's culture in line with its owner: the owning clan's kingdom culture when the
 * clan belongs to a kingdom, otherwise the clan's own culture. Two Harmony postfixes trigger this,
 * one after a settlement changes owner and one after a clan changes kingdom, and both lead into
 * the ChangeCulture overloads. Each rewrite also reaches the settlement's bound villages and
 * clears the volunteer troop slots of notables in towns and villages.
 */
using HarmonyLib;
using System.Linq;
using TaleWorlds.CampaignSystem;
using TaleWorlds.CampaignSystem.Actions;

namespace SettlementCultureChanger
{
    public class ChangeSettlementCulture
    {
        [HarmonyPatch(typeof(ChangeOwnerOfSettlementAction), "ApplyInternal")]
        public class ChangeOwnerOfSettlementActionApplyInternalPatch
        {
            /// <summary>
            /// Runs after the original ApplyInternal, and Harmony fills these parameters by
            /// matching the original method's parameter names, so the names must stay as written.
            /// The culture is rewritten only when it differs from the target, so a town that
            /// already has the kingdom's culture keeps its notables' volunteers.
            /// </summary>
            static void Postfix(Settlement settlement, Hero newOwner, ChangeOwnerOfSettlementAction.ChangeOwnerOfSettlementDetail detail)
            {
                if (newOwner.Clan.Kingdom != null)
                {
                    if (settlement.Culture != newOwner.Clan.Kingdom.Culture)
                    {
                        ChangeCulture(settlement, newOwner);
                    }
                }
                else
                {
                    if (settlement.Culture != newOwner.Clan.Culture)
                    {
                        ChangeCulture(settlement, newOwner);
                    }
                }
            }
        }

        [HarmonyPatch(typeof(ChangeKingdomAction), "ApplyInternal")]
        public class ChangeCultureOnKingdomChange
        {
            /// <summary>
            /// Receives only the clan whose kingdom changed, and every settlement that clan owns is
            /// then rechecked.
            /// </summary>
            static void Postfix(Clan clan)
            {
                ChangeCulture(clan);
            }
        }

        /// <summary>
        /// The target culture comes from the newOwner argument rather than from
        /// settlement.OwnerClan, so the result does not depend on whether the owner field has been
        /// updated yet.
        /// </summary>
        public static void ChangeCulture(Settlement settlement, Hero newOwner)
        {
            if (newOwner.Clan.Kingdom != null)
            {
                settlement.Culture = newOwner.Clan.Kingdom.Culture;
                deleteNotableTroops(settlement);
                foreach (Village v in settlement.BoundVillages)
                {
                    v.Settlement.Culture = newOwner.Clan.Kingdom.Culture;
                    deleteNotableTroops(v.Settlement);
                }
            } 
            else
            {
                settlement.Culture = newOwner.Clan.Culture;
                deleteNotableTroops(settlement);
                foreach (Village v in settlement.BoundVillages)
                {
                    v.Settlement.Culture = newOwner.Clan.Culture;
                    deleteNotableTroops(v.Settlement);
                }
            }
        }

        public static void ChangeCulture(Settlement settlement)
        {
            if (settlement.OwnerClan.Kingdom != null)
            {
                settlement.Culture = settlement.OwnerClan.Kingdom.Culture;
                deleteNotableTroops(settlement);
                foreach (Village v in settlement.BoundVillages)
                {
                    v.Settlement.Culture = settlement.OwnerClan.Kingdom.Culture;
                    deleteNotableTroops(v.Settlement);
                }
            }
            else
            {
                settlement.Culture = settlement.OwnerClan.Culture;
                deleteNotableTroops(settlement);
                foreach (Village v in settlement.BoundVillages)
                {
                    v.Settlement.Culture = settlement.OwnerClan.Culture;
                    deleteNotableTroops(v.Settlement);
                }
            }
        }

        public static void ChangeCulture(Clan clan)
        {
            // Only settlements whose OwnerClan is this clan are selected, so s.OwnerClan and clan
            // are the same object in the checks below.
            foreach (Settlement s in Campaign.Current.Settlements.Where(s => s.OwnerClan == clan))
            {
                if (s.OwnerClan.Kingdom != null)
                {
                    if (s.Culture != clan.Kingdom.Culture)
                        ChangeCulture(s);
                }
                else
                {
                    if (s.Culture != clan.Culture)
                        ChangeCulture(s);
                }
            }
        }

        public static void deleteNotableTroops(Settlement settlement)
        {
            // Castles are skipped here, so their notables keep their volunteers even though the
            // castle's culture still changes.
            if (settlement.IsTown || settlement.IsVillage) 
            {
                foreach (Hero hero in settlement.Notables)
                {
                    if (hero.CanHaveRecruits)
                    {
                        // Clears indices 0 to 5 of VolunteerTypes for each notable that can have
                        // recruits.
                        for (int i = 0; i < 6; i++)
                        {
                            hero.VolunteerTypes[i] = null;
                        }
                    }
                }
            }
        }

    }
}
