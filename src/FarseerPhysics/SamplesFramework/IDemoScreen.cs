/*
 * Contract for a screen that supplies a title and a details text.
 */
namespace FarseerPhysics.SamplesFramework
{
    public interface IDemoScreen
    {
        string GetTitle();
        string GetDetails();
    }
}
