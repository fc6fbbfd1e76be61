using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace FarseerPhysics.SamplesFramework
{
    /// <summary>
    /// Mouse and keyboard as read once a frame by the ScreenManager.
    /// </summary>
    public class InputHelper
    {
        private KeyboardState _keyboardState;
        private KeyboardState _lastKeyboardState;
        private MouseState _lastMouseState;

        public MouseState MouseState { get; private set; }
        public Vector2 Cursor { get; private set; }

        /// <summary>
        /// True while the pointer is inside the viewport.
        /// </summary>
        public bool IsCursorValid { get; private set; }

        public void Update(Viewport viewport)
        {
            _lastKeyboardState = _keyboardState;
            _keyboardState = Keyboard.GetState();
            _lastMouseState = MouseState;
            MouseState = Mouse.GetState();
            Cursor = new Vector2(MouseState.X, MouseState.Y);
            IsCursorValid = viewport.Bounds.Contains(MouseState.X, MouseState.Y);
        }

        public bool IsNewKeyPress(Keys key)
        {
            return _keyboardState.IsKeyDown(key) && _lastKeyboardState.IsKeyUp(key);
        }

        /// <summary>
        /// True on the frame the left button goes down, so a press held since an earlier screen
        /// is not new to the screen that follows it.
        /// </summary>
        public bool IsNewLeftButtonPress()
        {
            return MouseState.LeftButton == ButtonState.Pressed && _lastMouseState.LeftButton == ButtonState.Released;
        }
    }
}
