/*
 * Draws a three-band backdrop, each band tiled three times across. Draw first rebuilds the tile
 * rectangles from the current offset, then lets PageDown and PageUp change that offset, so a key's
 * effect appears on the next Draw call. The middle band moves twice as far as the bottom band per
 * offset step; the top band stays fixed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SampleV1.gameklazz
{
    public class fontBackground:GameObject
    {
        public Texture2D topTexture;
        public Texture2D middleTexture;
        public Texture2D bottomTexture;
        public Texture2D picture;
        private GraphicsDevice _graphics;

        /// <summary>
        /// Static, so every instance uses the viewport of the most recently constructed one.
        /// </summary>
        private static Viewport viewport;
        private Rectangle[] topRectangles = new Rectangle[3];
        private Rectangle[] middleRectangles = new Rectangle[3];
        private Rectangle[] bottomRectangles = new Rectangle[3];
        int offset = 0;
        public fontBackground(Texture2D _topTexture,Texture2D _middleTexture,Texture2D _bottomTexture,GraphicsDevice graphics)
        {
            _graphics = graphics;
            topTexture = _topTexture;
            middleTexture = _middleTexture;
            bottomTexture= _bottomTexture;
            viewport = graphics.Viewport;
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            
            for (int i = 0; i < 3; i++)
            {
                // With an 800-wide viewport, the top tile at i=1 starts at x = -400 + 450 - 100 =
                // -50.
                topRectangles[i] = new Rectangle(-viewport.Bounds.Width / 2 + 450 * i-100, -viewport.Bounds.Height / 2 - 150, 450, 550);
                middleRectangles[i] = new Rectangle(-viewport.Bounds.Width / 2 - 150 + 500 * i+2*offset - 100, -viewport.Bounds.Height / 2 + 400, 500, 250);
                bottomRectangles[i] = new Rectangle(-viewport.Bounds.Width / 2 - 150 + 500 * i + offset - 100, -viewport.Bounds.Height / 2 + 600, 500, 230);
            }
           
            KeyboardState currentKeyboardState = Keyboard.GetState();
            if (currentKeyboardState.IsKeyDown(Keys.PageDown)) offset++;
            if (currentKeyboardState.IsKeyDown(Keys.PageUp)) offset--;
            // Clamps offset to 0–70, so the middle band shifts at most 140 pixels and the bottom
            // band 70.
            if (offset < 0) offset = 0;
            if (offset > 70) offset = 70;

            for (int i = 0; i < 3; i++)
            {
                spriteBatch.Draw(topTexture, topRectangles[i], Color.White);
                spriteBatch.Draw(middleTexture, middleRectangles[i], Color.White);
                spriteBatch.Draw(bottomTexture, bottomRectangles[i], Color.White);
            }
        }
    }
}
