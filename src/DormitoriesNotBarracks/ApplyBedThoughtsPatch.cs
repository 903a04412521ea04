/*
 * Registers every Harmony patch in the assembly at startup and wraps the game's bed-thought step.
 * The prefix clears any SleptInDormitory memory. The postfix adds a new one, staged by room
 * impressiveness, when a non-ascetic pawn sleeps in its own non-prisoner bed in a Dormitory room.
 */
using HarmonyLib;
using RimWorld;
using Verse;

namespace DormitoriesNotBarracks
{

	[StaticConstructorOnStartup]
	static class MyPatcher
	{
		static MyPatcher()
		{
			var harmony = new Harmony("rimworld.8z.dormitoriesnotbarracks");
			harmony.PatchAll();
		}
	}
	
	// ReSharper disable once InconsistentNaming
	[HarmonyPatch(typeof(Toils_LayDown), "ApplyBedThoughts")]
	public static class ApplyBedThoughtsPatch
	{
		/// <summary>
		/// Clearing first means each sleep leaves only the dormitory memory the postfix grants, if
		/// any.
		/// </summary>
		static void Prefix(Pawn actor)
		{
			if (actor.needs.mood != null) {
				actor.needs.mood.thoughts.memories.RemoveMemoriesOfDef(DefDatabase<ThoughtDef>.GetNamed("SleptInDormitory"));
			}
		}
		
		static void Postfix(Pawn actor)
		{
			var building_Bed = actor.CurrentBed();
			if (actor.needs.mood == null || building_Bed == null || building_Bed != actor.ownership.OwnedBed || building_Bed.ForPrisoners || actor.story.traits.HasTrait(TraitDefOf.Ascetic) || building_Bed.GetRoom().Role != DefDatabase<RoomRoleDef>.GetNamed("Dormitory")) {
				return;
			}
			var scoreStageIndex = RoomStatDefOf.Impressiveness.GetScoreStageIndex(building_Bed.GetRoom().GetStat(RoomStatDefOf.Impressiveness));
			var thoughtDef = DefDatabase<ThoughtDef>.GetNamed("SleptInDormitory");
			// The stage index comes straight from the impressiveness score, so a null stage grants
			// no memory.
			if (thoughtDef.stages[scoreStageIndex] != null) {
				actor.needs.mood.thoughts.memories.TryGainMemory(ThoughtMaker.MakeThought(thoughtDef, scoreStageIndex));
			}
		}
	}
}
