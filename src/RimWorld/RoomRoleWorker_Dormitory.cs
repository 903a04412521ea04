/*
 * Scores a room for the Dormitory role from its humanlike beds. Any prisoner bed, or any bed with
 * more than one sleeping slot, disqualifies the room, and only two or three such beds score.
 */
using Verse;

namespace RimWorld
{
	public class RoomRoleWorker_Dormitory : RoomRoleWorker
	{
		public override float GetScore(Room room)
		{
			var humanlikeBeds = 0;
			var numNonMedicalBeds = 0;
			var containedAndAdjacentThings = room.ContainedAndAdjacentThings;
			for (var i = 0; i < containedAndAdjacentThings.Count; i++) {
				if (containedAndAdjacentThings[i] is not Building_Bed building_Bed || !building_Bed.def.building.bed_humanlike) continue;
				if (building_Bed.ForPrisoners)
				{
					return 0.0f;
				}
				if (building_Bed.SleepingSlotsCount > 1) {
					return 0.0f;
				}
				humanlikeBeds++;
				if (!building_Bed.Medical) {
					numNonMedicalBeds++;
				}
			}
			if (humanlikeBeds <= 1 || humanlikeBeds > 3) {
				return 0.0f;
			}
			// Medical beds count toward the bed limit but add nothing, so two plain beds give
			// 201000.
			return (numNonMedicalBeds * 100500f);
				
		}

	}
}
