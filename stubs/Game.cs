// Stands in for the game: the types the mod calls, and its start.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using RimWorld;
using Verse;

namespace Verse
{
	public class StaticConstructorOnStartup : Attribute { }
	public class Def { public string defName; }
	/// <summary>
	/// A missing name throws here, unlike RimWorld, which logs an error and returns null.
	/// </summary>
	public static class DefDatabase<T> where T : Def { public static List<T> AllDefs = new(); public static T GetNamed(string defName) => AllDefs.First(d => d.defName == defName); }
	public class RoomRoleDef : Def { public RoomRoleWorker worker; }
	public abstract class RoomRoleWorker { public abstract float GetScore(Room room); }
	public class RoomStatDef { public int GetScoreStageIndex(float score) => Math.Min(9, Math.Max(0, (int)(score / 20))); }
	public class BuildingProperties { public bool bed_humanlike; }
	public class ThingDef { public BuildingProperties building; }
	public class Thing { public Room room; public Room GetRoom() => room; }
	public class Room
	{
		public List<Thing> ContainedAndAdjacentThings = new();
		public float impressiveness;
		public float GetStat(RoomStatDef stat) => impressiveness;
		public RoomRoleDef Role => DefDatabase<RoomRoleDef>.AllDefs.OrderBy(d => -d.worker.GetScore(this)).FirstOrDefault(d => d.worker.GetScore(this) > 0);
	}
	public class Pawn : Thing
	{
		public bool IsPrisoner;
		public Building_Bed bed;
		public PawnNeeds needs = new();
		public PawnOwnership ownership = new();
		public PawnStory story = new();
		public Building_Bed CurrentBed() => bed;
	}
	static class Start
	{
		static void Main(string[] args)
		{
			var mod = System.Reflection.Assembly.LoadFrom("Assemblies/DormitoriesNotBarracks.dll");
			foreach (var type in mod.GetTypes().Where(t => t.IsDefined(typeof(StaticConstructorOnStartup), false)))
				RuntimeHelpers.RunClassConstructor(type.TypeHandle);
			var defs = XElement.Load("Defs/Defs.xml").Elements();
			foreach (var e in defs.Where(e => e.Attribute("Abstract") == null))
			{
				var worker = e.Element("workerClass") is { } workerClass ? Activator.CreateInstance(mod.GetType(workerClass.Value)) : null;
				if (e.Name == "RoomRoleDef")
					DefDatabase<RoomRoleDef>.AllDefs.Add(new RoomRoleDef { defName = (string)e.Element("defName"), worker = (RoomRoleWorker)worker });
				else
				{
					var def = new ThoughtDef { defName = (string)e.Element("defName"), worker = worker as ThoughtWorker_RoomImpressiveness, stages = defs.First(p => (string)p.Attribute("Name") == (string)e.Attribute("ParentName")).Element("stages").Elements().Select(li => (string)li.Element("label")).ToList() };
					if (def.worker != null) def.worker.def = def;
					DefDatabase<ThoughtDef>.AllDefs.Add(def);
				}
			}
			var room = new Room { impressiveness = float.Parse(args[0]) };
			foreach (var name in args.Skip(1))
				room.ContainedAndAdjacentThings.Add(new Building_Bed { ForPrisoners = name.StartsWith("prisoner"), Medical = name.EndsWith("medical"), SleepingSlotsCount = name == "double" ? 2 : 1, room = room });
			var bed = (Building_Bed)room.ContainedAndAdjacentThings.FirstOrDefault();
			var pawn = new Pawn { room = room, bed = bed, IsPrisoner = bed?.ForPrisoners == true, ownership = { OwnedBed = bed } };
			Toils_LayDown.ApplyBedThoughts(pawn);
			Toils_LayDown.ApplyBedThoughts(pawn);
			Console.WriteLine("role: " + (room.Role?.defName ?? "none"));
			foreach (var memory in pawn.needs.mood.thoughts.memories)
				Console.WriteLine("memory: " + memory.def.stages[memory.stage]);
			foreach (var def in DefDatabase<ThoughtDef>.AllDefs)
				if (def.worker?.CurrentStateInternal(pawn) is { Active: true } state)
					Console.WriteLine("thought: " + def.stages[state.StageIndex]);
		}
	}
}

namespace RimWorld
{
	public class Building_Bed : Thing { public ThingDef def = new() { building = new() { bed_humanlike = true } }; public bool ForPrisoners, Medical; public int SleepingSlotsCount; }
	public class ThoughtDef : Def { public List<string> stages; public ThoughtWorker_RoomImpressiveness worker; }
	public class Thought { public ThoughtDef def; public int stage; }
	public static class ThoughtMaker { public static Thought MakeThought(ThoughtDef def, int stage) => new() { def = def, stage = stage }; }
	public struct ThoughtState { public bool Active; public int StageIndex; public static ThoughtState Inactive; }
	public class ThoughtWorker_RoomImpressiveness
	{
		public ThoughtDef def;
		protected internal virtual ThoughtState CurrentStateInternal(Pawn p)
		{
			var stage = RoomStatDefOf.Impressiveness.GetScoreStageIndex(p.GetRoom().GetStat(RoomStatDefOf.Impressiveness));
			return def.stages[stage] != null ? new ThoughtState { Active = true, StageIndex = stage } : ThoughtState.Inactive;
		}
	}
	public static class RoomStatDefOf { public static RoomStatDef Impressiveness = new(); }
	public class TraitDef { }
	public static class TraitDefOf { public static TraitDef Ascetic = new(); }
	public class TraitSet : List<TraitDef> { public bool HasTrait(TraitDef trait) => Contains(trait); }
	public class PawnStory { public TraitSet traits = new(); }
	public class PawnOwnership { public Building_Bed OwnedBed; }
	public class PawnNeeds { public MoodNeed mood = new(); }
	public class MoodNeed { public ThoughtHandler thoughts = new(); }
	public class ThoughtHandler { public MemoryHandler memories = new(); }
	public class MemoryHandler : List<Thought>
	{
		public void RemoveMemoriesOfDef(ThoughtDef def) => RemoveAll(t => t.def == def);
		/// <summary>
		/// Always appends in this stub, unlike RimWorld, which can merge or stack memories.
		/// </summary>
		public void TryGainMemory(Thought thought) => Add(thought);
	}
	/// <summary>
	/// Empty in this stub, unlike RimWorld, where it applies the bed-related thoughts.
	/// </summary>
	public static class Toils_LayDown { [MethodImpl(MethodImplOptions.NoInlining)] public static void ApplyBedThoughts(Pawn actor) { } }
}
