/*
 * A menu screen that draws a background stretched over the viewport with six image buttons on top
 * and switches to other screens when some of them are clicked. LoadContent creates every button,
 * so it must run before HandleInput, Update or Draw touch them. HandleInput sets each button's
 * hover state from the cursor and then checks clicks: the first button exits to the level select,
 * the second exits to Screen1, and Back exits to BackgroundScreen and raises flag. Update advances
 * the base screen and every button, and Draw paints the background and then the buttons inside one
 * sprite batch.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;

namespace FarseerPhysics.SamplesFramework
{
    public class Man3 : GameScreen
    {
        private Texture2D _backgroundTexture;

        private MenuButton selectman01;
        private MenuButton selectman02;
        private MenuButton selectman03;
        private MenuButton selectman04;
        private MenuButton Golden_egg;
        private MenuButton backButton;
        /// <summary>
        /// Set to true when Back is clicked and not reset anywhere in this class.
        /// </summary>
        public bool flag = false;

        /// <summary>
        /// The viewport bounds are read once in LoadContent, so a viewport change after loading
        /// does not resize the background.
        /// </summary>
        private Rectangle _viewport;
        private Audio_Library audio;

        public Man3()
        {
            HasCursor = true;
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        public override void LoadContent()
        {
            // The game object must be a SampleV1.Game1, or this cast throws.
            audio = ((SampleV1.Game1)ScreenManager.Game).audio;

            Texture2D PoachedEggs1 = ScreenManager.Content.Load<Texture2D>("Man3/Poached_Eggs1");
            Texture2D MightyHoax = ScreenManager.Content.Load<Texture2D>("Man3/Mighty_Hoax");
            Texture2D DangerAbove = ScreenManager.Content.Load<Texture2D>("Man3/Danger_Above");
            Texture2D Image_Golden_egg = ScreenManager.Content.Load<Texture2D>("Man3/Golden_Eggs");
            Texture2D Image_Back = ScreenManager.Content.Load<Texture2D>("Man3/Back");

            Texture2D BigSetup = ScreenManager.Content.Load<Texture2D>("Man3/Big_Setup");

            // The first three buttons take their x from the width of PoachedEggs1, stepping 190 px
            // apart; with a 100 px wide texture they land at x 270, 460 and 650, while the fourth
            // uses BigSetup's own width.
            selectman01 = new MenuButton(PoachedEggs1, false, new Vector2(400 - PoachedEggs1.Width - 30, 300), this);
            selectman02 = new MenuButton(MightyHoax, false, new Vector2(400 - PoachedEggs1.Width + 160, 305), this);
            selectman03 = new MenuButton(DangerAbove, false, new Vector2(400 - PoachedEggs1.Width + 350, 300), this);
            selectman04 = new MenuButton(BigSetup, false, new Vector2(400 - BigSetup.Width + 540, 300), this);

            _backgroundTexture = ScreenManager.Content.Load<Texture2D>("Man3/MightyEagle");

            Golden_egg = new MenuButton(Image_Golden_egg, false, new Vector2(400, 480), this);

            backButton = new MenuButton(Image_Back, false, new Vector2(50, 560), this);

            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            _viewport = viewport.Bounds;
        }

        public override void HandleInput(InputHelper input, GameTime gameTime)
        {
            // With no valid cursor every hover is cleared, so a hover left from an earlier frame
            // cannot trigger a click below.
            if (input.IsCursorValid)
            {
                selectman01.Collide(input.Cursor);
                selectman02.Collide(input.Cursor);
                selectman03.Collide(input.Cursor);
                selectman04.Collide(input.Cursor);
                Golden_egg.Collide(input.Cursor);
                backButton.Collide(input.Cursor);

            }
            else
            {
                selectman01.Hover = false;
                selectman02.Hover = false;
                selectman03.Hover = false;
                selectman04.Hover = false;
                Golden_egg.Hover = false;
                backButton.Hover = false;
            }

            // These checks test whether the button is held, not newly pressed, so they fire on
            // every frame the mouse is down over the button.
            if (selectman01.Hover && input.MouseState.LeftButton == ButtonState.Pressed)
            {
                this.ExitScreen();
                ScreenManager.AddScreen(new SampleV1.Select_Level());
            }

            if (selectman02.Hover && input.MouseState.LeftButton == ButtonState.Pressed)
            {
                this.ExitScreen();
                ScreenManager.AddScreen(new Screen1());
            }

            if (selectman03.Hover && input.MouseState.LeftButton == ButtonState.Pressed)
            {
            }

            if (Golden_egg.Hover && input.MouseState.LeftButton == ButtonState.Pressed)
            {
            }

            // Back takes only a new press: the level select's Back lies over it.
            if (backButton.Hover && input.IsNewLeftButtonPress())
            {
                ExitScreen();
                ScreenManager.AddScreen(new BackgroundScreen());
                flag = true;
            }
        }

        public override void Update(GameTime gameTime,
            bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // coveredByOtherScreen is replaced with false, so the base update always treats this
            // screen as uncovered.
            base.Update(gameTime, otherScreenHasFocus, false);

            selectman01.Update(gameTime);
            selectman02.Update(gameTime);
            selectman03.Update(gameTime);
            selectman04.Update(gameTime);
            Golden_egg.Update(gameTime);
            backButton.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            ScreenManager.SpriteBatch.Begin();

            // The background is drawn first so the buttons drawn after it appear on top.
            ScreenManager.SpriteBatch.Draw(_backgroundTexture, _viewport, Color.White);
            selectman01.Draw();
            selectman02.Draw();
            selectman03.Draw();
            selectman04.Draw();
            Golden_egg.Draw();
            backButton.Draw();

            ScreenManager.SpriteBatch.End();
        }
    }
}
