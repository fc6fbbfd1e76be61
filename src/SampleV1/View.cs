/*
 * Abstract base for anything that updates and draws each frame. It offers two Update overloads,
 * one with the window rectangle, plus an ID and a visibility flag. IsVisible starts true in the
 * constructor.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace SampleV1
{
    public abstract class View
    {
        private string ID_ { get; set; }
        private bool visible { get; set; }
        public abstract void Update(GameTime time);
        public abstract void Update(GameTime gameTime, Rectangle windowClient);
        public abstract void Draw(GameTime gameTime, SpriteBatch spriteBatch);
        public string ID
        {
            get { return ID_ ; }
            set { ID_ = value; }
        }
        public bool IsVisible
        {
            get { return visible; }
            set { visible = value; }
        }
        public View()
        {
            IsVisible = true;
        }
    }
}
