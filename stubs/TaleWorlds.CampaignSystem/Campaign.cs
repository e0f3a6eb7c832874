// Stand-in for the game's TaleWorlds.CampaignSystem assembly: only what this module uses.
using System.Collections.Generic;

namespace TaleWorlds.CampaignSystem
{
    public class Campaign
    {
        public static Campaign Current { get; set; }
        public List<Settlement> Settlements { get; } = new List<Settlement>();
    }

    public class CultureObject
    {
        public string Name;
    }

    public class CharacterObject
    {
    }

    public class Kingdom
    {
        public CultureObject Culture;
    }

    public class Clan
    {
        public string Name;
        public Kingdom Kingdom;
        public CultureObject Culture;
    }

    public class Hero
    {
        public Clan Clan;
        public bool CanHaveRecruits = true;
        public CharacterObject[] VolunteerTypes = new CharacterObject[6];
    }

    public class Settlement
    {
        private Clan _ownerClan;
        /// <summary>
        /// In this stub, names are plain strings and IsTown and IsCastle are settable fields, while
        /// the game uses TextObject names and derives both flags from the Town component.
        /// </summary>
        public string Name;
        public bool IsTown;
        public bool IsCastle;
        public Village Village;
        public CultureObject Culture { get; set; }
        public List<Village> BoundVillages { get; } = new List<Village>();
        public List<Hero> Notables { get; } = new List<Hero>();
        public bool IsVillage => Village != null;

        // A village is owned by whoever owns the town or castle it is bound to.
        public Clan OwnerClan
        {
            get => IsVillage ? Village.Bound.OwnerClan : _ownerClan;
            set => _ownerClan = value;
        }
    }

    public class Village
    {
        public Village(Settlement settlement, Settlement bound)
        {
            Settlement = settlement;
            Bound = bound;
            settlement.Village = this;
            bound.BoundVillages.Add(this);
        }

        public Settlement Settlement { get; }
        public Settlement Bound { get; }
    }
}
