using System;
using Microsoft.Xna.Framework;

namespace FarseerPhysics.SamplesFramework
{
    /// <summary>
    /// A layer of the game that the ScreenManager loads, updates, draws and removes. A screen
    /// transitions on over TransitionOnTime and off over TransitionOffTime.
    /// </summary>
    public abstract class GameScreen
    {
        /// <summary>
        /// 1 when fully off, 0 when fully on.
        /// </summary>
        private float _transitionPosition = 1;

        public ScreenManager ScreenManager { get; internal set; }
        public ScreenState ScreenState { get; internal set; }
        public TimeSpan TransitionOnTime { get; protected set; }
        public TimeSpan TransitionOffTime { get; protected set; }
        public bool IsExiting { get; internal set; }
        public bool HasCursor { get; set; }

        public virtual void LoadContent()
        {
        }

        public virtual void HandleInput(InputHelper input, GameTime gameTime)
        {
        }

        public virtual void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            if (IsExiting)
            {
                ScreenState = ScreenState.TransitionOff;
                if (!UpdateTransition(gameTime, TransitionOffTime, 1))
                    ScreenManager.RemoveScreen(this);
            }
            else if (coveredByOtherScreen)
            {
                ScreenState = UpdateTransition(gameTime, TransitionOffTime, 1) ? ScreenState.TransitionOff : ScreenState.Hidden;
            }
            else
            {
                ScreenState = UpdateTransition(gameTime, TransitionOnTime, -1) ? ScreenState.TransitionOn : ScreenState.Active;
            }
        }

        /// <summary>
        /// Moves the transition toward its end; false once it has arrived.
        /// </summary>
        private bool UpdateTransition(GameTime gameTime, TimeSpan time, int direction)
        {
            float delta = time == TimeSpan.Zero ? 1 : (float)(gameTime.ElapsedGameTime.TotalMilliseconds / time.TotalMilliseconds);
            _transitionPosition = MathHelper.Clamp(_transitionPosition + delta * direction, 0, 1);
            return direction < 0 ? _transitionPosition > 0 : _transitionPosition < 1;
        }

        public virtual void Draw(GameTime gameTime)
        {
        }

        /// <summary>
        /// Leaves at once when the screen has no off transition, else once it has faded off.
        /// </summary>
        public void ExitScreen()
        {
            if (TransitionOffTime == TimeSpan.Zero)
                ScreenManager.RemoveScreen(this);
            else
                IsExiting = true;
        }

        internal void Restart()
        {
            IsExiting = false;
            ScreenState = ScreenState.TransitionOn;
            _transitionPosition = 1;
        }
    }
}
