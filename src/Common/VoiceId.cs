/*
 * One voice id, Voice_JiChuan, set to 1; default(VoiceId) is 0, which names no member.
 */
namespace com.bribevex.Common
{
    public enum VoiceId
    {
        Voice_JiChuan = 1,      // 机船/机船导航(接口)声音
    }
}
