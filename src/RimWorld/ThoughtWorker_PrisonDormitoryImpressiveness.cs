/*
 * Limits the room-impressiveness thought to prisoners in a PrisonDormitory room, keeping the base
 * thought's active state and stage.
 */
using Verse;

namespace RimWorld
{
	public class ThoughtWorker_PrisonDormitoryImpressiveness : ThoughtWorker_RoomImpressiveness {
		protected override ThoughtState CurrentStateInternal(Pawn p)
		{
			if (!p.IsPrisoner)
			{
				return ThoughtState.Inactive;
			}

			var thoughtState = base.CurrentStateInternal(p);
			return thoughtState.Active && p.GetRoom().Role == DefDatabase<RoomRoleDef>.GetNamed("PrisonDormitory") ? thoughtState : ThoughtState.Inactive;
		}
	}
}
