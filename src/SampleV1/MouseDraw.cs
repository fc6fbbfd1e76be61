/*
 * Draws a custom cursor from one row of a sprite sheet: Update follows the mouse and picks a
 * frame, and Draw copies that frame to the screen.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace SampleV1
{
    public class MouseDraw
    {
        private Texture2D mouseTexture;
        private Vector2 position;
        private Point FrameSize;
        private Point SheetSize;
        private Point currentFrame;
        public bool isFire = false;

        private float Scale = 1f;

        public MouseDraw(Texture2D _mouseTexture)
        {
            mouseTexture = _mouseTexture;
            FrameSize = new Point(42, 55);
            SheetSize = new Point(4, 0);
            currentFrame = new Point(1, 0);
        }

        public void Update(GameTime gameTime)
        {
            MouseState state = Mouse.GetState();
                // Subtracts half the 42 x 55 frame so the sprite centres on the pointer; integer
                // division gives offsets of 21 and 27.
                position.X = state.X - FrameSize.X / 2;
                position.Y = state.Y - FrameSize.Y / 2;

                if (state.LeftButton == ButtonState.Pressed)
            {
                currentFrame = new Point(3, 0);
            }
            else 
            {
                currentFrame = new Point(1, 0);
            }

            // Checked last, so the fire frame overrides the pressed and released frames.
            if (isFire)
            {
                currentFrame = new Point(2, 0);
            }

        }

        public void Draw(GameTime gametime,SpriteBatch spriteBatch)
        {
            // The source column is currentFrame.X times 42, so frame 3 starts at x = 126;
            // currentFrame.Y stays 0, so the row is always the top one.
            spriteBatch.Draw(mouseTexture, position, new Rectangle(currentFrame.X * FrameSize.X, currentFrame.Y * FrameSize.Y, FrameSize.X, FrameSize.Y), Color.White, 0f, Vector2.Zero, Scale, SpriteEffects.None, 0f);
        }
    }
}
