/*
 * Names animation states numbered implicitly from zero, so inserting a member anywhere shifts the
 * value of every later member.
 */
namespace com.bribevex.Common
{
    public enum AnimationId
    {
        Stand,
        Walk,
		Attack,
        Attack_CloseUp,
        Attack_Skill,
		Hit_1,
		Hit_2,
        DeathWeak,
        DeathStrong,
        AddEnergy,
        Stop,
        Turn,
        ChouKa_XiYou,
        ChouKa_ZhanShi,
        DeathStand,
        Walk_ZhuiJi,
        Attack_ZhuiJi
    }
}
