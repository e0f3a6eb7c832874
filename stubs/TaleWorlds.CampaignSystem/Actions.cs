// Stand-in for the game's campaign actions; NoInlining keeps the patched ApplyInternal called.
using System.Runtime.CompilerServices;

namespace TaleWorlds.CampaignSystem.Actions
{
    public static class ChangeOwnerOfSettlementAction
    {
        public enum ChangeOwnerOfSettlementDetail
        {
            Default
        }

        public static void ApplyByDefault(Hero hero, Settlement settlement)
        {
            ApplyInternal(settlement, hero, ChangeOwnerOfSettlementDetail.Default);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ApplyInternal(Settlement settlement, Hero newOwner, ChangeOwnerOfSettlementDetail detail)
        {
            // This stub only sets the owner clan, while the game's ApplyInternal also raises the
            // settlement-owner-changed campaign event.
            settlement.OwnerClan = newOwner.Clan;
        }
    }

    public static class ChangeKingdomAction
    {
        public static void ApplyByJoinToKingdom(Clan clan, Kingdom newKingdom)
        {
            ApplyInternal(clan, newKingdom);
        }

        public static void ApplyByLeaveKingdom(Clan clan)
        {
            ApplyInternal(clan, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ApplyInternal(Clan clan, Kingdom newKingdom)
        {
            clan.Kingdom = newKingdom;
        }
    }
}
