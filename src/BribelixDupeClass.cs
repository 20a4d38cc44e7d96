/*
 * A BepInEx plugin whose Harmony patches let the hero-select screen take the same class more than
 * once. A postfix on the roster lookup swaps each found entry for a newly created actor of the
 * same class and adds it to the roster. A prefix takes the place of the private selection routine
 * and writes the chosen guid into a slot. A third prefix blocks the original roster-added
 * behaviour, so hero cards keep their colour.
 */
using Assets.Code.Actor;
using Assets.Code.Actor.LibraryActors;
using Assets.Code.Campaign;
using Assets.Code.UI.HeroSelect;
using BepInEx;
using HarmonyLib;
using System.Collections.Generic;
using UnityEngine;
using Assets.Code.UI.Dragging;

namespace DuplicateClasses
{
    [BepInPlugin(ID, NAME, VERSION)]
    public class BribelixDupeClass : BaseUnityPlugin
    {
        private const string ID = "com.bribelix.dupeclasses";
        private const string NAME = "Duplicate Classes";
        private const string VERSION = "1.0";

        internal void Awake()
        {
            // PatchAll scans this assembly for the nested [HarmonyPatch] classes, so all three
            // patches take effect once Awake has run.
            var harmony = new Harmony(ID);
            harmony.PatchAll();
        }

        // Duplicate class actor instead.
        [HarmonyPatch(typeof(Roster), nameof(Roster.GetRosterEntryByActorGuid))]
        public class Roster_GetRosterEntryByActorGuid
        {
            [HarmonyPostfix]
            public static void Postfix(Roster __instance, ref RosterEntry __result)
            {
                // Every lookup by guid, from any caller, yields a brand-new actor of the found
                // entry's class. The entry that was looked up stays in the roster unchanged.
                var classId = __result.m_ActorClassId;
                var actorGuid = LibraryActorsInstance.CreateActor(classId);
                RosterEntry newEntry = new RosterEntry(classId, actorGuid);
                __result = newEntry;

                // The new entry is appended to the private m_Entries list, so the roster now holds
                // both the old entry and the new one.
                var field = AccessTools.Field(typeof(Roster), "m_Entries");
                var roster = (List<RosterEntry>)field.GetValue(__instance);
                roster.Add(newEntry);
                field.SetValue(__instance, roster);
            }
        }

        // SetHeroSelection is a private function, and the function name is hard to convert to string.
        [HarmonyPatch(typeof(HeroSelectBhv), "SetHeroSelection")]
        public class HeroSelectBhv_SetHeroSelection
        {
            [HarmonyPrefix]
            public static bool Prefix(HeroSelectBhv __instance, ref uint replaceActorGuid, ref int index)
            {
                // The original method body never runs, so this prefix reads the three private
                // collections it needs through reflection.
                var field = AccessTools.Field(typeof(HeroSelectBhv), "m_SelectedActorGuids");
                var m_SelectedActorGuids = (List<uint>)field.GetValue(__instance);
                var field2 = AccessTools.Field(typeof(HeroSelectBhv), "m_heroSelectActorBhvs");
                var m_heroSelectActorBhvs = (Dictionary<uint, HeroSelectActorUIBhv>)field2.GetValue(__instance);
                var field3 = AccessTools.Field(typeof(HeroSelectBhv), "m_HeroSelectRosterObjects");
                var m_HeroSelectRosterObjects = (List<HeroSelectActorUIBhv>)field3.GetValue(__instance);

                HeroSelectActorUIBhv heroSelectObject = __instance.GetHeroSelectObject(replaceActorGuid);
                ActorInstance actorInstance = heroSelectObject.ActorInstance;
                // This call reaches OnRosterAdded, which the prefix below skips, so it has no
                // effect here.
                m_heroSelectActorBhvs[replaceActorGuid].OnRosterAdded();

                // The index must be in range for both lists, or this throws
                // ArgumentOutOfRangeException.
                m_SelectedActorGuids[index] = replaceActorGuid;
                m_HeroSelectRosterObjects[index].Populate(heroSelectObject.ActorGuid, actorInstance, heroSelectObject.DragSprite);
                
                // The private confirm-button check is called with no arguments, so the button
                // reflects the updated selection.
                var method = AccessTools.Method(typeof(HeroSelectBhv), "CheckToSetConfirmButtonActive");
                method.Invoke(__instance, new object[]{});

                // Returning false skips the original SetHeroSelection entirely.
                return false;
            }
        }

        // Default behavior: Fade to gray.
        // We want to keep it color since it's a duplicate.
        // And prevent different fade color.
        [HarmonyPatch(typeof(HeroSelectActorUIBhv), nameof(HeroSelectActorUIBhv.OnRosterAdded))]
        public class HeroSelectActorUIBhv_OnRosterAdded
        {
            [HarmonyPrefix]
            public static bool Prefix()
            {
                // Returning false skips OnRosterAdded for every card, not only for duplicates.
                return false;
            }
        }
    }
}
