/*
 * Checks how the plugin changes the stubbed hero-select screen and roster, using one "leper" actor
 * made once for the whole class, while each test gets a fresh screen because xUnit builds a new
 * instance per test.
 */
using Assets.Code.Actor.LibraryActors;
using Assets.Code.Campaign;
using Assets.Code.UI.HeroSelect;
using DuplicateClasses;
using HarmonyLib;
using Xunit;

public class PluginTests
{
    /// <summary>
    /// Static field initializers run before this body, so ActorGuid exists before Awake runs, and
    /// the static constructor runs Awake only once for all tests.
    /// </summary>
    static PluginTests() => AccessTools.Method(typeof(BribelixDupeClass), "Awake").Invoke(new BribelixDupeClass(), null);

    static readonly uint ActorGuid = LibraryActorsInstance.CreateActor("leper");
    readonly HeroSelectBhv screen = new(ActorGuid);

    [Fact]
    public void RosterLookUpHandsOutANewActorOfTheClass()
    {
        var roster = new Roster(new RosterEntry("leper", ActorGuid));
        var entry = roster.GetRosterEntryByActorGuid(ActorGuid);
        Assert.Equal("leper", entry.m_ActorClassId);
        Assert.NotEqual(ActorGuid, entry.m_ActorGuid);
        Assert.Equal(2, roster.Count);
    }

    [Fact]
    public void OneHeroFillsEverySlot()
    {
        for (int i = 0; i < 4; i++)
        {
            screen.OnHeroDropped(ActorGuid, i);
            Assert.Equal(ActorGuid, screen.GetSlot(i).ActorGuid);
            Assert.Equal(i == 3, screen.ConfirmButtonActive);
        }
    }

    [Fact]
    public void HeroWidgetStaysInColour()
    {
        screen.OnHeroDropped(ActorGuid, 0);
        Assert.False(screen.GetHeroSelectObject(ActorGuid).IsGray);
    }
}
