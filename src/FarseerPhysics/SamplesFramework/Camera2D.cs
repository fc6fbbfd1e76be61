using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace FarseerPhysics.SamplesFramework
{
    /// <summary>
    /// A fixed camera whose View puts the world origin at the centre of the screen.
    /// </summary>
    public class Camera2D
    {
        public Camera2D(GraphicsDevice graphics)
        {
            View = Matrix.CreateTranslation(graphics.Viewport.Width / 2f, graphics.Viewport.Height / 2f, 0);
        }

        public Matrix View { get; private set; }
    }
}
