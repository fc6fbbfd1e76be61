/*
 * A playable physics level built from a LevelInfo asset. LoadContent makes a Farseer world with
 * downward gravity and turns each oriented box into a dynamic brick and each circle into a dynamic
 * body in birds. It also adds a static pig body at the pivot, a kinematic ground, and a pool of
 * fragment bodies. HandleInput runs a slingshot: dragging moves the static pig within a ring
 * around the pivot, releasing makes it dynamic and applies an impulse, and it resets when resting,
 * out of bounds or on Space. The world is stepped here, not in Update. PostSolveDelegate removes
 * birds hit hard and replaces a brick struck by the pig with fragments from the pool. Draw renders
 * every list through the camera view.
 */
using FarseerPhysics.Collision;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;
using FarseerPhysics.SamplesFramework;
using FarseerPhysics.Dynamics.Contacts;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using SampleV1;
using System;
using System.Collections.Generic;
using Sample.data;
using Microsoft.Xna.Framework.Content;

namespace FarseerPhysics.SamplesFramework
{
    public class Screen1 : PhysicsGameScreen
    {

        private Texture2D brickPieceTexture;
        private Texture2D pigTexture;
        private Texture2D brickTexture;
        private Texture2D birdTexture;

        Texture2D grass;
        LevelInfo level;

        private Body pig;
        private Body ground;

        /// <summary>
        /// The pivot is in display pixels. Positions are converted to sim units only after Offset
        /// is subtracted.
        /// </summary>
        private static readonly Vector2 PivitPoint = new Vector2(70, 500);
        /// <summary>
        /// Offset is half the viewport. With an 800x600 viewport it is (400,300), so pixel
        /// (400,300) maps to the world origin.
        /// </summary>
        private Vector2 Offset;
        /// <summary>
        /// These are the drawn diameters in pixels. Draw scales each texture to this size, which
        /// matches the 15-pixel radius of the circle bodies.
        /// </summary>
        private const float BirdSize = 30;
        private const float PigSize = 30;
        private const float Bricksize = 30;

        /// <summary>
        /// Compared with the current state in HandleInput to catch the frame on which the button is
        /// released.
        /// </summary>
        private MouseState mouseStateLastFrame;

        /// <summary>
        /// MAX_SIZE fragments for each brick of the level, sized when the level loads.
        /// </summary>
        private Body[] pieceArray;
        private const int MAX_SIZE = 20;
        private List<Body> bricks = new List<Body>();
        private List<Body> birds = new List<Body>();
        private List<Body> brickPiece = new List<Body>();
        private Texture2D background;
        private Rectangle _viewport;
        /// <summary>
        /// A 105-pixel downward shift added to the position of every box and circle loaded from the
        /// level.
        /// </summary>
        private Vector2 changeXAML = new Vector2(0,105);

        public override void LoadContent()
        {
            base.LoadContent();
            background = ScreenManager.Content.Load<Texture2D>("Man3/background1");
            grass = ScreenManager.Content.Load<Texture2D>("Man3/grass1");
            birdTexture = ScreenManager.Content.Load<Texture2D>("Man3/Element130");
            pigTexture = ScreenManager.Content.Load<Texture2D>("Man3/Element76");
            brickTexture = ScreenManager.Content.Load<Texture2D>("Man3/Element29");
            brickPieceTexture = ScreenManager.Content.Load<Texture2D>("Man3/Element53");
            level = ScreenManager.Content.Load<LevelInfo>("Level/buz");
            // For example, 5 boxes give 100 pool bodies, with slots 0 to 19 going to the first
            // brick broken.
            pieceArray = new Body[MAX_SIZE * level.ROs.Count];

            // This is a global Farseer setting that raises the number of position-correction
            // passes per step.
            Settings.PositionIterations = 100;

            World = new World(Vector2.UnitY * 9.8f);
            // PostSolve runs after the solver for each contact and supplies the normal impulses
            // that the delegate tests.
            World.ContactManager.PostSolve = PostSolveDelegate;

            Viewport screenSize = ScreenManager.GraphicsDevice.Viewport;
            // The background rectangle starts at minus half the screen, e.g. (-400,-300) for
            // 800x600, so it sits in the same offset coordinates as the bodies.
            _viewport = new Rectangle(-screenSize.Bounds.Width / 2, -screenSize.Bounds.Height / 2, 1200, 900);
            Offset = new Vector2(screenSize.Width / 2, screenSize.Height / 2);
            
            for (int i = 0; i < pieceArray.Length; ++i)
            {
                pieceArray[i] = BodyFactory.CreateRectangle(World,
                            ConvertUnits.ToSimUnits(brickPieceTexture.Width / 2),
                            ConvertUnits.ToSimUnits(brickPieceTexture.Height / 2), 1f);//moi manh co 1 body. dinh ra sau do 
            }
            for (int i = 0; i < 10; ++i)
                for (int j = i + 1; j < 10; ++j)
                    pieceArray[i].IgnoreCollisionWith(pieceArray[j]);//cac manh vo nguoi lon khong dung vao nhau
            foreach (OrientedBox roi in level.ROs)
            {
                // Size is the full width and height in pixels. The position is the box centre:
                // LeftTopPoint (500,200) with Size (40,80) and Offset (400,300) gives (520,240),
                // then (120,-60), then (120,45) after the shift.
                Body rect = BodyFactory.CreateRectangle(World,
                          ConvertUnits.ToSimUnits(roi.Size.X),
                          ConvertUnits.ToSimUnits(roi.Size.Y), 1f);
                          
                rect.BodyType = BodyType.Dynamic;
                rect.Position = ConvertUnits.ToSimUnits(new Vector2(roi.LeftTopPoint.X + roi.Size.X / 2f,
                roi.LeftTopPoint.Y + roi.Size.Y / 2f) - Offset + changeXAML);
                
                rect.Restitution = 0.2f;
                rect.Friction = 0.8f;
                // Draw reads this OrientedBox back to scale the brick texture to the box size.
                rect.UserData = roi;
                // Pool bodies ignore every brick, so fragments never collide with bricks.
                for (int i = 0; i < pieceArray.Length; ++i)
                    pieceArray[i].IgnoreCollisionWith(rect);
                bricks.Add(rect);
            }

            foreach (CircleObject circle in level.COs)
            {
                // The radius is fixed at 15 pixels whatever the CircleObject holds, and the centre
                // is LeftTopPoint plus 15 on each axis.
                Body bird = BodyFactory.CreateCircle(World,
                          ConvertUnits.ToSimUnits(15), 1f);
                bird.BodyType = BodyType.Dynamic;
                bird.Position = ConvertUnits.ToSimUnits(new Vector2(circle.LeftTopPoint.X + 15f,
                circle.LeftTopPoint.Y + 15f) - Offset + changeXAML);
                
                bird.Restitution = 0.2f;
                bird.Friction = 0.8f;
                for (int i = 0; i < pieceArray.Length; ++i)
                    pieceArray[i].IgnoreCollisionWith(bird);
                birds.Add(bird);
            }

            pig = BodyFactory.CreateCircle(World, ConvertUnits.ToSimUnits(15), 1f);
            // The pig stays static at the pivot until a release in HandleInput makes it dynamic.
            pig.BodyType = BodyType.Static;
            pig.Position = ConvertUnits.ToSimUnits(PivitPoint - Offset);
            pig.Restitution = 0.2f;
            pig.Friction = 0.8f;
            for (int i = 0; i < pieceArray.Length; ++i)
                pieceArray[i].IgnoreCollisionWith(pig);

            ground = BodyFactory.CreateRectangle(World,
                          ConvertUnits.ToSimUnits(1500),
                          ConvertUnits.ToSimUnits(20), 1f);
            // Kinematic bodies are not moved by gravity or by contacts, so the ground holds still.
            // It is 1500x20 pixels, centred at (100,570) before Offset.
            ground.BodyType = BodyType.Kinematic;
            ground.Friction = 0.8f;
            ground.Position = ConvertUnits.ToSimUnits(new Vector2(100, 570) - Offset);

            World.Gravity = Vector2.UnitY * 9.8f;
        }

        public override void HandleInput(InputHelper input, GameTime gameTime)
        {
            MouseState mouseState = input.MouseState;
            // While the button is held, the static pig follows the clamped cursor, wherever on
            // screen the press began.
            if (mouseState.LeftButton == ButtonState.Pressed
                && pig.BodyType == BodyType.Static)
            {
                //still dragging
                pig.Position = ConvertUnits.ToSimUnits(ClampPosition(new Vector2(mouseState.X, mouseState.Y)) - Offset);
            }
            // Release edge: pressed on the last frame and released now. This fires once per drag.
            if (mouseState.LeftButton == ButtonState.Released && mouseStateLastFrame.LeftButton == ButtonState.Pressed
              && pig.BodyType == BodyType.Static)
            {
                pig.Position = ConvertUnits.ToSimUnits(ClampPosition(new Vector2(mouseState.X, mouseState.Y)) - Offset);
                pig.BodyType = BodyType.Dynamic;
                // The impulse is the vector from the pig back to the pivot, times 100 and then
                // 0.1, a net factor of 10. Pulling left of the pivot launches the pig to the
                // right.
                Vector2 force = (ConvertUnits.ToSimUnits(PivitPoint - Offset) - pig.Position) * 100;
                pig.ApplyLinearImpulse(force * 0.1f);
            }

            // A dynamic pig is reset once it sleeps or leaves the bounds with the button up.
            // Holding Space resets it at any time, even mid-drag.
            if ((mouseState.LeftButton == ButtonState.Released
                && pig.BodyType == BodyType.Dynamic && (!pig.Awake || IsOutsideBounds(pig.Position))) || Keyboard.GetState().IsKeyDown(Keys.Space))
            {
                pig.Position = ConvertUnits.ToSimUnits(PivitPoint - Offset);
                pig.BodyType = BodyType.Static;
            }
            // Saved after all the checks, so the next frame compares against this frame's state.
            mouseStateLastFrame = mouseState;
            // The step is capped at 1/30 s, so a 0.1 s frame advances the world only about 0.033
            // s.
            World.Step((float)Math.Min(gameTime.ElapsedGameTime.TotalSeconds, (1f / 30f)));
           
            base.HandleInput(input, gameTime);
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        private void PostSolveDelegate(Contact contact, ContactConstraint impulse)
        {
            // Takes the largest normal impulse over the manifold points. It stays 0 when there are
            // none, so such contacts never pass the test below.
            float maxImpulse = 0.0f;
            for (int i = 0; i < impulse.Manifold.PointCount; ++i)
            {
                maxImpulse = Math.Max(maxImpulse, impulse.Manifold.Points[i].NormalImpulse);
            }

            // The threshold is in Farseer impulse units. Lighter hits leave every body in place.
            if (maxImpulse > 2)
            {
                // Any bird in a hard enough contact is removed from both the list and the world,
                // on either side of the contact.
                if (birds.Contains(impulse.BodyA))
                {
                    birds.Remove(impulse.BodyA);
                    World.RemoveBody(impulse.BodyA);
                }
                if (birds.Contains(impulse.BodyB))
                {
                    birds.Remove(impulse.BodyB);
                    World.RemoveBody(impulse.BodyB);
                }
                // A brick breaks only when the pig strikes it. Hard hits between a brick and a
                // bird, or between two bricks, do not break it.
                if (pig == impulse.BodyA && bricks.Contains(impulse.BodyB))
                {
                    Random random = new Random();
                    Random randomRotation = new Random();
                    // Each brick takes its own MAX_SIZE fragments, so earlier ones stay where
                    // they fell.
                    int first = brickPiece.Count;
                    // brickPiece grows by MAX_SIZE per broken brick, so the second brick uses pool
                    // slots 20 to 39.
                    for (int i = first; i < first + MAX_SIZE; ++i)
                    {
                        // The rotation is a random integer in [-10, 10) converted with the
                        // sim-unit scale.
                        float rotate = ConvertUnits.ToSimUnits(randomRotation.Next(-10, 10));
                        // Each fragment is scattered by up to 60 pixels in each direction, within
                        // [-60, 60), around the brick's last position.
                        Vector2 vec = ConvertUnits.ToSimUnits(new Vector2(random.Next(-60, 60), random.Next(-60, 60)));
                        bricks.Remove(impulse.BodyB);
                        World.RemoveBody(impulse.BodyB);
                        pieceArray[i].Position = impulse.BodyB.Position + vec;
                        pieceArray[i].Restitution = 0.2f;
                        pieceArray[i].Friction = 0.8f;
                        pieceArray[i].Rotation = rotate;
                        pieceArray[i].AngularVelocity = 100;
                        pieceArray[i].BodyType = BodyType.Dynamic;
                        OrientedBox piece = new OrientedBox();
                        piece.LeftTopPoint = impulse.BodyB.Position + vec;
                        
                        // The stored Size is half the fragment texture, so Draw draws fragments at
                        // half scale.
                        piece.Size = new Vector2(brickPieceTexture.Width / 2, brickPieceTexture.Height/2);

                        pieceArray[i].UserData = piece;
                        brickPiece.Add(pieceArray[i]);
                    }
                }
                // The same as the case above, with the brick as BodyA and the pig as BodyB.
                if (pig == impulse.BodyB && bricks.Contains(impulse.BodyA))
                {
                    Random random = new Random();
                    Random randomRotation = new Random();
                    int first = brickPiece.Count;
                    for (int i = first; i < first + MAX_SIZE; ++i)
                    {
                        float rotate = ConvertUnits.ToSimUnits(randomRotation.Next(-10, 10));
                        Vector2 vec = ConvertUnits.ToSimUnits(new Vector2(random.Next(-60, 60), random.Next(-60, 60)));
                        bricks.Remove(impulse.BodyA);
                        World.RemoveBody(impulse.BodyA);
                        pieceArray[i].Position = impulse.BodyA.Position + vec;
                        pieceArray[i].Restitution = 0.2f;
                        pieceArray[i].Friction = 0.8f;
                        pieceArray[i].Rotation = rotate;
                        pieceArray[i].AngularVelocity = 100;
                        pieceArray[i].BodyType = BodyType.Dynamic;
                        OrientedBox piece = new OrientedBox();
                        piece.LeftTopPoint = impulse.BodyA.Position + vec;
                        piece.Size = new Vector2(brickPieceTexture.Width / 2, brickPieceTexture.Height / 2);

                        pieceArray[i].UserData = piece;
                        brickPiece.Add(pieceArray[i]);
                    }
                }
            }

        }

        /// <summary>
        /// Used for both the drag position and the release position, so the launch impulse is
        /// always built from a pull of 10 to 60 pixels.
        /// </summary>
        private Vector2 ClampPosition(Vector2 position)
        {
            Vector2 pivotDistance = PivitPoint - position;
            // Pull distance is kept between 10 and 60 display units in the same direction.
            // Example: a point 120 away is pulled to 60 by factor 0.5. A point exactly on the
            // pivot has no direction and stays there.
            if (pivotDistance == Vector2.Zero)
                return position;
            float factor = MathHelper.Clamp(pivotDistance.Length(), 10, 60) / pivotDistance.Length();

            pivotDistance.X *= factor;
            pivotDistance.Y *= factor;

            return PivitPoint - pivotDistance;
        }

        private bool IsOutsideBounds(Vector2 position)
        {
            // The test is on the pig's sim-unit position truncated to integers: x in [-100, 900)
            // and y in [-100, 500).
            Rectangle bounds = new Rectangle(-100, -100, 1000, 600);

            return !bounds.Contains(new Point((int)position.X, (int)position.Y));
        }

        public override void Draw(GameTime gameTime)
        {
            // The camera view transform places the display-unit positions below in world space.
            ScreenManager.SpriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null, Camera.View);
            ScreenManager.SpriteBatch.Draw(background, _viewport, Color.White);
            // The grass is drawn unscaled, with its top-left corner at the ground body's centre.
            ScreenManager.SpriteBatch.Draw(grass, ConvertUnits.ToDisplayUnits(ground.Position), Color.White);
            // Fragments are drawn first and the pig last, so later sprites cover earlier ones.
            foreach (Body body in brickPiece)
            {
                ScreenManager.SpriteBatch.Draw(brickPieceTexture,
                 ConvertUnits.ToDisplayUnits(body.Position), null, Color.White, body.Rotation, new Vector2(brickPieceTexture.Width * 0.5f, brickPieceTexture.Height * 0.5f),
                 new Vector2(((OrientedBox)body.UserData).Size.X / brickPieceTexture.Width, ((OrientedBox)body.UserData).Size.Y / brickPieceTexture.Height), SpriteEffects.None, 0f);
            }
            foreach (Body body in bricks)
            {
                ScreenManager.SpriteBatch.Draw(brickTexture,
                 ConvertUnits.ToDisplayUnits(body.Position), null, Color.White, body.Rotation, new Vector2(brickTexture.Width * 0.5f, brickTexture.Height * 0.5f),
                 new Vector2(((OrientedBox)body.UserData).Size.X / brickTexture.Width, ((OrientedBox)body.UserData).Size.Y / brickTexture.Height), SpriteEffects.None, 0f);
            }
            foreach (Body body in birds)
            {
                ScreenManager.SpriteBatch.Draw(birdTexture,
                 ConvertUnits.ToDisplayUnits(body.Position), null, Color.White, body.Rotation, new Vector2(birdTexture.Width * 0.5f, birdTexture.Height * 0.5f),
                 new Vector2(BirdSize / birdTexture.Width, BirdSize / birdTexture.Height), SpriteEffects.None, 0f);
            }
            //pig
            ScreenManager.SpriteBatch.Draw(pigTexture,
                 ConvertUnits.ToDisplayUnits(pig.Position), null, Color.White, pig.Rotation, new Vector2(pigTexture.Width * 0.5f, pigTexture.Height * 0.5f),
                 new Vector2(PigSize / pigTexture.Width, PigSize / pigTexture.Height), SpriteEffects.None, 0f);

            ScreenManager.SpriteBatch.End();
            // The base draw is called only after this batch has ended.
            base.Draw(gameTime);
        }
    }
}
