// A small campaign set as Campaign.Current: a clan in a realm owns a castle, one with no realm a
// town; each has a bound village, all start in a culture no owner has, with six recruits each.
using System.Linq;
using TaleWorlds.CampaignSystem;

public class World
{
    private static readonly CultureObject Old = new CultureObject { Name = "old" };
    public readonly Kingdom North = new Kingdom { Culture = new CultureObject { Name = "northern" } };
    public readonly Kingdom South = new Kingdom { Culture = new CultureObject { Name = "southern" } };
    public readonly Clan Lords = new Clan { Name = "Lords", Culture = new CultureObject { Name = "highland" } };
    public readonly Clan Free = new Clan { Name = "Free", Culture = new CultureObject { Name = "desert" } };
    public readonly Settlement Town, Castle;

    public World()
    {
        Lords.Kingdom = North;
        Campaign.Current = new Campaign();
        Town = Add(new Settlement { Name = "Town", IsTown = true, OwnerClan = Free });
        Add(new Settlement { Name = "Town village" }, Town);
        Castle = Add(new Settlement { Name = "Castle", IsCastle = true, OwnerClan = Lords });
        Add(new Settlement { Name = "Castle village" }, Castle);
    }

    public static int Recruits(Settlement settlement) =>
        settlement.Notables.Sum(hero => hero.VolunteerTypes.Count(troop => troop != null));

    private static Settlement Add(Settlement settlement, Settlement bound = null)
    {
        if (bound != null)
            new Village(settlement, bound);
        settlement.Culture = Old;
        var notable = new Hero();
        for (int i = 0; i < 6; i++)
            notable.VolunteerTypes[i] = new CharacterObject();
        settlement.Notables.Add(notable);
        Campaign.Current.Settlements.Add(settlement);
        return settlement;
    }
}
