/*
 * Holds the screens in a list whose last entry is on top. Update reads input once and walks a
 * snapshot of the list downwards; the first screen that is appearing or active takes the input,
 * and every screen below it is updated as unfocused and covered. Draw goes bottom up over the live
 * list and adds the cursor last.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace FarseerPhysics.SamplesFramework
{
    /// <summary>
    /// Keeps the stack of screens: updates all of them, hands input to the topmost active one, draws
    /// the visible ones bottom to top and draws the cursor over screens that have one.
    /// </summary>
    public class ScreenManager : DrawableGameComponent
    {
        private readonly List<GameScreen> _screens = new List<GameScreen>();
        /// <summary>
        /// Refilled each update as a copy of _screens, so screens added or removed by a screen's
        /// Update don't disturb the loop.
        /// </summary>
        private readonly List<GameScreen> _screensToUpdate = new List<GameScreen>();
        private readonly InputHelper _input = new InputHelper();
        private Texture2D _cursor;
        private bool _isInitialized;

        public ScreenManager(Game game)
            : base(game)
        {
        }

        public ContentManager Content
        {
            get { return Game.Content; }
        }

        public SpriteBatch SpriteBatch { get; private set; }

        public override void Initialize()
        {
            base.Initialize();
            _isInitialized = true;
        }

        protected override void LoadContent()
        {
            SpriteBatch = new SpriteBatch(GraphicsDevice);
            _cursor = Content.Load<Texture2D>("Common/cursor");
        }

        public override void Update(GameTime gameTime)
        {
            _input.Update(GraphicsDevice.Viewport);
            _screensToUpdate.Clear();
            _screensToUpdate.AddRange(_screens);
            bool otherScreenHasFocus = false;
            bool coveredByOtherScreen = false;
            // For a menu over a game, with the menu active, the menu is updated with both flags
            // false and takes the input, then the game is updated with both true.
            for (int i = _screensToUpdate.Count - 1; i >= 0; --i)
            {
                GameScreen screen = _screensToUpdate[i];
                // A screen removed by one updated earlier in this pass is skipped; a screen added
                // during the pass waits for the next update.
                if (!_screens.Contains(screen))
                    continue;
                screen.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
                if (screen.ScreenState == ScreenState.TransitionOn || screen.ScreenState == ScreenState.Active)
                {
                    if (!otherScreenHasFocus)
                    {
                        screen.HandleInput(_input, gameTime);
                        otherScreenHasFocus = true;
                    }
                    coveredByOtherScreen = true;
                }
            }
        }

        public override void Draw(GameTime gameTime)
        {
            bool hasCursor = false;
            foreach (GameScreen screen in _screens)
            {
                if (screen.ScreenState == ScreenState.Hidden)
                    continue;
                screen.Draw(gameTime);
                hasCursor |= screen.HasCursor;
            }
            // The cursor is drawn once after all screens, only while the input reports a valid
            // position, and centred on the pointer.
            if (hasCursor && _input.IsCursorValid)
            {
                SpriteBatch.Begin();
                SpriteBatch.Draw(_cursor, _input.Cursor - new Vector2(_cursor.Width, _cursor.Height) / 2, Color.White);
                SpriteBatch.End();
            }
        }

        /// <summary>
        /// A screen that exited before starts afresh: its content is loaded again.
        /// </summary>
        public void AddScreen(GameScreen screen)
        {
            screen.ScreenManager = this;
            screen.Restart();
            // Screens added before Initialize get no LoadContent call here.
            if (_isInitialized)
                screen.LoadContent();
            _screens.Add(screen);
        }

        public void RemoveScreen(GameScreen screen)
        {
            _screens.Remove(screen);
        }
    }
}
