/*
 * Describes a rectangular surface drawn as four side-by-side strips of one texture. Assigning
 * RectArea is the single entry point. It updates Position, Origin and Center from the world
 * rectangle. It also shifts a copy by offsetView and splits that copy into Rect1 to Rect4. Draw
 * stretches SurfaceTexture into each of those four strips. Update is inherited from GameObject.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using FarseerPhysics.Dynamics;
namespace SampleV1
{
    public class Surface:GameObject
    {
        /// <summary>
        /// Origin is half the size and Center is the world midpoint. Only the strips are offset by
        /// offsetView. For example, rect (100,50,80,20) with offsetView (10,0) gives strips
        /// starting at x 90, each 20 wide.
        /// </summary>
        public Rectangle RectArea
        {
            get
            {
                return _Rect;
            }
            set
            {
                _Rect = value;
                Position = new Vector2(_Rect.X, _Rect.Y);
                drawRect.X = _Rect.X - (int)offsetView.X;
                drawRect.Y = _Rect.Y - (int)offsetView.Y;
                drawRect.Width = _Rect.Width;
                drawRect.Height = _Rect.Height;
                ChangeRect(drawRect);
                Origin = new Vector2(_Rect.Width/ 2, _Rect.Height/ 2);
                Center = new Vector2(_Rect.X + (_Rect.Width / 2), _Rect.Y + (_Rect.Height / 2));
            }
        }
        private Rectangle _Rect = new Rectangle();
        private Rectangle drawRect = new Rectangle();
        private Vector2 offsetView;
        private Body _Body;
        public Body Body
        {
            get
            {
                return _Body;
            }
            set
            {
                _Body = value;
            }
        }
        public Vector2 Center;
        public Texture2D SurfaceTexture;       
        public Surface(Texture2D STexture, Rectangle rect, Vector2 offsetView)
        {
            SurfaceTexture = STexture;
            // offsetView must be stored before RectArea is assigned, because the setter reads it
            // to place the strips.
            this.offsetView = offsetView;
            RectArea = rect;
        }
        public Rectangle Rect1 = new Rectangle();
        public Rectangle Rect2 = new Rectangle();
        public Rectangle Rect3 = new Rectangle();
        public Rectangle Rect4 = new Rectangle();
        /// <summary>
        /// The width is divided by four with integer division, so a width of 103 gives strips 25
        /// wide. Those strips cover 100 pixels and leave 3 undrawn at the right. All four strips
        /// share Y and Height.
        /// </summary>
        private void ChangeRect(Rectangle Rect)
        {
            Rect1.X = Rect.X;
            Rect1.Y = Rect.Y;
            Rect1.Width = Rect.Width / 4;
            Rect1.Height = Rect.Height;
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
        /// <summary>
        /// Draws all four strips every call, without checking IsVisible and without using the
        /// animation frame.
        /// </summary>
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            
            spriteBatch.Draw(SurfaceTexture, Rect1, Color.White);
            spriteBatch.Draw(SurfaceTexture, Rect2, Color.White);
            spriteBatch.Draw(SurfaceTexture, Rect3, Color.White);
            spriteBatch.Draw(SurfaceTexture, Rect4, Color.White);
        }
    }
}
