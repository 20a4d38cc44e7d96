// Stand-in for BepInEx, UnityEngine and Darkest Dungeon II, which can't be had here.
using System.Collections.Generic;
using Assets.Code.Actor;
using Assets.Code.UI.Dragging;
using UnityEngine;

namespace BepInEx
{
    /// <summary>
    /// This stub ignores its guid, name and version, unlike BepInEx, whose attribute keeps them as
    /// GUID, Name and Version.
    /// </summary>
    public class BepInPlugin : System.Attribute { public BepInPlugin(string guid, string name, string version) { } }
    public class BaseUnityPlugin : MonoBehaviour { }
}

namespace UnityEngine
{
    /// <summary>
    /// Here a plain class that is built with new and gets no lifecycle calls, whereas Unity warns
    /// when a MonoBehaviour is created with new, and its engine calls Awake itself.
    /// </summary>
    public class MonoBehaviour { }
    public class Sprite { }
}

namespace Assets.Code.Actor
{
    public class ActorInstance { }
}

namespace Assets.Code.Actor.LibraryActors
{
    public static class LibraryActorsInstance
    {
        static uint s_LastActorGuid;
        public static uint CreateActor(string classId) => ++s_LastActorGuid;
    }
}

namespace Assets.Code.Campaign
{
    public class RosterEntry
    {
        public string m_ActorClassId;
        public uint m_ActorGuid;
        public RosterEntry(string classId, uint actorGuid) => (m_ActorClassId, m_ActorGuid) = (classId, actorGuid);
    }

    public class Roster
    {
        List<RosterEntry> m_Entries;
        public Roster(params RosterEntry[] entries) => m_Entries = new(entries);
        public int Count => m_Entries.Count;
        public RosterEntry GetRosterEntryByActorGuid(uint actorGuid) => m_Entries.Find(e => e.m_ActorGuid == actorGuid);
    }
}

namespace Assets.Code.UI.HeroSelect
{
    public class HeroSelectBhv : MonoBehaviour
    {
        List<uint> m_SelectedActorGuids = new() { 0, 0, 0, 0 };
        Dictionary<uint, HeroSelectActorUIBhv> m_heroSelectActorBhvs = new();
        List<HeroSelectActorUIBhv> m_HeroSelectRosterObjects = new();
        public bool ConfirmButtonActive;

        public HeroSelectBhv(params uint[] actorGuids)
        {
            foreach (var actorGuid in actorGuids)
                m_heroSelectActorBhvs[actorGuid] = new() { ActorGuid = actorGuid, ActorInstance = new() };
            for (int i = 0; i < 4; i++) m_HeroSelectRosterObjects.Add(new());
        }

        public HeroSelectActorUIBhv GetSlot(int index) => m_HeroSelectRosterObjects[index];
        public HeroSelectActorUIBhv GetHeroSelectObject(uint actorGuid) => m_heroSelectActorBhvs[actorGuid];
        public void OnHeroDropped(uint actorGuid, int index) => SetHeroSelection(actorGuid, index);
        // The plugin gives its body.
        void SetHeroSelection(uint replaceActorGuid, int index) { }
        void CheckToSetConfirmButtonActive() => ConfirmButtonActive = !m_SelectedActorGuids.Contains(0);
    }

    public class HeroSelectActorUIBhv : DraggableBhv
    {
        public uint ActorGuid;
        public ActorInstance ActorInstance;
        public bool IsGray;

        public void Populate(uint actorGuid, ActorInstance actorInstance, Sprite dragSprite)
            => (ActorGuid, ActorInstance, DragSprite) = (actorGuid, actorInstance, dragSprite);
        public void OnRosterAdded() => IsGray = true;
    }
}

namespace Assets.Code.UI.Dragging
{
    public class DraggableBhv : MonoBehaviour { public Sprite DragSprite; }
}
