/*
 * Draws a texture stretched to the size of RectArea, centred on the physics body's position in
 * display units and turned by the body's rotation.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Collision;
using FarseerPhysics.SamplesFramework;

namespace SampleV1
{
    public class Ground : GameObject
    {
        public Texture2D Texture;
        public Rectangle RectArea;
        public Ground(Texture2D Texture, Rectangle RectArea)
        {
            this.Texture = Texture;
            this.RectArea = RectArea;
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Scale per axis: a 800x40 area with a 200x20 texture gives (4, 2).
            Vector2 factor = new Vector2(RectArea.Width / (float)Texture.Width, RectArea.Height / (float)Texture.Height);
            // The origin is the texture centre, so the body position marks the sprite's middle.
            spriteBatch.Draw(Texture, ConvertUnits.ToDisplayUnits(Body.Position), null, Color.White, Body.Rotation, new Vector2(Texture.Width/2, Texture.Height / 2),factor, SpriteEffects.None, 0f);
        }

    }
}
