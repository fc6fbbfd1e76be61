using FarseerPhysics.Dynamics;

namespace FarseerPhysics.SamplesFramework
{
    /// <summary>
    /// A screen that owns a physics World and a camera. Subclasses create the World and step it.
    /// </summary>
    public class PhysicsGameScreen : GameScreen
    {
        public World World { get; protected set; }
        public Camera2D Camera { get; private set; }

        public override void LoadContent()
        {
            Camera = new Camera2D(ScreenManager.GraphicsDevice);
        }
    }
}
