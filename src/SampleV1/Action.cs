/*
 * Names bird and pig actions; bird values run 0–5, so PIG_IDLE is 6.
 */
using System;

namespace SampleV1
{
    public enum Action
    {
        BIRD_IDLE,
        BIRD_LAUGH,
        BIRD_CLOSE_EYE,
        BIRD_SHOCK,
        BIRD_JUMP,
        BIRD_OVERTURN,

        PIG_IDLE,
        PIG_CLOSE_EYE,

    }
}
