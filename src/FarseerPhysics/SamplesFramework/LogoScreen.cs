/*
 * Draws the logo stretched over the whole viewport, whatever its aspect, and closes its own screen
 * once the game time summed over its updates reaches the duration given at construction. The time
 * is added after the base update, and IsExiting keeps ExitScreen from being asked twice. A zero
 * duration exits on the first update.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace FarseerPhysics.SamplesFramework
{
    /// <summary>
    /// Shows the logo over the whole screen for a while, then leaves.
    /// </summary>
    public class LogoScreen : GameScreen
    {
        private readonly TimeSpan _duration;
        private TimeSpan _shown;
        private Texture2D _logo;

        public LogoScreen(TimeSpan duration)
        {
            _duration = duration;
        }

        public override void LoadContent()
        {
            _logo = ScreenManager.Content.Load<Texture2D>("Common/logo");
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
            _shown += gameTime.ElapsedGameTime;
            if (_shown >= _duration && !IsExiting)
                ExitScreen();
        }

        public override void Draw(GameTime gameTime)
        {
            ScreenManager.SpriteBatch.Begin();
            ScreenManager.SpriteBatch.Draw(_logo, ScreenManager.GraphicsDevice.Viewport.Bounds, Color.White);
            ScreenManager.SpriteBatch.End();
        }
    }
}
