/*
 * Main menu screen that draws a full-viewport background and four image buttons, and turns clicks
 * into screen changes. LoadContent takes the shared audio object from the game, which must be a
 * Game1, starts the start sound, and places the buttons. HandleInput sets each button's hover
 * state from the cursor. Play then stops the sound, exits this screen and adds a Man3 screen. Quit
 * stops the sound and adds a Formquit screen on top. The option and sign buttons only track hover
 * and draw.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using FarseerPhysics.SamplesFramework;
using SampleV1;

namespace FarseerPhysics.SamplesFramework
{
    public class BackgroundScreen : GameScreen
    {
        Texture2D _backgroundTexture;
        MenuButton playButton;
        Rectangle _viewport;
        MenuButton quitButton;
        MenuButton optionButton;
        MenuButton signButton;
        public Formquit form;

        public Audio_Library audio;




        public BackgroundScreen()
        {
            HasCursor = true;
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        public override void LoadContent()
        {
            // The cast throws InvalidCastException if the running game is not a Game1, so this
            // screen depends on that game type.
            this.audio = ((Game1)ScreenManager.Game).audio;
            audio.playStartSound();
            Texture2D playTexture = ScreenManager.Content.Load<Texture2D>("Man2/Play11");
            Texture2D quitTexture = ScreenManager.Content.Load<Texture2D>("Man2/Quit");
            Texture2D optionTexture = ScreenManager.Content.Load<Texture2D>("Man2/Option");
            Texture2D signTexture = ScreenManager.Content.Load<Texture2D>("Man2/sign");
            // Each Y is raised by a quarter of its texture height: a 200-pixel-tall Play texture
            // sits at y = 350 - 50 = 300. The last argument ties each button to this screen.
            playButton = new MenuButton(playTexture, false, new Vector2(400, 350 - playTexture.Height / 4), this);
            quitButton = new MenuButton(quitTexture, false, new Vector2(50, 580 - quitTexture.Height / 4), this);
            optionButton = new MenuButton(optionTexture, false, new Vector2(650, 570 - optionTexture.Height / 4), this);
            signButton = new MenuButton(signTexture, false, new Vector2(750, 570 - signTexture.Height / 4), this);


            _backgroundTexture =
                ScreenManager.Content.Load<Texture2D>("Man2/Angry-Birds");
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            // The bounds are captured once here, and Draw stretches the background to exactly this
            // rectangle.
            _viewport = viewport.Bounds;


        }

        public override void HandleInput(InputHelper input, GameTime gameTime)
        {
            // Without a valid cursor every hover flag is cleared, which also disables Play and
            // Quit below, since both require Hover.
            if (input.IsCursorValid)
            {
                quitButton.Collide(input.Cursor);
                playButton.Collide(input.Cursor);
                optionButton.Collide(input.Cursor);
                signButton.Collide(input.Cursor);

            }
            else
            {
                quitButton.Hover = false;
                playButton.Hover = false;
                optionButton.Hover = false;
                signButton.Hover = false;
            }

            // Play reads the mouse state directly and fires on every frame a press stays held.
            // Quit takes only a press begun on this screen, so one held from the pack menu's Back,
            // which lies over it, does not open the dialog.
            MouseState curr = Mouse.GetState();

            if (playButton.Hover)
            {
                if (curr.LeftButton == ButtonState.Pressed)
                {
                    // The start sound is stopped before leaving, so it does not keep playing under
                    // Man3.
                    audio.stopStartSound();
                    ExitScreen();
                    ScreenManager.AddScreen(new Man3());
                }
            }

            if (quitButton.Hover && input.IsNewLeftButtonPress())
            {
                audio.stopStartSound();
                ScreenManager.AddScreen(new Formquit());
            }
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
           bool coveredByOtherScreen)
        {
            // False is passed in place of coveredByOtherScreen, so the base transition logic
            // treats this screen as uncovered even while Formquit sits on top of it.
            base.Update(gameTime, otherScreenHasFocus, false);
            playButton.Update(gameTime);
            quitButton.Update(gameTime);
            optionButton.Update(gameTime);
            signButton.Update(gameTime);
        }


        public override void Draw(GameTime gameTime)
        {
            // There is one default SpriteBatch pass, with the background drawn first so the
            // buttons appear over it.
            ScreenManager.SpriteBatch.Begin();
            ScreenManager.SpriteBatch.Draw(_backgroundTexture,
                _viewport, Color.White);
            playButton.Draw();
            quitButton.Draw();
            optionButton.Draw();
            signButton.Draw();
            ScreenManager.SpriteBatch.End();

        }
    }
}
