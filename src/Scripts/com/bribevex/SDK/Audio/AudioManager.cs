/*
 * Plays table-defined audio through one AudioSource per AudioId, all added lazily to one
 * persistent GameObject. Each id is classed Long or Short from its audio table entry; the class
 * picks which GameRecord switch applies and which mute flag blocks it. SetMute stops current
 * sources of a class, and StopAudio by class re-reads the table for every cached id.
 */
using System.Collections.Generic;
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.SDK.Audio
{
    /// <summary>
    /// 音频管理：按audio表区分长音（背景音乐）和短音效，各用一个AudioSource播放，记录静音状态
    /// </summary>
    public class AudioManager
    {
        public enum AudioSetType
        {
            Long,
            Short,
        }

        /// <summary>
        /// Only hosts the AudioType enum that table entries use.
        /// </summary>
        public class AudioTypeSource
        {
            public enum AudioType
            {
                Long,
                Short,
            }
        }

        /// <summary>
        /// Cache of created sources; an entry whose source was destroyed is rebuilt on the next
        /// play.
        /// </summary>
        private readonly Dictionary<AudioId, AudioSource> _sources = new Dictionary<AudioId, AudioSource>();
        private readonly HashSet<AudioSetType> _muted = new HashSet<AudioSetType>();
        private GameObject _root;

        private static AudioSetType GetSetType(AudioId id)
        {
            TableTemplateAudio template = ManagerMediator.DataManager.GetTableData<TableTemplateAudio>((int)id);
            // Ids missing from the table count as Short.
            return null != template && template.AudioType == AudioTypeSource.AudioType.Long ? AudioSetType.Long : AudioSetType.Short;
        }

        /// <summary>
        /// 播放；静音的类型、关掉的音乐或音效不播放
        /// </summary>
        public void PlayAudio(AudioId id)
        {
            AudioSetType type = GetSetType(id);
            // Long follows the music switch, Short the sound effect switch.
            bool isOn = AudioSetType.Long == type ? ManagerMediator.GameRecord.System.IsMusicOn : ManagerMediator.GameRecord.System.IsSoundEffectOn;
            TableTemplateAudio template = ManagerMediator.DataManager.GetTableData<TableTemplateAudio>((int)id);
            if (_muted.Contains(type) || !isOn || null == template)
            {
                return;
            }
            AudioSource source;
            // Unity's destroyed-object check, so a source removed with its GameObject is replaced.
            if (!_sources.TryGetValue(id, out source) || !source)
            {
                if (!_root)
                {
                    _root = new GameObject("AudioManager");
                    // Kept across scene loads so cached sources stay valid.
                    Object.DontDestroyOnLoad(_root);
                }
                source = _root.AddComponent<AudioSource>();
                // The clip comes from Resources at the table path and stays null if nothing is
                // found there.
                source.clip = Resources.Load<AudioClip>(template.ResourcePath);
                source.loop = template.IsLoop;
                source.volume = template.DefaultVolume;
                _sources[id] = source;
            }
            // Calling Play on a source that is already playing restarts it.
            source.Play();
        }

        public void PauseAudio(AudioId id)
        {
            AudioSource source;
            if (_sources.TryGetValue(id, out source) && source)
            {
                source.Pause();
            }
        }

        public void StopAudio(AudioId id)
        {
            AudioSource source;
            if (_sources.TryGetValue(id, out source) && source)
            {
                source.Stop();
            }
        }

        public void StopAudio(AudioSetType type)
        {
            foreach (KeyValuePair<AudioId, AudioSource> pair in _sources)
            {
                // Destroyed sources are skipped.
                if (GetSetType(pair.Key) == type && pair.Value)
                {
                    pair.Value.Stop();
                }
            }
        }

        public void SetMute(AudioSetType type, bool isMute)
        {
            if (isMute)
            {
                _muted.Add(type);
                StopAudio(type);
            }
            else
            {
                // Unmuting does not restart anything stopped while muted.
                _muted.Remove(type);
            }
        }
    }
}
