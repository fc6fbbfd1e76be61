using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


using FarseerPhysics.SamplesFramework;

namespace SampleV1
{
    /// <summary>
    /// Side panel that slides in from the left edge while open, toggled by the B key, and hosts
    /// three buttons.
    /// </summary>
    public class Toolbar : GameScreen
    {
        Texture2D selectTexture;        
        Texture2D replayTexture;       
        Texture2D menuTexture;
        Texture2D background;
        private GraphicsDevice graphics;

        Viewport viewport;        

        /// <summary>
        /// The select button instance.
        /// </summary>
        public MenuButton selectButton;

        /// <summary>
        /// The replay button instance.
        /// </summary>
        public MenuButton replayButton;      
        
        /// <summary>
        /// The menu button instance.
        /// </summary>
        public MenuButton menuButton;
        private KeyboardState keyboardLastFrame;
        private PhysicsGameScreen physicScreen;
        private Rectangle rect;

        /// <summary>
        /// Whether the toolbar is opening (toggled with the B key)
        /// </summary>
        private bool isStart = false;
        /// <summary>
        /// Whether can see the three button
        /// </summary>
        private bool isVisible = false;
        private int speed = 10;

        public Toolbar(Texture2D _background,PhysicsGameScreen _physicScreen)
        {
            background = _background;
            physicScreen = _physicScreen;
            graphics = _physicScreen.ScreenManager.GraphicsDevice;
            viewport = graphics.Viewport;
            LoadContent();
        }

        /// <summary>
        /// Loads the content.
        /// </summary>
        public void LoadContent()
        {
            selectTexture = physicScreen.ScreenManager.Content.Load<Texture2D>("Man2/Stop");
            replayTexture = physicScreen.ScreenManager.Content.Load<Texture2D>("Man2/Replay");
            menuTexture = physicScreen.ScreenManager.Content.Load<Texture2D>("Man2/Menu");

            selectButton = new MenuButton(selectTexture, false, Vector2.Zero, physicScreen);
            replayButton = new MenuButton(replayTexture, false, Vector2.Zero, physicScreen);
            menuButton = new MenuButton(menuTexture, false, Vector2.Zero, physicScreen);

            // Zero width means fully closed; the height stays at the viewport height taken at load
            // time.
            rect = new Rectangle(0,0,0,graphics.Viewport.Height);
        }

        /// <summary>
        /// Slides the toolbar open or closed and positions its buttons.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            KeyboardState curKeyboard = Keyboard.GetState();
            // Toggles only on the frame B goes down, so holding B does not flip the panel every
            // frame.
            if (curKeyboard.IsKeyDown(Keys.B) && keyboardLastFrame.IsKeyUp(Keys.B))
            {
                isStart = !isStart;
            }

            if (isStart)
            {
                startRect();

            }
            else 
            {
                endRect();
            }
            // Stored after the check so the next frame compares against this frame's keys.
            keyboardLastFrame = curKeyboard;

            // Buttons appear only once the panel is wider than the select texture, centred on the
            // panel: at 300 by 600, select sits at (150,300), replay at (150,200) and menu at
            // (150,400).
            if (rect.Width > selectTexture.Width)
            {
                selectButton.Position = new Vector2(rect.Width / 2,rect.Height / 2);
                replayButton.Position = new Vector2(rect.Width / 2,rect.Height / 2 -100);
                menuButton.Position = new Vector2(rect.Width / 2 ,rect.Height/2 +100);
                isVisible = true;
            }
            else 
            {
                isVisible = false;
            }
            selectButton.Update(gameTime);
            menuButton.Update(gameTime);
            replayButton.Update(gameTime);
        }


        public void startRect()
        {      
            // Grows by speed each frame and can pass a third by up to speed minus one: with an 800
            // wide viewport it stops at 270, not 266.
            if (rect.Width < graphics.Viewport.Width / 3)
            {
                rect.Width += speed;
            }
        }

        public void endRect()
        {
            // Shrinks by speed each frame and is held at zero.
            rect.Width -= speed;
            if (rect.Width < 0)
            {
                rect.Width = 0;
            }
        }
        /// <summary>
        /// Handles the input.
        /// </summary>
        /// <param name="input">The input.</param>
        public void HandleInput(InputHelper input,GameTime gameTime)
        {
            // Hidden buttons keep their last positions, so they take the cursor only while shown.
            if (input.IsCursorValid && isVisible)
            {
                selectButton.Collide(input.Cursor);
                replayButton.Collide(input.Cursor);
                menuButton.Collide(input.Cursor);
            }
            else
            {
                // Clears hover so no button stays highlighted while the cursor is invalid or the
                // panel is closed.
                selectButton.Hover = false;
                replayButton.Hover = false;
                menuButton.Hover = false;
            }

            
        }

        /// <summary>
        /// Draws the toolbar and its buttons.
        /// </summary>
        public void Draw(GameTime gameTime,SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(background, rect, Color.White);
            if (isVisible)
            {
                selectButton.Draw();
                replayButton.Draw();
                menuButton.Draw();
            }
            
        }
    }
}
