/*
 * Tiles a texture four times across a rectangle by cutting it into four equal-width strips laid
 * side by side. Setting RectArea, including from the constructor, recomputes all four strips, and
 * Draw then draws the texture stretched into each strip.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;

namespace SampleV1
{
    public class Grass:GameObject
    {
        public Texture2D GrassTexture;
        private Rectangle _Rect;

        public Rectangle RectArea
        {
            get { return _Rect; }
            set
            {
                _Rect = value;
                ChangeRect();
            }
        }

        private void ChangeRect()
        {
            Rect1.X = _Rect.X;
            Rect1.Y = _Rect.Y;
            // Integer division: a width of 402 gives strips of 100, so the strips cover 400 pixels
            // and the last 2 stay empty.
            Rect1.Width = _Rect.Width / 4;
            Rect1.Height = _Rect.Height;

            // Each strip starts where the previous one ends and copies its Y, width and height.
            Rect2.X = Rect1.X + Rect1.Width;
            Rect2.Y = Rect1.Y;
            Rect2.Width = Rect1.Width;
            Rect2.Height = Rect1.Height;

            Rect3.X = Rect2.X + Rect2.Width;
            Rect3.Y = Rect2.Y;
            Rect3.Width = Rect2.Width;
            Rect3.Height = Rect2.Height;

            Rect4.X = Rect3.X + Rect3.Width;
            Rect4.Y = Rect3.Y;
            Rect4.Width = Rect3.Width;
            Rect4.Height = Rect3.Height;
        }
        public Rectangle Rect1=new Rectangle();
        public Rectangle Rect2=new Rectangle();
        public Rectangle Rect3 = new Rectangle();
        public Rectangle Rect4 = new Rectangle();
        public Grass(Texture2D GTexture,Rectangle rect)
        {
            GrassTexture = GTexture;
            // Goes through the property setter so the strips are computed at construction.
            RectArea = rect;
        }
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(GrassTexture, Rect1, Color.White);
            spriteBatch.Draw(GrassTexture, Rect2, Color.White);
            spriteBatch.Draw(GrassTexture, Rect3, Color.White);
            spriteBatch.Draw(GrassTexture, Rect4, Color.White);
        }
    }
}
