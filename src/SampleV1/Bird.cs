/*
 * Birds are animated sprites drawn at their physics body's position and rotation, scaled to their
 * rectangle. Animation's constructor calls each subclass's LoadTextures and then
 * GenAnimationIndex, so the state set in LoadTextures picks the frame pattern. RedBird and
 * AzureBird set a texture set and the idle state. YellowBird and BlackBird set no textures, so
 * their Draw only advances the frame.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using FarseerPhysics.SamplesFramework;
using Sample.data;
using FarseerPhysics.Factories;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Dynamics.Contacts;

namespace SampleV1
{
    public abstract class Bird : Animation
    {
        private CHARACTER_TYPE birdType;
        private State birdState;
        public CHARACTER_TYPE Bird_Type
        {
            get { return birdType; }
            set { birdType = value ;}
        }
        public State Bird_State
        {
            get { return birdState; }
            set { birdState = value; }
        }
		/// <summary>
		/// Set in each subclass constructor, after the base constructors, so it is still null while
		/// LoadTextures and GenAnimationIndex run.
		/// </summary>
		public BirdInfo _BirdInfo;
        /// <summary>
        /// This body runs after Animation's constructor has already loaded textures and filled the
        /// frame table.
        /// </summary>
        public Bird(Rectangle RectArea, MasterTexture mas)
            : base(RectArea, mas)
        {
            
           
            Position = new Vector2(RectArea.X, RectArea.Y);
            // Integer division: a 45 by 30 rectangle gives an origin of (22, 15).
            Origin = new Vector2(RectArea.Width / 2, RectArea.Height / 2);
            
        }
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
           
            Action ActionAnim = AnimationIndex[currIndex++];
            if (currIndex == MAX_FRAME) currIndex = 0;
            if (TextureDic != null)
            {
                // The body position is in simulation units and is converted to pixels, so Body
                // must be assigned before the first Draw.
                Vector2 position = ConvertUnits.ToDisplayUnits(Body.Position);
                Texture2D texture = TextureDic[ActionAnim];
                // Stretches any texture to the rectangle: a 50-pixel-wide rectangle and a
                // 100-pixel-wide texture give an X scale of 0.5.
                Vector2 Scale = new Vector2(((float)RectArea.Width) / texture.Width, ((float)RectArea.Height) / texture.Height);
                // The origin is the texture's centre, so the sprite turns about the body's centre.
                Vector2 origin = new Vector2(texture.Width / 2, texture.Height / 2);
                spriteBatch.Draw(texture, position, null, Color.White, Body.Rotation, origin, Scale, SpriteEffects.None, 0f);
            }
        }
        public override void GenAnimationIndex()
        {
            // The state read here is the one LoadTextures set, or the enum's default value if it
            // set none.
            switch (Bird_State)
            {
                case State.BIRD_IDLE:
                    // With MAX_FRAME 60, frames 0–9 and 25–59 are idle and frames 10–24 have
                    // closed eyes, so the eyes close for 15 of every 60 draws. MAX_FRAME must be
                    // at least 25 to hold the second loop.
                    for (int i = 0; i < 10; i++) AnimationIndex[i] = Action.BIRD_IDLE;
                    for (int i = 10; i < 25; i++) AnimationIndex[i] = Action.BIRD_CLOSE_EYE;
                    for (int i = 25; i < MAX_FRAME; i++) AnimationIndex[i] = Action.BIRD_IDLE;
                    break;
                // These states leave the table as it is, so its slots keep the default Action
                // value.
                case State.BIRD_ACTIVE:
                    break;
                case State.BIRD_ATTACKING:
                    break;
                case State.BIRD_DYING:
                    break;

            }
        }

    }
    public class RedBird : Bird
    {
        public RedBird(Rectangle RectArea,MasterTexture mas)
            : base(RectArea, mas)
        {
			_BirdInfo = new BirdInfo(this);
        }
        
        public override void LoadTextures(MasterTexture masterTexture)
        {
            TextureDic = masterTexture.RedBirdTextures;
            // Selects the blink pattern, because GenAnimationIndex runs right after this.
            Bird_State = State.BIRD_IDLE;
        }
        public override void GenAnimationIndex()
        {

            base.GenAnimationIndex();
        }
    }
    public class YellowBird : Bird
    {
        public YellowBird(Rectangle RectArea, MasterTexture mas)
            : base(RectArea, mas)
        {
			_BirdInfo = new BirdInfo(this);
        }
        
        /// <summary>
        /// TextureDic stays null and no state is set, so this bird's Draw advances frames without
        /// drawing.
        /// </summary>
        public override void LoadTextures(MasterTexture masterTexture)
        {
        }
        public override void GenAnimationIndex()
        {

            base.GenAnimationIndex();
        }
    }
    public class BlackBird : Bird
    {
        public BlackBird(Rectangle RectArea, MasterTexture mas)
            : base(RectArea, mas)
        {
			_BirdInfo = new BirdInfo(this);
        }
        
        public override void LoadTextures(MasterTexture masterTexture)
        {
        }
        public override void GenAnimationIndex()
        {

            base.GenAnimationIndex();
        }

    }
    public class AzureBird : Bird
    {
        public AzureBird(Rectangle RectArea, MasterTexture mas)
            : base(RectArea, mas)
        {
			_BirdInfo = new BirdInfo(this);
        }
        
        public override void LoadTextures(MasterTexture masterTexture)
        {
            TextureDic = masterTexture.AzureBirdTextures;
            Bird_State = State.BIRD_IDLE;
        }
        public override void GenAnimationIndex()
        {
            base.GenAnimationIndex();
        }
    }
}
