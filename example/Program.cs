/*
 * Puts the heroes named in args through the hero-select screen: each distinct class id gets one
 * actor, and arg i is dropped into slot i, so a repeated id fills several slots with the same
 * hero.
 */
#:project ../src/DuplicateClasses.csproj
#:property PublishAot=false
using Assets.Code.Actor.LibraryActors;
using Assets.Code.Campaign;
using Assets.Code.UI.HeroSelect;
using DuplicateClasses;
using HarmonyLib;

// No engine runs here to call Awake, so it is invoked by hand, before any hero is dropped.
AccessTools.Method(typeof(BribelixDupeClass), "Awake").Invoke(new BribelixDupeClass(), null);
var heroes = args.Distinct().ToDictionary(classId => classId, LibraryActorsInstance.CreateActor);
var roster = new Roster(heroes.Select(hero => new RosterEntry(hero.Key, hero.Value)).ToArray());
var screen = new HeroSelectBhv(heroes.Values.ToArray());
for (int i = 0; i < args.Length; i++)
{
    screen.OnHeroDropped(heroes[args[i]], i);
    Console.WriteLine($"slot {i}: {screen.GetSlot(i).ActorGuid}, gray: {screen.GetHeroSelectObject(heroes[args[i]]).IsGray}");
}
if (!screen.ConfirmButtonActive)
{
    Console.WriteLine("confirm button off: the party is not full");
    return;
}
Console.WriteLine("confirm button on: embark");
for (int i = 0; i < 4; i++)
{
    var member = roster.GetRosterEntryByActorGuid(screen.GetSlot(i).ActorGuid);
    Console.WriteLine($"{member.m_ActorClassId}: {member.m_ActorGuid}");
}
Console.WriteLine($"roster entries: {roster.Count}");
