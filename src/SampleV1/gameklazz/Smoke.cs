/*
 * Plays a smoke puff by drawing one 128x119 row of a sprite sheet at a time, centred on a fixed
 * position. Update moves up one row every 300 ms, starting at row 4; after row 0 it drops the
 * texture and clears isVisible, so Draw stops and the owner can discard the object.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SampleV1.gameklazz
{
    internal class Smoke
    {
        private Texture2D smokeTexture;
        private float Scale = 0.3f;

        private Point FrameSize;

        private int MilliSecondsPerFrame = 300;
        public int timeSinceLastFrame;

        private Vector2 Size;

        private Vector2 Position;

        public bool isVisible = true;

        private int row = 4;

        public Smoke(Texture2D _smokeTexture, Vector2 _position)
        {
            this.smokeTexture = _smokeTexture;
            FrameSize = new Point(128, 119);

            this.Position = _position;

            // At scale 0.3 this is 38.4 by 35.7 pixels, and Draw uses half of it to centre the
            // frame.
            this.Size = new Vector2(FrameSize.X, FrameSize.Y) * Scale;
        }

        public void Update(GameTime gameTime)
        {
            timeSinceLastFrame += gameTime.ElapsedGameTime.Milliseconds;
            // The test is strictly greater than, and the reset discards any time beyond 300 ms, so
            // each row is shown slightly longer than 300 ms.
            if (timeSinceLastFrame > MilliSecondsPerFrame)
            {
                timeSinceLastFrame = 0;
                // Rows 4 through 0 are shown, five frames in all, before row reaches -1 and the
                // smoke ends.
                row--;
                if (row < 0)
                {
                    smokeTexture = null;
                    isVisible = false;
                }
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The current row of the strip, so the texture needs at least five rows of 119 px.
            if (smokeTexture != null)
            spriteBatch.Draw(
                smokeTexture,
                new Vector2(Position.X - Size.X / 2, Position.Y - Size.Y / 2),
                new Rectangle(0, FrameSize.Y * row, FrameSize.X, FrameSize.Y),
                Color.White,
                0,
                Vector2.Zero,
                Scale,
                SpriteEffects.None,
                0);
        }
    }
}
