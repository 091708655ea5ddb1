using System.Collections.Generic;
using com.bribevex.Common;

namespace com.bribevex.SDK.Audio
{
    /// <summary>
    /// 音频管理：按audio表区分长音（背景音乐）和短音效，记录播放、暂停与静音状态
    /// </summary>
    public class AudioManager
    {
        public enum AudioSetType
        {
            Long,
            Short,
        }

        public class AudioTypeSource
        {
            public enum AudioType
            {
                Long,
                Short,
            }
        }

        private readonly HashSet<AudioId> _playing = new HashSet<AudioId>();
        private readonly HashSet<AudioId> _paused = new HashSet<AudioId>();
        private readonly HashSet<AudioSetType> _muted = new HashSet<AudioSetType>();

        private static AudioSetType GetSetType(AudioId id)
        {
            TableTemplateAudio template = ManagerMediator.DataManager.GetTableData<TableTemplateAudio>((int)id);
            return null != template && template.AudioType == AudioTypeSource.AudioType.Long ? AudioSetType.Long : AudioSetType.Short;
        }

        /// <summary>
        /// 播放；静音的类型不播放。循环的长音一直保持播放状态
        /// </summary>
        public void PlayAudio(AudioId id)
        {
            _paused.Remove(id);
            if (_muted.Contains(GetSetType(id)))
            {
                return;
            }
            TableTemplateAudio template = ManagerMediator.DataManager.GetTableData<TableTemplateAudio>((int)id);
            if (null != template && template.IsLoop)
            {
                _playing.Add(id);
            }
        }

        public void PauseAudio(AudioId id)
        {
            if (_playing.Remove(id))
            {
                _paused.Add(id);
            }
        }

        public void StopAudio(AudioId id)
        {
            _playing.Remove(id);
            _paused.Remove(id);
        }

        public void StopAudio(AudioSetType type)
        {
            _playing.RemoveWhere(id => GetSetType(id) == type);
            _paused.RemoveWhere(id => GetSetType(id) == type);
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
                _muted.Remove(type);
            }
        }
    }
}
