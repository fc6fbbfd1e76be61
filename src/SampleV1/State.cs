/*
 * Bird, pig and brick states share one numbering from 1 to 9, so default(State), which is 0,
 * matches no named state.
 */
namespace SampleV1
{
    public enum State
    {
        BIRD_IDLE = 1,
        BIRD_ACTIVE = 2,
        BIRD_ATTACKING = 3,
        BIRD_DYING = 4,

        PIG_IDLE = 5,

        BRICK_STANDARD = 6,
        BRICK_DAMAGE1 = 7,
        BRICK_DAMAGE2 = 8,
        BRICK_DAMAGE3 = 9,
    }
}
