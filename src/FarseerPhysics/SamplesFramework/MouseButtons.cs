/*
 * Names five mouse buttons, numbered from LeftButton 0 to ExtraButton2 4.
 */
namespace FarseerPhysics.SamplesFramework
{
    public enum MouseButtons
    {
        LeftButton,
        MiddleButton,
        RightButton,
        ExtraButton1,
        ExtraButton2,
    }
}
