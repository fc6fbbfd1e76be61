/*
 * Draws a two-part gun from left and right textures, each stretched into its own rectangle. EyeGun
 * follows the right rectangle: the setter copies its top-left corner, and each Draw recomputes X
 * while Y keeps the setter's value.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace SampleV1
{
    public class Pivit : GameObject
    {
        public Texture2D GunRight;
        public Texture2D GunLeft;
        public Rectangle LeftRect;
        private Rectangle _RightRect;
        public Rectangle RightRect
        {
            get { return _RightRect; }
            set {
                _RightRect = value;
                EyeGun.X = _RightRect.X;
                EyeGun.Y = _RightRect.Y;
            }
        }
        /// <summary>
        /// Field initializers run before the constructor body, so the RightRect setter there writes
        /// into this vector.
        /// </summary>
        public Vector2 EyeGun = new Vector2();

        public Pivit(ContentManager content,Rectangle lr,Rectangle rr)
        {
            GunLeft = content.Load<Texture2D>("Gun/Element166");
            GunRight = content.Load<Texture2D>("Gun/Element1");
            // If either given width is zero, both rectangles fall back to the built-in defaults.
            if (lr.Width != 0 && rr.Width != 0) { LeftRect = lr; RightRect = rr; }
            else
            {
                LeftRect = new Rectangle(48, 381, 30, 81);
                RightRect = new Rectangle(69, 384, 30, 140);
            }
        }
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Integer midpoint of the left edge and the right rectangle's far edge: defaults give
            // (48 + 69 + 30) / 2 = 73.
            EyeGun.X = (LeftRect.X + RightRect.X + RightRect.Width) / 2;
            spriteBatch.Draw(GunLeft, LeftRect, Color.White);
            spriteBatch.Draw(GunRight, RightRect, Color.White);

        }
    }
}
