using System;
using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using FarseerPhysics.SamplesFramework;



namespace SampleV1
{
    public class Game1 : Game   /// ke thua tu Game
    {
        GraphicsDeviceManager _graphics;
        SpriteBatch spriteBatch;

        public Screen1 screen1;
        public Screen01 screen01;

        ContentManager contentManager;
        ScreenManager _screenManager;

        public Audio_Library audio;

        public ScreenManager ScreenManager
        {
            get { return _screenManager; }
            set { _screenManager = value; }
        }


        public Game1()
        {
            // The system pointer is hidden.
            this.IsMouseVisible = false;
            _graphics = new GraphicsDeviceManager(this);
            _graphics.PreferMultiSampling = true;
            // MonoGame asks the GL window for more samples than a software GL has; it offers four.
            _graphics.PreparingDeviceSettings += (sender, e) => e.GraphicsDeviceInformation.PresentationParameters.MultiSampleCount = 4;
            _graphics.PreferredBackBufferWidth = 800;
            _graphics.PreferredBackBufferHeight = 600;
            // 24 pixels per simulation metre, so the 800 pixel wide back buffer spans about 33.3
            // metres.
            ConvertUnits.SetDisplayUnitToSimUnitRatio(24f);
            this.IsFixedTimeStep = true;
            _graphics.IsFullScreen = false;
            Content.RootDirectory = "Content";

            // The screen manager is registered as a component here so base.Initialize and the game
            // loop update and draw it.
            ScreenManager = new ScreenManager(this);
            audio = new Audio_Library(Content);
            Components.Add(ScreenManager);
        }

        /// <summary>
        /// This overload only stores the content manager; it creates no graphics device manager,
        /// screen manager or audio, so only the parameterless constructor prepares a game that can
        /// run.
        /// </summary>
        public Game1(ContentManager contentManager)
        {
            this.contentManager = contentManager;
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>

        protected override void Initialize()
        {
            // Runs first so the registered components, including the screen manager, are
            // initialized before screens are added.
            base.Initialize();

            screen01 = new Screen01();
           
            // Added before the logo so it is drawn beneath it.
            ScreenManager.AddScreen(new BackgroundScreen());

            ScreenManager.AddScreen(new LogoScreen(TimeSpan.FromSeconds(1)));
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // Allows the game to exit
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                this.Exit();

          
            base.Update(gameTime);
        }


        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            // Cleared every frame before the components draw on top.
            GraphicsDevice.Clear(Color.CornflowerBlue);

            base.Draw(gameTime);
        }


    }
}
