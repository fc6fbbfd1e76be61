using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace FarseerPhysics.SamplesFramework
{
    /// <summary>
    /// This class simply holds a bunch of SpriteFonts for convenience.
    /// </summary>
    public class SpriteFonts
    {
        /// <summary>
        /// The content manager is not used and no font is loaded, so all three fields stay null
        /// until something outside this class assigns them.
        /// </summary>
        public SpriteFonts(ContentManager contentManager)
        {
            
        }

        public SpriteFont DetailsFont;
        public SpriteFont FrameRateCounterFont;
        public SpriteFont MenuSpriteFont;
    }
}
