// Stand-in for the Spine runtime's animation state (Spine is not available here): tracks play named
// animations on the clock they are given and raise Complete at the end of each pass. No skeleton
// data ships, so an animation is known by its name once played and lasts Animation.DefaultDuration.
using System;
using System.Collections.Generic;

namespace Spine
{
    public class ExposedList<T>
    {
        public T[] Items = new T[4];
        public int Count;

        internal void Add(T item)
        {
            if (Count == Items.Length)
            {
                Array.Resize(ref Items, Count * 2);
            }
            Items[Count++] = item;
        }
    }

    public class Animation
    {
        /// <summary>
        /// Every animation lasts one second in this stub, so Complete timing differs from Spine,
        /// which takes each animation's length from the skeleton data.
        /// </summary>
        internal const float DefaultDuration = 1f;

        internal Animation(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class SkeletonData
    {
        public ExposedList<Animation> Animations { get; } = new ExposedList<Animation>();

        internal Animation FindAnimation(string name)
        {
            for (int i = 0; i < Animations.Count; i++)
            {
                if (Animations.Items[i].Name == name)
                {
                    return Animations.Items[i];
                }
            }
            // An unknown name is added here instead of giving null, so SetAnimation never fails in
            // this stub. Spine's FindAnimation returns null, and its SetAnimation throws for a
            // name the skeleton lacks.
            Animation animation = new Animation(name);
            Animations.Add(animation);
            return animation;
        }
    }

    public class TrackEntry
    {
        internal TrackEntry(int trackIndex, Animation animation, bool loop)
        {
            TrackIndex = trackIndex;
            Animation = animation;
            Loop = loop;
        }

        public int TrackIndex { get; }
        public Animation Animation { get; }
        public bool Loop { get; }
        public float TrackTime { get; internal set; }
    }

    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);

        private readonly SkeletonData m_Data;
        private readonly List<TrackEntry> m_Tracks = new List<TrackEntry>();

        public event TrackEntryDelegate Complete;

        public AnimationState(SkeletonData data)
        {
            m_Data = data;
        }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            while (m_Tracks.Count <= trackIndex)
            {
                m_Tracks.Add(null);
            }
            TrackEntry entry = new TrackEntry(trackIndex, m_Data.FindAnimation(animationName), loop);
            m_Tracks[trackIndex] = entry;
            return entry;
        }

        // Complete once per pass of a looping animation, once at the end of any other
        internal void Update(float delta)
        {
            foreach (TrackEntry entry in m_Tracks.ToArray())
            {
                if (null == entry)
                {
                    continue;
                }
                const float duration = Animation.DefaultDuration;
                int before = (int)(entry.TrackTime / duration);
                entry.TrackTime += delta;
                int passes = (int)(entry.TrackTime / duration) - before;
                if (!entry.Loop)
                {
                    passes = before == 0 && passes > 0 ? 1 : 0;
                }
                for (int i = 0; i < passes && m_Tracks[entry.TrackIndex] == entry; i++)
                {
                    Complete?.Invoke(entry);
                }
            }
        }
    }
}
