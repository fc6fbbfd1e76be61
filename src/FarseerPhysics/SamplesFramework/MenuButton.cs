/*
 * A button drawn centred on its position that tracks whether the cursor is over it and grows
 * smoothly while it is. The owner calls Collide with the cursor, then Update to move the scale,
 * then Draw inside its own sprite batch.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace FarseerPhysics.SamplesFramework
{
    /// <summary>
    /// A texture centred on Position that grows while the cursor is over it.
    /// </summary>
    public class MenuButton
    {
        private readonly Texture2D _sprite;
        private readonly bool _flip;
        private readonly GameScreen _screen;
        private float _scale = 1;

        public MenuButton(Texture2D sprite, bool flip, Vector2 position, GameScreen screen)
        {
            _sprite = sprite;
            _flip = flip;
            _screen = screen;
            Position = position;
        }

        public Vector2 Position { get; set; }
        public bool Hover { get; set; }

        public void Collide(Vector2 cursor)
        {
            // The hit area is the unscaled texture, so at scale 1.1 the drawn edge reaches past
            // it; a 100×40 sprite at (300, 200) takes presses for x 250 to 349 and y 180 to 219.
            Rectangle area = new Rectangle((int)(Position.X - _sprite.Width / 2f), (int)(Position.Y - _sprite.Height / 2f), _sprite.Width, _sprite.Height);
            Hover = area.Contains((int)cursor.X, (int)cursor.Y);
        }

        public void Update(GameTime gameTime)
        {
            float step = (float)gameTime.ElapsedGameTime.TotalSeconds;
            // The scale moves one unit per second between 1 and 1.1, so growing or shrinking fully
            // takes about 0.1 s.
            _scale = MathHelper.Clamp(_scale + (Hover ? step : -step), 1, 1.1f);
        }

        /// <summary>
        /// Called inside the owning screen's sprite batch.
        /// </summary>
        public void Draw()
        {
            _screen.ScreenManager.SpriteBatch.Draw(_sprite, Position, null, Hover ? Color.LightYellow : Color.White, 0,
                new Vector2(_sprite.Width, _sprite.Height) / 2, _scale, _flip ? SpriteEffects.FlipHorizontally : SpriteEffects.None, 0);
        }
    }
}
