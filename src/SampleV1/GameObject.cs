/*
 * Defines a sprite-sheet animated game object on top of the abstract View. Both Update overloads
 * step the same frame counter, row by row, using elapsed game time. Draw then cuts the current
 * frame's cell out of Texture and draws it at the Farseer body's position, converted to display
 * units. The frame fields and size properties must be set by the caller before animation or
 * drawing gives useful results.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using FarseerPhysics.Dynamics;
using FarseerPhysics.SamplesFramework;
namespace SampleV1
{
    public class GameObject:View
    {
        public Texture2D Texture { get; set; }
        public string ID { get; set; }
        public Point SheetSize { get; set; }
        public int MilliSecondsPerFrame { get; set; }
        /// <summary>
        /// Milliseconds gathered since the last frame change. Both Update overloads add to it and
        /// reset it to zero.
        /// </summary>
        public int timeSinceLastFrame = 0;
        /// <summary>
        /// Column (X) and row (Y) of the sheet cell currently shown. Draw multiplies it by
        /// FrameSize to find the source rectangle.
        /// </summary>
        public Point currentFrame;
        public Vector2 Speed { get; set; }
        public Vector2 Position { get; set; }
        public Point FrameSize { get; set; }
        public Point Offset { get; set; }
        public Vector2 Origin { get; set; }
        public float Scale { get; set; }
        public Body Body { get; set; }
        public float _CurrentHealth;
        public float CurrentHealth
        {
            get 
            { 
               return _CurrentHealth;
            }
            set
            {
                _CurrentHealth = value;
            }
        }
        public GameObject(){}
        public GameObject(Texture2D Texture)
        {
            this.Texture = Texture;
            Scale = 1f;
        }
        /// <summary>
        /// FrameSize is still (0,0) when Position is computed here, so Position starts equal to
        /// Origin.
        /// </summary>
        public GameObject(Texture2D Texture,Vector2 Origin)
        {
            this.Texture = Texture;
            this.Origin = Origin;
            Position = Origin - new Vector2(FrameSize.X / 2, FrameSize.Y / 2);
            Scale = 1f;
        }
        public override void Update(GameTime gameTime, Rectangle windowClient)
        {
            // The counter resets to zero instead of subtracting the period, so any time beyond
            // MilliSecondsPerFrame is dropped. The wrap test uses "greater than", so with
            // SheetSize (3,2) X runs 0,1,2,3 and then returns to 0 while Y advances. Y wraps the
            // same way after row 2.
            timeSinceLastFrame += gameTime.ElapsedGameTime.Milliseconds;
            if (timeSinceLastFrame > MilliSecondsPerFrame)
            {
                timeSinceLastFrame = 0;
                currentFrame.X++;
                if (currentFrame.X > SheetSize.X)
                {
                    currentFrame.X = 0;
                    currentFrame.Y++;
                   if (currentFrame.Y > SheetSize.Y)
                   {
                       currentFrame.Y = 0;
                   }
                }
            }
        }
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The screen position comes from Body.Position, not from Position, so Body must be
            // assigned before a visible, textured object is drawn. With FrameSize (32,32) and
            // currentFrame (2,1), the source rectangle is (64,32,32,32).
            if (IsVisible && Texture != null)

                spriteBatch.Draw(Texture, ConvertUnits.ToDisplayUnits(Body.Position), new Rectangle(currentFrame.X * FrameSize.X,
                currentFrame.Y * FrameSize.Y,
                FrameSize.X, FrameSize.Y),
                Color.White, 0f, Vector2.Zero, Scale, SpriteEffects.None, 0f);
        }

        public override void Update(GameTime gameTime)
        {
            // Same frame stepping as the windowClient overload. The window rectangle is not used
            // there either.
            timeSinceLastFrame += gameTime.ElapsedGameTime.Milliseconds;
            if (timeSinceLastFrame > MilliSecondsPerFrame)
            {
                timeSinceLastFrame = 0;
                currentFrame.X++;
                if (currentFrame.X > SheetSize.X)
                {
                    currentFrame.X = 0;
                    currentFrame.Y++;
                    if (currentFrame.Y > SheetSize.Y)
                    {
                        currentFrame.Y = 0;
                    }

                }
            }
        }
    }
}
