/*
 * Lists four screen states, valued from zero in declared order.
 */
namespace FarseerPhysics.SamplesFramework
{
    public enum ScreenState
    {
        TransitionOn,
        Active,
        TransitionOff,
        Hidden,
    }
}
