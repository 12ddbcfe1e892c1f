// Stand-in for the Spine runtime (Spine, Spine.Unity). The skeleton art is missing, so every
// animation is a placeholder that lasts 1 s; one whose name starts with "attack" or "skill" raises
// an event named "attack" at 0.5 s. A looping animation completes at each loop, a one-shot once.
using UnityEngine;

namespace Spine
{
	public delegate void StartEndDelegate(AnimationState state, int trackIndex);
	public delegate void EventDelegate(AnimationState state, int trackIndex, Event e);
	public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);

	public class Event
	{
		readonly string name;
		public Event(string name) { this.name = name; }
		public override string ToString() { return name; }
	}

	public class AnimationState
	{
		const float Length = 1, EventTime = 0.5f;
		string current;
		bool loop;
		float time;
		int loops, generation;

		public event StartEndDelegate Start;
		public event EventDelegate Event;
		public event CompleteDelegate Complete;

		public void SetAnimation(int trackIndex, string animationName, bool loop)
		{
			current = animationName;
			this.loop = loop;
			time = 0;
			loops = 0;
			generation++;
			if (Start != null) Start(this, trackIndex);
		}

		public override string ToString() { return current; }

		internal void Update(float delta)
		{
			if (current == null || (!loop && time >= Length)) return;
			int gen = generation;
			float before = time;
			time += delta;
			bool hasEvent = current.StartsWith("attack") || current.StartsWith("skill");
			for (int cycle = (int)(before / Length); cycle * Length <= time && gen == generation; cycle++)
			{
				float at = cycle * Length + EventTime;
				if (hasEvent && before < at && at <= time && Event != null) Event(this, 0, new Event("attack"));
				float end = (cycle + 1) * Length;
				if (gen != generation || !(before < end && end <= time)) continue;
				if (Complete != null) Complete(this, 0, ++loops);
				if (!loop) return;
			}
		}
	}
}

namespace Spine.Unity
{
	public class SkeletonAnimation : MonoBehaviour
	{
		public AnimationState state = new AnimationState();
		public float timeScale = 1;

		void Update() { state.Update(Time.deltaTime * timeScale); }
	}
}
