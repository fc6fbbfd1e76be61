/*
 * A pig character that picks its animation frame on each draw and renders that frame at its
 * physics body's position and rotation. GenAnimationIndex fills AnimationIndex with actions
 * according to Pig_State, and Draw steps through those entries one per call, looping back at
 * MAX_FRAME. LoadTextures attaches the small pig texture set and sets the idle state. SmallPig,
 * MediumPig and BigPig each build a PigInfo from themselves and take their starting health from
 * it.
 */
using System;
using Microsoft.Xna.Framework;
using Sample.data;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using FarseerPhysics.SamplesFramework;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Collision;
using FarseerPhysics.Dynamics.Contacts;
using FarseerPhysics.Factories;

namespace SampleV1
{
    public class Pig : Animation
    {
        public PigInfo _PigInfo;
        Boolean _IsDead = false;
        CHARACTER_TYPE _Type;
        State _State;

        public CHARACTER_TYPE Pig_Type
        {
            get { return _Type; } set { _Type = value; }
        }

        public State Pig_State
        {
            get { return _State; } set { _State = value; }
        }

        public Boolean IsDead
        {
            get
            {
                // A pig set dead, or with health below zero, is dead; at exactly zero health it
                // still reports alive.
                if (_IsDead || _CurrentHealth < 0)
                {
                    return true;
                }
                return false;

            }
            set
            {
                _IsDead = value;
            }
        }

        public Pig(Rectangle RectArea,MasterTexture mas):
            base(RectArea,mas)
        {
            Position = new Vector2(RectArea.X, RectArea.Y);
            Origin = new Vector2(RectArea.Width / 2,
                                                   RectArea.Height / 2);
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The entry is read before the wrap check, so currIndex must start below MAX_FRAME;
            // when it reaches MAX_FRAME it resets to 0 and the sequence loops.
            Action action = AnimationIndex[currIndex++];
            if (currIndex == MAX_FRAME)
                currIndex = 0;

            if (TextureDic != null)
            {
                // The drawing position comes from the body, converted from simulation units to
                // pixels; the Position set in the constructor is not used here.
                Vector2 currPosition = ConvertUnits.ToDisplayUnits(this.Body.Position);
                Texture2D texture = TextureDic[action];

                // Stretches the texture to the pig's rectangle, so an 80x80 texture in a 40x40
                // area is drawn at scale 0.5.
                Vector2 Scale = new Vector2(RectArea.Width / (float)texture.Width, RectArea.Height / (float)texture.Height);

                // This local origin at the texture centre hides the inherited Origin, so the
                // sprite rotates about the body's centre.
                Vector2 Origin = new Vector2(texture.Width / 2, texture.Height / 2);

                    spriteBatch.Draw(texture,
                      currPosition,
                      null,
                      Color.White,
                      Body.Rotation,
                      Origin,
                      Scale,
                      SpriteEffects.None,
                      0f);



            }

        }

        public override void LoadTextures(MasterTexture masterTexture)
        {
            // Every pig subclass shown here ends up with the small pig textures.
            TextureDic = masterTexture.SmallPigTextures;
            // GenAnimationIndex only fills entries for PIG_IDLE, so this state must be set before
            // it runs, or the index keeps its old contents.
            Pig_State = State.PIG_IDLE;

        }

        public override void GenAnimationIndex()
        {
            switch (Pig_State)
            {
                case State.PIG_IDLE:
                    {


                        // Frames 0 to 9 are idle, 10 to 24 have the eyes closed, and the rest are
                        // idle, which needs AnimationIndex to hold at least 25 entries.
                        for (int i = 0; i < 10; i++)
                        {
                            AnimationIndex[i] = Action.PIG_IDLE;

                        }

                        for (int i = 10; i < 25; i++)
                        {
                            AnimationIndex[i] = Action.PIG_CLOSE_EYE;

                        }

                        for (int i = 25; i < MAX_FRAME; i++)
                        {
                            AnimationIndex[i] = Action.PIG_IDLE;

                        }

                    }
                    break;
                default:
                    break;


            }


        }
    }

    public class SmallPig : Pig
    {
        public SmallPig(Rectangle RectArea, MasterTexture mas) :
            base(RectArea,mas)
        {
            // Health is copied from PigInfo at construction, so later changes to PigInfo.Health do
            // not affect this pig.
            _PigInfo = new PigInfo(this);
            _CurrentHealth = _PigInfo.Health;
        }

    }

    public class MediumPig : Pig
    {
        public MediumPig(Rectangle RectArea, MasterTexture mas) :
            base(RectArea,mas)
        {

            _PigInfo = new PigInfo(this);
            _CurrentHealth = _PigInfo.Health;
            
        }
    }

    public class BigPig : Pig
    {
        public BigPig(Rectangle RectArea, MasterTexture mas) :
            base(RectArea,mas)
        {
            _PigInfo = new PigInfo(this);
            _CurrentHealth = _PigInfo.Health;
        }
    }
}
