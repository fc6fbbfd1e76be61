/*
 * Shows a stage-select menu with a stretched background, eighteen numbered stage buttons in three
 * rows of six, a back button and a drawn cursor. LoadContent must run first, since every button
 * and texture field is null until it does. Each frame HandleInput refreshes each button's Hover
 * from the cursor, then starts a stage when the left button is let go over it, handing that
 * stage's LevelInfo and four textures to the one shared screen01 kept by Game1. Update advances
 * the cursor and buttons, and Draw paints them in one sprite batch. The saved mouse state is the
 * only input state kept between frames.
 */
using FarseerPhysics.SamplesFramework;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Sample.data;
namespace SampleV1
{
    /// <summary>
    /// Overrides the four GameScreen hooks below; none of them checks for null, so they rely on
    /// LoadContent having filled the fields.
    /// </summary>
    class Select_Level:GameScreen
    {
        /// <summary>
        /// Stretched over _viewport in Draw, so the texture's own size does not matter.
        /// </summary>
        private Texture2D backgroundlevel;
        /// <summary>
        /// Stage buttons 1 to 18 map one-to-one to face textures 1 to 18 in LoadContent and to
        /// level assets Level/01 to Level/18 in HandleInput.
        /// </summary>
        private MenuButton level1;
        private MenuButton level2;
        private MenuButton level3;
        private MenuButton level4;
        private MenuButton level5;
        private MenuButton level6;
        private MenuButton level7;
        private MenuButton level8;
        private MenuButton level9;
        private MenuButton level10;
        private MenuButton level11;
        private MenuButton level12;
        private MenuButton level13;
        private MenuButton level14;
        private MenuButton level15;
        private MenuButton level16;
        private MenuButton level17;
        private MenuButton level18;
        /// <summary>
        /// Unlike the stage buttons, this one leaves for a Man3 screen instead of starting a level.
        /// </summary>
        private MenuButton backButton;
        /// <summary>
        /// Viewport bounds captured once in LoadContent; a later change to the viewport is not
        /// reflected in where the background is drawn.
        /// </summary>
        private Rectangle _viewport;
        /// <summary>
        /// Cursor sprite built from mouseTxt; it is updated in Update and drawn last in Draw so it
        /// sits above every button.
        /// </summary>
        private MouseDraw mouse;
        private Texture2D mouseTxt;
        /// <summary>
        /// Mouse state from the last saved frame, compared with the current one to find a release.
        /// Before any save it is the default MouseState, whose left button reads as released, so no
        /// stage can fire until a press has been recorded.
        /// </summary>
        private MouseState mouseLastFrame;
        private LevelInfo level;
        /// <summary>
        /// Loads all textures by asset path through the screen manager's ContentManager and builds
        /// the nineteen buttons, so it must run before HandleInput, Update or Draw touch them.
        /// </summary>
        public override void LoadContent()
        {
            // A missing asset makes Load throw, and because every texture is loaded before any
            // button is built, a failure here leaves all button fields null.
            this.backgroundlevel = base.ScreenManager.Content.Load<Texture2D>("Man2/Levelv1/BACKGROUN_Level");
            // Face textures for stages 1 to 18 live only as locals and are handed straight to the
            // matching button below.
            Texture2D l1 = base.ScreenManager.Content.Load<Texture2D>("Man2/Levelv1/1");
            Texture2D l2 = base.ScreenManager.Content.Load<Texture2D>("Man2/Levelv1/2");
            Texture2D l3 = base.ScreenManager.Content.Load<Texture2D>("Man2/Levelv1/3");
            Texture2D l4 = base.ScreenManager.Content.Load<Texture2D>("Man2/Levelv1/4");
            Texture2D l5 = base.ScreenManager.Content.Load<Texture2D>("Man2/Levelv1/5");
            Texture2D l6 = base.ScreenManager.Content.Load<Texture2D>("Man2/Levelv1/6");
            Texture2D l7 = base.ScreenManager.Content.Load<Texture2D>("Man2/Levelv1/7");
            Texture2D l8 = base.ScreenManager.Content.Load<Texture2D>("Man2/Levelv1/8");
            Texture2D l9 = base.ScreenManager.Content.Load<Texture2D>("Man2/Levelv1/9");
            Texture2D l10 = base.ScreenManager.Content.Load<Texture2D>("Man2/Levelv1/10");
            Texture2D l11 = base.ScreenManager.Content.Load<Texture2D>("Man2/Levelv1/11");
            Texture2D l12 = base.ScreenManager.Content.Load<Texture2D>("Man2/Levelv1/12");
            Texture2D l13 = base.ScreenManager.Content.Load<Texture2D>("Man2/Levelv1/13");
            Texture2D l14 = base.ScreenManager.Content.Load<Texture2D>("Man2/Levelv1/14");
            Texture2D l15 = base.ScreenManager.Content.Load<Texture2D>("Man2/Levelv1/15");
            Texture2D l16 = base.ScreenManager.Content.Load<Texture2D>("Man2/Levelv1/16");
            Texture2D l17 = base.ScreenManager.Content.Load<Texture2D>("Man2/Levelv1/17");
            Texture2D l18 = base.ScreenManager.Content.Load<Texture2D>("Man2/Levelv1/18");
            // Cursor texture, kept in a field and passed to MouseDraw after the buttons exist.
            this.mouseTxt = base.ScreenManager.Content.Load<Texture2D>("Man2/cursors");
            Texture2D back =  base.ScreenManager.Content.Load<Texture2D>("Man3/Back");
            // Grid: x runs from 150 to 650 in steps of 100, and each row of six sits 100 lower, at
            // y 200, 300 and 400. Stage n is in column (n − 1) mod 6 and row (n − 1) div 6; stage
            // 8 gives column 1, row 1, so x = 150 + 100 = 250 and y = 200 + 100 = 300.
            this.level1 = new MenuButton(l1, false, new Vector2(150f, 200f), this);
            this.level2 = new MenuButton(l2, false, new Vector2(250f, 200f), this);
            this.level3 = new MenuButton(l3, false, new Vector2(350f, 200f), this);
            this.level4 = new MenuButton(l4, false, new Vector2(450f, 200f), this);
            this.level5 = new MenuButton(l5, false, new Vector2(550f, 200f), this);
            this.level6 = new MenuButton(l6, false, new Vector2(650f, 200f), this);
            this.level7 = new MenuButton(l7, false, new Vector2(150f, 300f), this);
            this.level8 = new MenuButton(l8, false, new Vector2(250f, 300f), this);
            this.level9 = new MenuButton(l9, false, new Vector2(350f, 300f), this);
            this.level10 = new MenuButton(l10, false, new Vector2(450f, 300f), this);
            this.level11 = new MenuButton(l11, false, new Vector2(550f, 300f), this);
            this.level12 = new MenuButton(l12, false, new Vector2(650f, 300f), this);
            this.level13 = new MenuButton(l13, false, new Vector2(150f, 400f), this);
            this.level14 = new MenuButton(l14, false, new Vector2(250f, 400f), this);
            this.level15 = new MenuButton(l15, false, new Vector2(350f, 400f), this);
            this.level16 = new MenuButton(l16, false, new Vector2(450f, 400f), this);
            this.level17 = new MenuButton(l17, false, new Vector2(550f, 400f), this);
            this.level18 = new MenuButton(l18, false, new Vector2(650f, 400f), this);
            // Back sits below and to the left of the grid, at (50, 560).
            this.backButton = new MenuButton(back, false, new Vector2(50, 560f), this);
            this.mouse = new MouseDraw(this.mouseTxt);
            // Only the bounds are kept; they size the background in Draw.
            Viewport viewport = base.ScreenManager.GraphicsDevice.Viewport;
            this._viewport = viewport.Bounds;
        }

        /// <summary>
        /// Runs in three steps: set each button's Hover, test each stage button for a release, then
        /// test back. The mouse state is saved only after all tests, so every test compares against
        /// the same earlier frame.
        /// </summary>
        public override void HandleInput(InputHelper input, GameTime gameTime)
        {
            // Read straight from Mouse rather than through input, so the button state here and the
            // Hover set from input.Cursor come from two separate sources in the same frame.
            MouseState state = Mouse.GetState();
            // With a valid cursor, each button gets the same cursor through Collide, and Hover is
            // read back after these calls.
            if (input.IsCursorValid)
            {
                this.level1.Collide(input.Cursor);
                this.level2.Collide(input.Cursor);
                this.level3.Collide(input.Cursor);
                this.level4.Collide(input.Cursor);
                this.level5.Collide(input.Cursor);
                this.level6.Collide(input.Cursor);
                this.level7.Collide(input.Cursor);
                this.level8.Collide(input.Cursor);
                this.level9.Collide(input.Cursor);
                this.level10.Collide(input.Cursor);
                this.level11.Collide(input.Cursor);
                this.level12.Collide(input.Cursor);
                this.level13.Collide(input.Cursor);
                this.level14.Collide(input.Cursor);
                this.level15.Collide(input.Cursor);
                this.level16.Collide(input.Cursor);
                this.level17.Collide(input.Cursor);
                this.level18.Collide(input.Cursor);
                this.backButton.Collide(input.Cursor);
            }
            else
            {
                // With no valid cursor every Hover is cleared, so no stage or back test below can
                // pass this frame.
                this.level1.Hover = false;
                this.level2.Hover = false;
                this.level3.Hover = false;
                this.level4.Hover = false;
                this.level5.Hover = false;
                this.level6.Hover = false;
                this.level7.Hover = false;
                this.level8.Hover = false;
                this.level9.Hover = false;
                this.level10.Hover = false;
                this.level11.Hover = false;
                this.level12.Hover = false;
                this.level13.Hover = false;
                this.level14.Hover = false;
                this.level15.Hover = false;
                this.level16.Hover = false;
                this.level17.Hover = false;
                this.level18.Hover = false;
                // Back is cleared too, so it cannot act on a Hover left over from an earlier frame
                // with a valid cursor.
                this.backButton.Hover = false;
            }
            // Each stage fires on a press-then-release edge: the button was down last frame and is
            // up now. Back fires on any frame in which the left button is down while hovering.
            if (this.level1.Hover && (state.LeftButton == ButtonState.Released) && (this.mouseLastFrame.LeftButton == ButtonState.Pressed))
            {
                // This is the pattern every stage repeats: leave this screen, fill the single
                // screen01 kept by Game1 with the stage's LevelInfo and its background, grass,
                // long-grass and surface textures, then remove and add it so the manager takes it
                // back in with the new level. The same instance serves all eighteen stages.
                base.ExitScreen();
                Screen01 component = ((Game1)base.ScreenManager.Game).screen01;
                ContentManager content = base.ScreenManager.Content;
                // Stages 1 to 6 share the Grass/grass0, LongGrass/grass1 and Surface/grass0 set;
                // only the level asset differs among them.
                component.SetLevelInfo(content.Load<LevelInfo>("Level/01"), content.Load<Texture2D>("Background/background1"), content.Load<Texture2D>("Grass/grass0"), content.Load<Texture2D>("LongGrass/grass1"), content.Load<Texture2D>("Surface/grass0"));
                base.ScreenManager.RemoveScreen(component);
                base.ScreenManager.AddScreen(component);
            }
            // The tests are separate ifs, not else-ifs, so if two buttons reported Hover on a
            // release frame, both blocks would run and the later stage's SetLevelInfo would be the
            // one left in screen01.
            if (this.level2.Hover && (state.LeftButton == ButtonState.Released) && (this.mouseLastFrame.LeftButton == ButtonState.Pressed))
            {
                // ExitScreen does not end this method; the code goes on to the end of HandleInput,
                // so every later test in this call still runs.
                base.ExitScreen();
                Screen01 component = ((Game1)base.ScreenManager.Game).screen01;
                ContentManager content = base.ScreenManager.Content;
                component.SetLevelInfo(content.Load<LevelInfo>("Level/02"), content.Load<Texture2D>("Background/background1"), content.Load<Texture2D>("Grass/grass0"), content.Load<Texture2D>("LongGrass/grass1"), content.Load<Texture2D>("Surface/grass0"));
                base.ScreenManager.RemoveScreen(component);
                base.ScreenManager.AddScreen(component);
            }
            if (this.level3.Hover && (state.LeftButton == ButtonState.Released) && (this.mouseLastFrame.LeftButton == ButtonState.Pressed))
            {
                base.ExitScreen();
                Screen01 component = ((Game1)base.ScreenManager.Game).screen01;
                ContentManager content = base.ScreenManager.Content;
                component.SetLevelInfo(content.Load<LevelInfo>("Level/03"), content.Load<Texture2D>("Background/background1"), content.Load<Texture2D>("Grass/grass0"), content.Load<Texture2D>("LongGrass/grass1"), content.Load<Texture2D>("Surface/grass0"));
                base.ScreenManager.RemoveScreen(component);
                base.ScreenManager.AddScreen(component);
            }
            if (this.level4.Hover && (state.LeftButton == ButtonState.Released) && (this.mouseLastFrame.LeftButton == ButtonState.Pressed))
            {
                base.ExitScreen();
                Screen01 component = ((Game1)base.ScreenManager.Game).screen01;
                ContentManager content = base.ScreenManager.Content;
                component.SetLevelInfo(content.Load<LevelInfo>("Level/04"), content.Load<Texture2D>("Background/background1"), content.Load<Texture2D>("Grass/grass0"), content.Load<Texture2D>("LongGrass/grass1"), content.Load<Texture2D>("Surface/grass0"));
                base.ScreenManager.RemoveScreen(component);
                base.ScreenManager.AddScreen(component);
            }
            if (this.level5.Hover && (state.LeftButton == ButtonState.Released) && (this.mouseLastFrame.LeftButton == ButtonState.Pressed))
            {
                base.ExitScreen();
                Screen01 component = ((Game1)base.ScreenManager.Game).screen01;
                ContentManager content = base.ScreenManager.Content;
                component.SetLevelInfo(content.Load<LevelInfo>("Level/05"), content.Load<Texture2D>("Background/background1"), content.Load<Texture2D>("Grass/grass0"), content.Load<Texture2D>("LongGrass/grass1"), content.Load<Texture2D>("Surface/grass0"));
                base.ScreenManager.RemoveScreen(component);
                base.ScreenManager.AddScreen(component);
            }
            if (this.level6.Hover && (state.LeftButton == ButtonState.Released) && (this.mouseLastFrame.LeftButton == ButtonState.Pressed))
            {
                base.ExitScreen();
                Screen01 component = ((Game1)base.ScreenManager.Game).screen01;
                ContentManager content = base.ScreenManager.Content;
                component.SetLevelInfo(content.Load<LevelInfo>("Level/06"), content.Load<Texture2D>("Background/background1"), content.Load<Texture2D>("Grass/grass0"), content.Load<Texture2D>("LongGrass/grass1"), content.Load<Texture2D>("Surface/grass0"));
                base.ScreenManager.RemoveScreen(component);
                base.ScreenManager.AddScreen(component);
            }
            if (this.level7.Hover && (state.LeftButton == ButtonState.Released) && (this.mouseLastFrame.LeftButton == ButtonState.Pressed))
            {
                base.ExitScreen();
                Screen01 component = ((Game1)base.ScreenManager.Game).screen01;
                ContentManager content = base.ScreenManager.Content;
                // Stages 7 to 10 switch to the Grass/03, LongGrass/02 and Surface/04 set.
                component.SetLevelInfo(content.Load<LevelInfo>("Level/07"), content.Load<Texture2D>("Background/background1"), content.Load<Texture2D>("Grass/03"), content.Load<Texture2D>("LongGrass/02"), content.Load<Texture2D>("Surface/04"));
                base.ScreenManager.RemoveScreen(component);
                base.ScreenManager.AddScreen(component);
            }
            if (this.level8.Hover && (state.LeftButton == ButtonState.Released) && (this.mouseLastFrame.LeftButton == ButtonState.Pressed))
            {
                base.ExitScreen();
                Screen01 component = ((Game1)base.ScreenManager.Game).screen01;
                ContentManager content = base.ScreenManager.Content;
                component.SetLevelInfo(content.Load<LevelInfo>("Level/08"), content.Load<Texture2D>("Background/background1"), content.Load<Texture2D>("Grass/03"), content.Load<Texture2D>("LongGrass/02"), content.Load<Texture2D>("Surface/04"));
                base.ScreenManager.RemoveScreen(component);
                base.ScreenManager.AddScreen(component);
            }
            if (this.level9.Hover && (state.LeftButton == ButtonState.Released) && (this.mouseLastFrame.LeftButton == ButtonState.Pressed))
            {
                base.ExitScreen();
                Screen01 component = ((Game1)base.ScreenManager.Game).screen01;
                ContentManager content = base.ScreenManager.Content;
                component.SetLevelInfo(content.Load<LevelInfo>("Level/09"), content.Load<Texture2D>("Background/background1"), content.Load<Texture2D>("Grass/03"), content.Load<Texture2D>("LongGrass/02"), content.Load<Texture2D>("Surface/04"));
                base.ScreenManager.RemoveScreen(component);
                base.ScreenManager.AddScreen(component);
            }
            if (this.level10.Hover && (state.LeftButton == ButtonState.Released) && (this.mouseLastFrame.LeftButton == ButtonState.Pressed))
            {
                base.ExitScreen();
                Screen01 component = ((Game1)base.ScreenManager.Game).screen01;
                ContentManager content = base.ScreenManager.Content;
                component.SetLevelInfo(content.Load<LevelInfo>("Level/10"), content.Load<Texture2D>("Background/background1"), content.Load<Texture2D>("Grass/03"), content.Load<Texture2D>("LongGrass/02"), content.Load<Texture2D>("Surface/04"));
                base.ScreenManager.RemoveScreen(component);
                base.ScreenManager.AddScreen(component);
            }
            if (this.level11.Hover && (state.LeftButton == ButtonState.Released) && (this.mouseLastFrame.LeftButton == ButtonState.Pressed))
            {
                base.ExitScreen();
                Screen01 component = ((Game1)base.ScreenManager.Game).screen01;
                ContentManager content = base.ScreenManager.Content;
                // Stages 11 to 14 use Grass/29, LongGrass/15 and Surface/18.
                component.SetLevelInfo(content.Load<LevelInfo>("Level/11"), content.Load<Texture2D>("Background/background1"), content.Load<Texture2D>("Grass/29"), content.Load<Texture2D>("LongGrass/15"), content.Load<Texture2D>("Surface/18"));
                base.ScreenManager.RemoveScreen(component);
                base.ScreenManager.AddScreen(component);
            }
            if (this.level12.Hover && (state.LeftButton == ButtonState.Released) && (this.mouseLastFrame.LeftButton == ButtonState.Pressed))
            {
                base.ExitScreen();
                Screen01 component = ((Game1)base.ScreenManager.Game).screen01;
                ContentManager content = base.ScreenManager.Content;
                component.SetLevelInfo(content.Load<LevelInfo>("Level/12"), content.Load<Texture2D>("Background//background1"), content.Load<Texture2D>("Grass/29"), content.Load<Texture2D>("LongGrass/15"), content.Load<Texture2D>("Surface/18"));
                base.ScreenManager.RemoveScreen(component);
                base.ScreenManager.AddScreen(component);
            }
            if (this.level13.Hover && (state.LeftButton == ButtonState.Released) && (this.mouseLastFrame.LeftButton == ButtonState.Pressed))
            {
                base.ExitScreen();
                Screen01 component = ((Game1)base.ScreenManager.Game).screen01;
                ContentManager content = base.ScreenManager.Content;
                component.SetLevelInfo(content.Load<LevelInfo>("Level/13"), content.Load<Texture2D>("Background//background1"), content.Load<Texture2D>("Grass/29"), content.Load<Texture2D>("LongGrass/15"), content.Load<Texture2D>("Surface/18"));
                base.ScreenManager.RemoveScreen(component);
                base.ScreenManager.AddScreen(component);
            }
            if (this.level14.Hover && (state.LeftButton == ButtonState.Released) && (this.mouseLastFrame.LeftButton == ButtonState.Pressed))
            {
                base.ExitScreen();
                Screen01 component = ((Game1)base.ScreenManager.Game).screen01;
                ContentManager content = base.ScreenManager.Content;
                component.SetLevelInfo(content.Load<LevelInfo>("Level/14"), content.Load<Texture2D>("Background//background1"), content.Load<Texture2D>("Grass/29"), content.Load<Texture2D>("LongGrass/15"), content.Load<Texture2D>("Surface/18"));
                base.ScreenManager.RemoveScreen(component);
                base.ScreenManager.AddScreen(component);
            }
            if (this.level15.Hover && (state.LeftButton == ButtonState.Released) && (this.mouseLastFrame.LeftButton == ButtonState.Pressed))
            {
                base.ExitScreen();
                Screen01 component = ((Game1)base.ScreenManager.Game).screen01;
                ContentManager content = base.ScreenManager.Content;
                // Stages 15 to 18 keep Grass/29 but change to LongGrass/210 and Surface/211.
                component.SetLevelInfo(content.Load<LevelInfo>("Level/15"), content.Load<Texture2D>("Background//background1"), content.Load<Texture2D>("Grass/29"), content.Load<Texture2D>("LongGrass/210"), content.Load<Texture2D>("Surface/211"));
                base.ScreenManager.RemoveScreen(component);
                base.ScreenManager.AddScreen(component);
            }
            if (this.level16.Hover && (state.LeftButton == ButtonState.Released) && (this.mouseLastFrame.LeftButton == ButtonState.Pressed))
            {
                base.ExitScreen();
                Screen01 component = ((Game1)base.ScreenManager.Game).screen01;
                ContentManager content = base.ScreenManager.Content;
                component.SetLevelInfo(content.Load<LevelInfo>("Level/16"), content.Load<Texture2D>("Background//background1"), content.Load<Texture2D>("Grass/29"), content.Load<Texture2D>("LongGrass/210"), content.Load<Texture2D>("Surface/211"));
                base.ScreenManager.RemoveScreen(component);
                base.ScreenManager.AddScreen(component);
            }
            if (this.level17.Hover && (state.LeftButton == ButtonState.Released) && (this.mouseLastFrame.LeftButton == ButtonState.Pressed))
            {
                base.ExitScreen();
                Screen01 component = ((Game1)base.ScreenManager.Game).screen01;
                ContentManager content = base.ScreenManager.Content;
                component.SetLevelInfo(content.Load<LevelInfo>("Level/17"), content.Load<Texture2D>("Background//background1"), content.Load<Texture2D>("Grass/29"), content.Load<Texture2D>("LongGrass/210"), content.Load<Texture2D>("Surface/211"));
                base.ScreenManager.RemoveScreen(component);
                base.ScreenManager.AddScreen(component);
            }
            if (this.level18.Hover && (state.LeftButton == ButtonState.Released) && (this.mouseLastFrame.LeftButton == ButtonState.Pressed))
            {
                base.ExitScreen();
                Screen01 component = ((Game1)base.ScreenManager.Game).screen01;
                ContentManager content = base.ScreenManager.Content;
                component.SetLevelInfo(content.Load<LevelInfo>("Level/18"), content.Load<Texture2D>("Background//background1"), content.Load<Texture2D>("Grass/29"), content.Load<Texture2D>("LongGrass/210"), content.Load<Texture2D>("Surface/211"));
                base.ScreenManager.RemoveScreen(component);
                base.ScreenManager.AddScreen(component);
            }
            // Needs no earlier press, so a press that began elsewhere and is dragged onto back
            // also fires it.
            if (this.backButton.Hover && (state.LeftButton == ButtonState.Pressed))
            {
                base.ExitScreen();
                // A fresh Man3 is built on each use, unlike the reused screen01.
                base.ScreenManager.AddScreen(new Man3());
            }
            // Saved after all checks so the next call can detect the press-to-release edge used by
            // the stages. A press held since the screen before is not saved, so letting it go
            // picks no stage.
            if (state.LeftButton == ButtonState.Released || input.IsNewLeftButtonPress())
                this.mouseLastFrame = state;
        }

        /// <summary>
        /// Advances the cursor first, then the base screen, then every button, once per frame.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            this.mouse.Update(gameTime);
            // Passes false in place of coveredByOtherScreen, so the value received here never
            // reaches the base update.
            base.Update(gameTime, otherScreenHasFocus, false);
            // Buttons update after the base call, each given only gameTime.
            this.level1.Update(gameTime);
            this.level2.Update(gameTime);
            this.level3.Update(gameTime);
            this.level4.Update(gameTime);
            this.level5.Update(gameTime);
            this.level6.Update(gameTime);
            this.level7.Update(gameTime);
            this.level8.Update(gameTime);
            this.level9.Update(gameTime);
            this.level10.Update(gameTime);
            this.level11.Update(gameTime);
            this.level12.Update(gameTime);
            this.level13.Update(gameTime);
            this.level14.Update(gameTime);
            this.level15.Update(gameTime);
            this.level16.Update(gameTime);
            this.level17.Update(gameTime);
            this.level18.Update(gameTime);
            this.backButton.Update(gameTime);
        }

        /// <summary>
        /// Draws everything inside one Begin/End pair with default settings, where call order sets
        /// layering, so later draws cover earlier ones.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            base.ScreenManager.SpriteBatch.Begin();
            // The background is scaled to fill the rectangle saved at load time, whatever the
            // texture's size.
            base.ScreenManager.SpriteBatch.Draw(this.backgroundlevel, this._viewport, Color.White);
            this.level1.Draw();
            this.level2.Draw();
            this.level3.Draw();
            this.level4.Draw();
            this.level5.Draw();
            this.level6.Draw();
            this.level7.Draw();
            this.level8.Draw();
            this.level9.Draw();
            this.level10.Draw();
            this.level11.Draw();
            this.level12.Draw();
            this.level13.Draw();
            this.level14.Draw();
            this.level15.Draw();
            this.level16.Draw();
            this.level17.Draw();
            this.level18.Draw();
            this.backButton.Draw();
            // The cursor goes last so it stays above every button; it is handed the batch while
            // Begin is still active.
            this.mouse.Draw(gameTime, base.ScreenManager.SpriteBatch);
            base.ScreenManager.SpriteBatch.End();
        }
    }
}
