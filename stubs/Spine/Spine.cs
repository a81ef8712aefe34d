// Stand-in for the Spine runtime (spine-csharp, namespace Spine) and its Unity component
// (spine-unity, namespace Spine.Unity). Nothing is drawn: a skeleton is built from SkeletonData that
// the caller sets (skins, slots with their setup attachments, animations with their durations), and
// an unknown skin or animation raises ArgumentException as Spine does.
//
//   var data = new SkeletonData().AddSkin("red").AddSlot("hat", "hat").AddAnimation("run", 1.5f);
//   go.AddComponent<SkeletonAnimation>().Initialize(data);
using System;
using System.Collections.Generic;

namespace Spine
{
	public class ExposedList<T>
	{
		public T[] Items = new T[0];
		public int Count;

		internal void Add(T item)
		{
			if (Count == Items.Length)
			{
				Array.Resize(ref Items, Math.Max(4, Count * 2));
			}
			Items[Count++] = item;
		}
	}

	public class Animation
	{
		public string name;
		public float duration;

		internal Animation(string name, float duration)
		{
			this.name = name;
			this.duration = duration;
		}
	}

	public class SlotData
	{
		public string name;
		// The attachment the slot shows in the setup pose; null shows nothing.
		public string AttachmentName;

		internal SlotData(string name, string attachmentName)
		{
			this.name = name;
			AttachmentName = attachmentName;
		}
	}

	public class SkeletonData
	{
		internal List<string> Skins = new List<string>();
		internal List<SlotData> Slots = new List<SlotData>();
		List<Animation> animations = new List<Animation>();

		public SkeletonData AddSkin(string name)
		{
			Skins.Add(name);
			return this;
		}

		public SkeletonData AddSlot(string name, string attachmentName = null)
		{
			Slots.Add(new SlotData(name, attachmentName));
			return this;
		}

		public SkeletonData AddAnimation(string name, float duration)
		{
			animations.Add(new Animation(name, duration));
			return this;
		}

		internal Animation FindAnimation(string name)
		{
			return animations.Find(a => a.name == name);
		}
	}

	public class Slot
	{
		public SlotData data;
		// The name of the attachment shown now; null shows nothing.
		public string Attachment;

		internal Slot(SlotData data)
		{
			this.data = data;
			SetToSetupPose();
		}

		public void SetToSetupPose()
		{
			Attachment = data.AttachmentName;
		}
	}

	public class Skeleton
	{
		SkeletonData data;
		public ExposedList<Slot> Slots = new ExposedList<Slot>();
		// The current skin's name; null before SetSkin.
		public string Skin;
		public bool FlipX;
		public float R = 1, G = 1, B = 1, A = 1;

		internal Skeleton(SkeletonData data)
		{
			this.data = data;
			foreach (SlotData slotData in data.Slots)
			{
				Slots.Add(new Slot(slotData));
			}
		}

		/// <summary>
		/// The attachment of that name for the slot at slotIndex: one the slot's setup data names;
		/// null when there is none.
		/// </summary>
		public string GetAttachment(int slotIndex, string attachmentName)
		{
			return Slots.Items[slotIndex].data.AttachmentName == attachmentName ? attachmentName : null;
		}

		public void SetSkin(string skinName)
		{
			if (!data.Skins.Contains(skinName))
			{
				throw new ArgumentException("Skin not found: " + skinName, "skinName");
			}
			Skin = skinName;
		}
	}

	public class TrackEntry
	{
		public Animation Animation;
		// Seconds after the start of the previous entry at which this one starts.
		internal float Delay;
		// Seconds this entry has played.
		internal float TrackTime;
		internal TrackEntry Next;
	}

	public class AnimationState
	{
		SkeletonData data;
		Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

		internal AnimationState(SkeletonData data)
		{
			this.data = data;
		}

		TrackEntry NewEntry(string animationName, float delay)
		{
			Animation animation = data.FindAnimation(animationName);
			if (animation == null)
			{
				throw new ArgumentException("Animation not found: " + animationName, "animationName");
			}
			return new TrackEntry { Animation = animation, Delay = delay };
		}

		/// <summary>
		/// Plays the animation on the track at once, dropping what was queued there.
		/// </summary>
		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			TrackEntry entry = NewEntry(animationName, 0);
			tracks[trackIndex] = entry;
			return entry;
		}

		/// <summary>
		/// Queues the animation after the last entry of the track, starting delay seconds after that
		/// entry starts (a delay of 0 or less counts from its end); on an empty track it plays at once.
		/// </summary>
		public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
		{
			TrackEntry entry = NewEntry(animationName, delay);
			TrackEntry last = GetCurrent(trackIndex);
			if (last == null)
			{
				tracks[trackIndex] = entry;
				return entry;
			}
			while (last.Next != null)
			{
				last = last.Next;
			}
			if (delay <= 0)
			{
				entry.Delay = last.Animation.duration + delay;
			}
			last.Next = entry;
			return entry;
		}

		public TrackEntry GetCurrent(int trackIndex)
		{
			TrackEntry entry;
			tracks.TryGetValue(trackIndex, out entry);
			return entry;
		}

		/// <summary>
		/// Advances every track; a queued entry becomes current once its delay has passed.
		/// </summary>
		internal void Update(float delta)
		{
			foreach (int trackIndex in new List<int>(tracks.Keys))
			{
				TrackEntry entry = tracks[trackIndex];
				entry.TrackTime += delta;
				while (entry.Next != null && entry.TrackTime >= entry.Next.Delay)
				{
					entry.Next.TrackTime = entry.TrackTime - entry.Next.Delay;
					entry = entry.Next;
				}
				tracks[trackIndex] = entry;
			}
		}
	}
}

namespace Spine.Unity
{
	public class SkeletonAnimation : UnityEngine.MonoBehaviour
	{
		public Skeleton skeleton;
		public float timeScale = 1;
		AnimationState state;

		public Skeleton Skeleton
		{
			get { return skeleton; }
		}

		public AnimationState AnimationState
		{
			get { return state; }
		}

		/// <summary>
		/// Builds the skeleton and its animation state from the data (the editor's SkeletonDataAsset).
		/// </summary>
		public void Initialize(SkeletonData data)
		{
			skeleton = new Skeleton(data);
			state = new AnimationState(data);
		}

		void Update()
		{
			if (state != null)
			{
				state.Update(UnityEngine.Time.deltaTime * timeScale);
			}
		}
	}
}
