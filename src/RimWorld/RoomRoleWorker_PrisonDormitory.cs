/*
 * Scores a room for the PrisonDormitory role. Every humanlike bed must be a single-slot prisoner
 * bed, and there must be two or three of them.
 */
using Verse;

namespace RimWorld
{
// ReSharper disable once InconsistentNaming
	public class RoomRoleWorker_PrisonDormitory : RoomRoleWorker
	{
		public override float GetScore(Room room)
		{
			var numMedicalBeds = 0;
			var numNonMedicalBeds = 0;
			var containedAndAdjacentThings = room.ContainedAndAdjacentThings;
			for (var i = 0; i < containedAndAdjacentThings.Count; i++) {
				if (containedAndAdjacentThings[i] is not Building_Bed building_Bed || !building_Bed.def.building.bed_humanlike) continue;
				if (!building_Bed.ForPrisoners)
				{
					return 0.0f;
				}
				if (building_Bed.SleepingSlotsCount > 1) {
					return 0.0f;
				}
				if (building_Bed.Medical) {
					numMedicalBeds++;
				} else {
					numNonMedicalBeds++;
				}
			}

			var numBeds = numNonMedicalBeds + numMedicalBeds;
			if (numBeds <= 1 || numBeds > 3) {
				return 0.0f;
			}

			// Medical beds weigh about half as much, so one plain and one medical bed give 150501.
			return (numNonMedicalBeds * 100500f) + (numMedicalBeds * 50001f);
		}
	}
}
