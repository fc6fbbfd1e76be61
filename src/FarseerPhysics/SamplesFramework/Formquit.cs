/*
 * Shows a quit-confirmation dialog as a game screen, with a form image and two image buttons.
 * LoadContent must run first, since it creates the buttons that HandleInput, Update and Draw use.
 * Each input pass tests the cursor against both buttons; a held left button over the check button
 * ends the game, and over the cancel button it closes only this screen.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using FarseerPhysics.SamplesFramework;

namespace FarseerPhysics.SamplesFramework
{
    public class Formquit : GameScreen 
    {
        #region field
        MenuButton Check, Cancel;
        public Texture2D textform;
        Texture2D check, cancel;
        Rectangle _viewport;
        #endregion
        #region Initialisation
        public override void LoadContent()
        {
            textform = ScreenManager.Content.Load<Texture2D>("Man2/angrybirds1");

            check = ScreenManager.Content.Load<Texture2D>("Man2/Check");
            cancel = ScreenManager.Content.Load<Texture2D>("Man2/Cancel");
            // The buttons sit at fixed pixel positions on one row, 153 pixels apart.
            Check = new MenuButton(check, false, new Vector2(378, 390), this);
            Cancel = new MenuButton(cancel, false, new Vector2(531, 390), this);
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            _viewport = viewport.Bounds;
        }
        #endregion
        #region HandleInput
        public override void HandleInput(InputHelper input, GameTime gameTime)
        {
            MouseState ms;

            if (input.IsCursorValid)
            {
                Cancel.Collide(input.Cursor);
                Check.Collide(input.Cursor);
            }
            else
            {
                // With no valid cursor, both hovers are cleared so a left press cannot act on a
                // stale hover.
                Check.Hover = false;
                Cancel.Hover = false;
            }
                // Reads the raw mouse each pass and tests for the button being down, not for a
                // fresh click.
                ms = Mouse.GetState();
                if (Check.Hover && ms.LeftButton == ButtonState.Pressed)
                {
                    ScreenManager.Game.Exit();
                }
                if (Cancel.Hover && ms.LeftButton == ButtonState.Pressed)
                {
                    ExitScreen();
                }

            
            base.HandleInput(input, gameTime);
        }
        #endregion
        #region Update
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            // Passes false for coveredByOtherScreen, so the base update never treats this screen
            // as covered.
            base.Update(gameTime, otherScreenHasFocus, false);
            Check.Update(gameTime);
            Cancel.Update(gameTime);
        }
        #endregion
        #region Draw

        public override void Draw(GameTime gameTime)
        {
            ScreenManager.SpriteBatch.Begin();
            // The form is drawn at its native size with its top-left corner at (200, 200).
            this.ScreenManager.SpriteBatch.Draw(textform, new Rectangle(200, 200, textform.Width, textform.Height), Color.White);
            Cancel.Draw();
            Check.Draw();
            ScreenManager.SpriteBatch.End();
        }
        #endregion
    }
}
