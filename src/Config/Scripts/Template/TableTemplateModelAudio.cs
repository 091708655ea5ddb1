/*
 * Maps a model's row of audio ids onto the AudioType slots, one column per slot in enum
 * declaration order, and returns the id for a requested slot.
 */
namespace com.bribevex.Common
{
    public class TableTemplateModelAudio : TableTemplateBase
    {
        public enum AudioType
        {
            YiDong,
            KaiHuo,
            SiWang,
            MingZhong,
            JiChuan,
            WeiMingZhong,
            TiaoDan,
            TeXieKaiHuo,
            ShaChe,
        }

        public TableTemplateModelAudio(int lineIndex)
            : base(lineIndex)
        { }

        /// <summary>
        /// Sized by the number of AudioType members, so adding a member adds a column that MapData
        /// reads.
        /// </summary>
        private readonly AudioId[] _audioTypes = new AudioId[TypeUtils.GetEnumCount<AudioType>()];
        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);

            for (int i = 0; i < _audioTypes.Length; ++i)
            {
                int audioId = -1;
                s.Parse(LineIndex, ref audioId);
                _audioTypes[i] = (AudioId)audioId;
            }
        }

        public AudioId GetAudioId(AudioType audioType)
        {
            // An undefined value, such as an out-of-range cast, is logged and gives the invalid
            // AudioId instead of indexing the array.
            if (!TypeUtils.IsEnumDefined(audioType))
            {
                LogManager.LogError("Invalid audio type ", audioType);
                return TypeUtils.GetEnumInvalid<AudioId>();
            }
            return _audioTypes[(int)audioType];
        }
    };
}
