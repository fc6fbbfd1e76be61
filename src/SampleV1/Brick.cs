/*
 * Bricks are physics-backed sprites whose texture is chosen each draw from a state based on
 * remaining health. Each subclass creates its BrickInfo and starts _CurrentHealth at that full
 * Health value. Draw splits Health into quarters to pick one of four states, then draws that
 * state's texture at the body's position and rotation.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FarseerPhysics.SamplesFramework;

namespace SampleV1
{
    public class Brick : GameObject
    {
        /// <summary>
        /// Draw reads all four brick states, so each needs a texture.
        /// </summary>
        public Dictionary<State, Texture2D> TextureDic;
        public Rectangle RectArea;
        public Vector2 Center;
        public BrickSizeType _SizeType;
		public BrickInfo _BrickInfo;
        State currentState;
        public State BrickState
        {
            get { return currentState; }
            set { currentState = value; }
        }
        

        public Brick(Dictionary<State, Texture2D> TextureDic, Rectangle RectArea, BrickSizeType _SizeType)
        {
            this.TextureDic = TextureDic;
            this.RectArea = RectArea;
            this._SizeType = _SizeType;
            // Integer division: a rectangle at (10, 20) sized 30 by 45 gives a centre of (25, 42).
            Center = new Vector2(RectArea.X + RectArea.Width / 2, RectArea.Y + RectArea.Height / 2);
        }
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Reads _BrickInfo, which only the subclasses assign. With Health 100 the quarter is
            // 25: health 20 gives DAMAGE3, 40 gives DAMAGE2, 60 gives DAMAGE1 and 80 gives
            // STANDARD.
            float percent = _BrickInfo.Health / 4f;
            // Zero or negative health also falls into this, the most damaged state.
            if (_CurrentHealth <= percent)
            {
   
                    BrickState = State.BRICK_DAMAGE3;
            }
            else if (_CurrentHealth <= 2 * percent && _CurrentHealth > percent)
            {
       
                BrickState = State.BRICK_DAMAGE2;
            }
            else if (_CurrentHealth <= 3* percent && _CurrentHealth > 2*percent)
            {

                BrickState = State.BRICK_DAMAGE1;
            }
            else
               BrickState = State.BRICK_STANDARD;
            
            // The standard texture's size sets the origin and scale used for every state, so the
            // damaged textures are taken to have the same size.
            Texture = TextureDic[State.BRICK_STANDARD];
            Vector2 origin = new Vector2(Texture.Width / 2, Texture.Height / 2);
            Vector2 position = ConvertUnits.ToDisplayUnits(Body.Position);
            Vector2 Scale = new Vector2(((float)RectArea.Width) / Texture.Width, ((float)RectArea.Height) / Texture.Height);
            spriteBatch.Draw(TextureDic[BrickState], position, null, Color.White, Body.Rotation, origin, Scale, SpriteEffects.None, 0f);
            
            
        }
        
    }
    public class WoodBrick : Brick
    {
        public WoodBrick(Dictionary<State, Texture2D> TextureDic, Rectangle RectArea, BrickSizeType SizeType)
            : base(TextureDic, RectArea, SizeType)
        {
			_BrickInfo = new BrickInfo(this);
            // A new brick starts at full health, which puts it in the standard state.
            _CurrentHealth = _BrickInfo.Health;
        }
        
    }

    public class CrystalBrick : Brick
    {
        public CrystalBrick(Dictionary<State, Texture2D> TextureDic, Rectangle RectArea, BrickSizeType SizeType)
            : base(TextureDic, RectArea, SizeType)
        {
			_BrickInfo = new BrickInfo(this);
            _CurrentHealth = _BrickInfo.Health;
        }
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            base.Draw(gameTime, spriteBatch);
        }
    }

    public class StoneBrick : Brick
    {
        public StoneBrick(Dictionary<State, Texture2D> TextureDic, Rectangle RectArea, BrickSizeType SizeType)
            : base(TextureDic, RectArea, SizeType)
        {
			_BrickInfo = new BrickInfo(this);
            _CurrentHealth = _BrickInfo.Health;
        }
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            base.Draw(gameTime, spriteBatch);
        }
        
    }
}
