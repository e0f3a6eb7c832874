/*
 * Checks the module's Harmony postfixes on both actions' ApplyInternal against a World whose
 * settlements come out in the order town, town village, castle, castle village. The static
 * constructor loads the module only once, so the patches go in once. xUnit builds a new instance
 * for each test, so each test also gets a fresh World and Campaign.Current. Each test asserts
 * culture names and recruit counts after calling the init hook or an action.
 */
using System.Linq;
using HarmonyLib;
using SettlementCultureChanger;
using TaleWorlds.CampaignSystem;
using TaleWorlds.CampaignSystem.Actions;
using TaleWorlds.Core;
using TaleWorlds.MountAndBlade;
using Xunit;

// Campaign.Current and the patches are shared, so the tests stay in one class.
public class SettlementCultureTests
{
    private static readonly MBSubModuleBase subModule;
    private readonly World world = new World();

    static SettlementCultureTests()
    {
        subModule = ModuleLoader.Load();
    }

    [Fact]
    public void LoadingTheModuleAppliesEachPatchOnce()
    {
        Assert.IsType<SubModule>(subModule);
        foreach (var action in new[] { typeof(ChangeOwnerOfSettlementAction), typeof(ChangeKingdomAction) })
            Assert.Single(Harmony.GetPatchInfo(AccessTools.Method(action, "ApplyInternal")).Postfixes);
    }

    [Fact]
    public void GameInitializationGivesRealmOrClanCultureAndKeepsRecruits()
    {
        subModule.OnGameInitializationFinished(new Game());
        // The town and its village take the culture of the realmless Free clan, and the castle and
        // its village take the culture of the Lords' realm.
        Assert.Equal(new[] { "desert", "desert", "northern", "northern" }, Cultures());
        Assert.Equal(new[] { 6, 6, 6, 6 }, Recruits());
    }

    [Fact]
    public void OwnerChangeGivesNewCultureAndClearsTownAndVillageRecruitsOnly()
    {
        ChangeOwnerOfSettlementAction.ApplyByDefault(new Hero { Clan = world.Lords }, world.Town);
        Assert.Equal(new[] { "northern", "northern", "old", "old" }, Cultures());
        Assert.Equal(new[] { 0, 0, 6, 6 }, Recruits());

        ChangeOwnerOfSettlementAction.ApplyByDefault(new Hero { Clan = world.Free }, world.Castle);
        Assert.Equal(new[] { "northern", "northern", "desert", "desert" }, Cultures());
        // The castle keeps its six recruits while its village drops to zero, which is what the
        // test name means by town and village only.
        Assert.Equal(new[] { 0, 0, 6, 0 }, Recruits());
    }

    [Fact]
    public void RealmChangeGivesClanThenRealmCultureToThatClanAlone()
    {
        ChangeKingdomAction.ApplyByLeaveKingdom(world.Lords);
        Assert.Equal(new[] { "old", "old", "highland", "highland" }, Cultures());
        // Only the castle village loses recruits, because the Free town is untouched and the
        // castle keeps its own.
        Assert.Equal(new[] { 6, 6, 6, 0 }, Recruits());

        ChangeKingdomAction.ApplyByJoinToKingdom(world.Lords, world.South);
        Assert.Equal(new[] { "old", "old", "southern", "southern" }, Cultures());
    }

    [Fact]
    public void NothingIsClearedWhenCultureAlreadyMatches()
    {
        // After initialization every culture already matches, and each call that follows gives
        // back the same owner or realm, including Free leaving a realm it never had.
        subModule.OnGameInitializationFinished(new Game());
        ChangeOwnerOfSettlementAction.ApplyByDefault(new Hero { Clan = world.Free }, world.Town);
        ChangeOwnerOfSettlementAction.ApplyByDefault(new Hero { Clan = world.Lords }, world.Castle);
        ChangeKingdomAction.ApplyByLeaveKingdom(world.Free);
        ChangeKingdomAction.ApplyByJoinToKingdom(world.Lords, world.North);
        Assert.Equal(new[] { 6, 6, 6, 6 }, Recruits());
    }

    private static string[] Cultures() => Campaign.Current.Settlements.Select(s => s.Culture.Name).ToArray();

    private static int[] Recruits() => Campaign.Current.Settlements.Select(World.Recruits).ToArray();
}
