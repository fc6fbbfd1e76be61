/*
 * Pairs a texture with the point used as its drawing origin; the one-argument constructor centers
 * it, so a 64x32 texture gets origin (32, 16).
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace FarseerPhysics.SamplesFramework
{
    /// <summary>
    /// A very simple sprite abstraction
    /// </summary>
    public struct Sprite
    {
        public Vector2 Origin;
        public Texture2D Texture;

        public Sprite(Texture2D texture, Vector2 origin)
        {
            Texture = texture;
            Origin = origin;
        }

        public Sprite(Texture2D sprite)
        {
            Texture = sprite;
            Origin = new Vector2(sprite.Width/2f, sprite.Height/2f);
        }
    }
}
