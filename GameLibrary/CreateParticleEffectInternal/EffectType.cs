/*
 * Particle effects that can be created; only NewZombieFriend is defined.
 */
namespace GameLibrary.CreateParticleEffectInternal
{
    public enum EffectType
    {
        NewZombieFriend
    }
}
