// The start: does the game's part and prints every settlement after each step.
using System;
using TaleWorlds.CampaignSystem;
using TaleWorlds.CampaignSystem.Actions;
using TaleWorlds.Core;

var subModule = ModuleLoader.Load();
var world = new World();
Print("Campaign set up");
subModule.OnGameInitializationFinished(new Game());
Print("Game initialization finished");
// The Hero only carries the clan, since ApplyByDefault takes the new owner from its Clan.
ChangeOwnerOfSettlementAction.ApplyByDefault(new Hero { Clan = world.Lords }, world.Town);
Print("Town passes to the Lords clan");
ChangeKingdomAction.ApplyByLeaveKingdom(world.Lords);
Print("Lords clan leaves its realm");

void Print(string step)
{
    Console.WriteLine(step + ":");
    // Villages print the owner of the town or castle they are bound to.
    foreach (Settlement s in Campaign.Current.Settlements)
        Console.WriteLine($"  {s.Name}: owner {s.OwnerClan.Name}, culture {s.Culture.Name}, recruits {World.Recruits(s)}");
}
