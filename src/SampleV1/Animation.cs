/*
 * Frame-by-frame sprite animation: a table of Action values, one per frame, is looked up in a
 * texture dictionary, and each Draw shows the current slot and moves to the next, wrapping at the
 * end.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using FarseerPhysics;

namespace SampleV1
{
    public class Animation : GameObject
    {
        private int _maxframe = 60;
        /// <summary>
        /// Setting this allocates a new, empty table, so GenAnimationIndex has to run again
        /// afterwards.
        /// </summary>
        public int MAX_FRAME 
        {
            get 
            { 
                return _maxframe;
            }
            set 
            {
                _maxframe = value;
                AnimationIndex = new Action[_maxframe]; 
            }
        }
        protected int currIndex = 0;
        public Dictionary<Action, Texture2D> TextureDic;
        public Action[] AnimationIndex;
        
        public Rectangle RectArea;

       /// <summary>
       /// LoadTextures runs before GenAnimationIndex, so a subclass can set the state that decides
       /// the frame pattern; both run before any subclass constructor body.
       /// </summary>
       public Animation(Rectangle RectArea, MasterTexture masterTexture)
        {
             AnimationIndex = new Action[MAX_FRAME];
             LoadTextures(masterTexture);
             this.RectArea = RectArea;
             GenAnimationIndex();
        }
       public virtual void LoadTextures(MasterTexture masterTexture)
        {
        }
       public virtual void GenAnimationIndex()
        {
        }
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // With MAX_FRAME 60, reading slot 59 leaves currIndex at 60, which resets it to 0; the
            // index advances even when nothing is drawn.
            Action ActionAnim = AnimationIndex[currIndex++];
            if (currIndex == MAX_FRAME) currIndex = 0;
            if (TextureDic != null)
                spriteBatch.Draw(TextureDic[ActionAnim], RectArea, Color.White);
        }
        
    }
}
