/*
 * Runs one slingshot level in a Farseer world. LoadContent turns the LevelInfo's boxes and circles
 * into sprites with bodies. HandleInput drags and launches the active bird, records its flight
 * trail, retires it and steps the world. The PostSolve callback turns contact impulses into health
 * loss, then Update drops dead pigs and broken bricks from their lists and the World, and Draw
 * paints the scene. SetLevelInfo must be called before the screen is added, since LoadContent
 * reads the level from it. Positions reach the physics world through ConvertUnits at 24 display
 * pixels per simulation unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


using FarseerPhysics;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Dynamics.Contacts;
using FarseerPhysics.Collision;
using FarseerPhysics.Factories;
using FarseerPhysics.SamplesFramework;
using SampleV1.gameklazz;


using Sample.data;
namespace SampleV1
{
    /// <summary>
    /// Each instance creates its own World in LoadContent, and Replay builds a fresh Screen01 from
    /// the same level instead of resetting this one.
    /// </summary>
    public class Screen01 : PhysicsGameScreen
    {

        
        //var for object
        private List<Bird> birdList;

        /// <summary>
        /// Pigs still alive; Update removes each one whose IsDead is true, together with its body.
        /// </summary>
        private List<Pig> pigList;

        /// <summary>
        /// Holds the rectangular bricks and the round balls from InitBall alike, so both take
        /// damage and are removed the same way once CurrentHealth reaches zero or below.
        /// </summary>
        private List<Brick> brickList; 

        /// <summary>
        /// Trail of the current shot in display pixels, about one point per 0.1 s of flight;
        /// emptied at each launch and drawn with the road texture.
        /// </summary>
        private List<Vector2> listPosition; 

        /// <summary>
        /// EyeGun on this object is where a loaded bird sits, the centre of the drag limit and the
        /// target of the launch vector. InitBird and Draw read it with no null check, so the level
        /// needs a PIVIT box.
        /// </summary>
        private Pivit pivit;

        /// <summary>
        /// Only the last SURFACE box is kept here for drawing, though each such box gets its own
        /// body; Draw uses it with no null check.
        /// </summary>
        private Surface surface;

        /// <summary>
        /// Last SHORT_GRASS and LONG_GRASS boxes; both are drawn without a null check, so the level
        /// needs one of each.
        /// </summary>
        private Grass grass;
        private Grass longGrass;

        private fontBackground font;

        private List<Ground> groundList;

        /// <summary>
        /// Set through SetLevelInfo; LoadContent walks its ROs and COs to build the scene.
        /// </summary>
        private LevelInfo level;

        private const Int32 MAX_SIZE = 10;

        MenuButton selectLevel;

        MenuButton Replay;

        MenuButton Pause;

        SpriteFont fontScore;

        Toolbar toolbar;

        private Body[] pieceArray = new Body[MAX_SIZE];

        MouseDraw mouse;

        /// <summary>
        /// True from launch until the bird strikes a pig or a brick, or is dragged again; while
        /// set, HandleInput appends trail points.
        /// </summary>
        bool isDraw = false;

        /// <summary>
        /// Puffs added where a pig's health reaches zero in a contact; updated in HandleInput and
        /// dropped in Draw once isVisible turns false.
        /// </summary>
        private List<Smoke> smokeList; 

        /// <summary>
        /// Pop-ups added when the active bird hits a brick; updated in HandleInput and removed in
        /// Draw once their isDraw is false.
        /// </summary>
        private List<Score>scoreList; 
        public Texture2D _LongGrassTxt;
        public Texture2D _SurfaceTxt;
        public Texture2D _BackgroundTxt { get; set; }
        public Texture2D _GrassTxt { get; set; }

        public Texture2D GroundTxt { get; set; }
        public Texture2D topTxt { get; set; }
        public Texture2D middleTxt { get; set; }
        public Texture2D bottomTxt { get; set; }
        public Texture2D picTxt { get; set; }
        public Texture2D selectTxt { get; set; }
        public Texture2D road { get; set; }
        public Texture2D mouseTxt { get; set; }

        public Texture2D replay { get; set; }
        public Texture2D pause { get; set; }

        public Texture2D smokeTxt { get; set; }



        /// <summary>
        /// Subtracted from each position sent to the physics world and from the grass and pivit
        /// rectangles; LoadContent sets it to zero and nothing here changes it.
        /// </summary>
        Vector2 OffsetView = Vector2.Zero;
        
        Rectangle _viewport;
        
        /// <summary>
        /// Texture sets per material and size; bricks, balls, pigs and birds all take their
        /// textures from it.
        /// </summary>
        MasterTexture masterTexture;

        /// <summary>
        /// Bird on the sling or in flight; null once birdList is empty, which stops dragging, world
        /// stepping and all contact damage.
        /// </summary>
        Bird activeBird;

        public Vector2 Position { get; set; }

        /// <summary>
        /// Updated only while a bird is active, because HandleInput returns early when activeBird
        /// is null, and only with a release or a press begun on this screen.
        /// </summary>
        MouseState mouseStateLastFrame;

        /// <summary>
        /// Game time in seconds of the launch or of the last trail point; the trail timer measures
        /// from it.
        /// </summary>
        private float currentTime;

        //hàm này dùng để setbackground texture
        public void SetLevelInfo(LevelInfo level,Texture2D background ,Texture2D grassTxt,Texture2D longGrassTxt,Texture2D surfaceTxt)
        {
            // Must run before the screen is added, because LoadContent reads level from here;
            // Replay passes these same values to the new screen it builds.
            this.level = level;
            _BackgroundTxt = background;
            _GrassTxt = grassTxt;
            _LongGrassTxt = longGrassTxt;
            _SurfaceTxt = surfaceTxt;
        }

        //Load Content phương thức của gameScreen

        public override void LoadContent()
        {
           
            base.LoadContent();

            SetLevelInfo(level,_BackgroundTxt,_GrassTxt,_LongGrassTxt,_SurfaceTxt);

            HasCursor = false;
            //khởi tạo các list chứa các lớp
            birdList = new List<Bird>();
            pigList = new List<Pig>();
            brickList = new List<Brick>();
            groundList = new List<Ground>();
            //listPosition dùng để tạo hiệu ứng gach nối giữa vị trí bắt đầu và vị trí đã thả
            listPosition = new List<Vector2>();
            smokeList = new List<Smoke>();
            scoreList = new List<Score>();
            // currentScore is static, so it is shared by every screen and reset here on each load.
            Score.currentScore = 0;
            // The shared Game1.screen01 comes back for each stage, so the press that left it last
            // time is forgotten.
            mouseStateLastFrame = new MouseState();

            // Built before any Init call, since the brick, ball, pig and bird builders take their
            // textures from it.
            masterTexture = new MasterTexture(this.ScreenManager.Content);

           
            // ContentManager caches assets by name, so a replayed screen loading these again gets
            // the same textures.
            topTxt = ScreenManager.Content.Load<Texture2D>(@"Man3/topscreen");
            middleTxt = ScreenManager.Content.Load<Texture2D>(@"Man3/sky1");
            bottomTxt = ScreenManager.Content.Load<Texture2D>(@"Man3/background1");
            picTxt = ScreenManager.Content.Load<Texture2D>(@"Man3/toolbar");
            selectTxt = ScreenManager.Content.Load<Texture2D>(@"Man2/Select");
            road = ScreenManager.Content.Load<Texture2D>(@"Man3/Element40");
            mouseTxt = ScreenManager.Content.Load<Texture2D>("Man2/cursors");

            toolbar = new Toolbar(picTxt, this);

            font = new fontBackground(topTxt, middleTxt, bottomTxt, this.ScreenManager.GraphicsDevice);
            fontScore = ScreenManager.Content.Load<SpriteFont>("Font/ScoreFont");

            replay = ScreenManager.Content.Load<Texture2D>(@"Man2/BUTTONS_SHEET_2");
            pause = ScreenManager.Content.Load<Texture2D>(@"Man2/BUTTONS_SHEET_1");
            smokeTxt = ScreenManager.Content.Load<Texture2D>(@"Man3/smoke1");
            
            
            
            Replay = new MenuButton(replay, false, new Vector2(150f, 40f), this);
            Pause = new MenuButton(pause, false, new Vector2(90f, 40f), this);

            mouse = new MouseDraw(mouseTxt);
            selectLevel = new MenuButton(selectTxt, false, new Vector2(_viewport.Width / MAX_SIZE,
                _viewport.Height / 2), this);

            // Settings is static, so this iteration count applies to every Farseer world in the
            // process.
            Settings.PositionIterations = 100;

            // Gravity points along +Y, which is down on screen because display Y grows downward.
            World = new World(Vector2.UnitY * 9.8f);
            // Set before any body is built, because every Init call converts sizes and positions
            // with it; a 48-pixel-wide brick becomes 2 units wide.
            ConvertUnits.SetDisplayUnitToSimUnitRatio(24.0f);

            // Called after each contact is solved inside World.Step, which HandleInput runs, so
            // damage lands during input handling and Update removes the dead afterwards.
            World.ContactManager.PostSolve = PostSolveDelegate;

            Viewport deviceViewport = this.ScreenManager.GraphicsDevice.Viewport;
            // Example: an 800 by 480 device gives (-400, -240, 800, 600); the size stays 800 by
            // 600 whatever the device.
            _viewport = new Rectangle(-deviceViewport.Bounds.Width / 2, -deviceViewport.Bounds.Height / 2, 800, 600);
           
            OffsetView =  Vector2.Zero;

            //các đối tượng được biển diễn ở dạng chữ nhật có thể hay các hình tròn như bird hay pig
            foreach (OrientedBox ro in level.ROs)
            {
                // Boxes are sent to builders by material; any other material is skipped.
                switch (ro.Material)
                {

                    case Materials.WOOD:
                    case Materials.CRYSTAL:
                    case Materials.STONE:
                        InitBrick(ro); break;

                    case Materials.GROUND:
                        InitGround(ro); break;

                    case Materials.SURFACE:
                        InitSurface(ro); break;

                    case Materials.SHORT_GRASS: 
                    case Materials.LONG_GRASS:
                        InitGrass(ro); break;
                        
                    case Materials.PIVIT:
                        InitPivit(ro);break;

                    default :break;
                }


            }

            // Circles are built after all boxes because InitBird reads pivit.EyeGun, which
            // InitPivit sets.
            foreach (CircleObject co in level.COs)
            {
                switch (co.Type)
                {
                    case CHARACTER_TYPE.BIRD_NORMAL:
                    case CHARACTER_TYPE.BIRD_BLUE:
                    case CHARACTER_TYPE.BIRD_YELLOW:
                    case CHARACTER_TYPE.BIRD_BLACK:
                        InitBird(co); break;

                    case CHARACTER_TYPE.PIG_SMALL:
                    case CHARACTER_TYPE.PIG_MEDIUM:
                    case CHARACTER_TYPE.PIG_LARGE:
                        InitPig(co); break;
                }
                // Type and Material are tested separately, so a circle with a character type and a
                // brick material would produce both a character and a ball.
                switch (co.Material)
                {
                    case Materials.WOOD: 
                    case Materials.STONE:
                    case Materials.CRYSTAL: InitBall(co); break;
                }
            }

        }
        //hàm xử lý các sự kiện
        public override void HandleInput(InputHelper input, GameTime gameTime)
        {
            // Raw mouse state read once and shared by the toolbar checks, dragging and launching;
            // the InputHelper supplies new-press edges.
            MouseState mouseState = Mouse.GetState();
            // With no valid cursor both top buttons lose hover, so neither can fire this frame.
            if (input.IsCursorValid)
            {
                Replay.Collide(input.Cursor);
                Pause.Collide(input.Cursor);
            }
            else 
            {
                Replay.Hover = false;
                Pause.Hover = false;
            }
            

            // Cursor and toolbar update before the checks below read the toolbar buttons' Hover
            // flags.
            mouse.Update(gameTime);
            toolbar.Update(gameTime);
            toolbar.HandleInput(input, gameTime);
            // Each button leaves this screen before adding the next one. Replay builds a new
            // Screen01 from the same level and textures, on a new press only, so the press is not
            // taken again by the screen it builds.
            if (Replay.Hover == true && input.IsNewLeftButtonPress())
            {
                this.ExitScreen();
                Screen01 s = new Screen01();
                s.SetLevelInfo(level, _BackgroundTxt, _GrassTxt, _LongGrassTxt, _SurfaceTxt);
                this.ScreenManager.AddScreen(s);


            }

            // The toolbar buttons test the held button rather than a new press, and no branch
            // returns after ExitScreen, so the rest of this method still runs for the frame.
            if (toolbar.replayButton.Hover == true && mouseState.LeftButton == ButtonState.Pressed)
            {
                this.ExitScreen();

                Screen01 s = new Screen01();
                s.SetLevelInfo(level, _BackgroundTxt, _GrassTxt, _LongGrassTxt, _SurfaceTxt);
                this.ScreenManager.AddScreen(s);


            }

            if (toolbar.selectButton.Hover == true && mouseState.LeftButton == ButtonState.Pressed)
            {
                this.ExitScreen();
                this.ScreenManager.AddScreen(new Select_Level());


            }

            if (toolbar.menuButton.Hover == true && mouseState.LeftButton == ButtonState.Pressed)
            {
                this.ExitScreen();
                this.ScreenManager.AddScreen(new BackgroundScreen());


            }
            //cập nhật vị trí của smoke
            foreach (Smoke s in smokeList) 
            {
                // Smoke and score pop-ups advance here even when no bird is active, since this
                // comes before the early return.
                s.Update(gameTime);
            }
            //cập nhật vị trí của các số điểm
            foreach (Score s in scoreList) 
            {
                s.Update(gameTime);
            }

            // Everything below needs a bird; with none left the world is no longer stepped and
            // base.HandleInput is not reached.
            if (activeBird == null)
                return;

            // trường hợp bird được in lên màn hình vẫn chưa thả, bird có theo chuột
            if (mouseState.LeftButton == ButtonState.Pressed && activeBird.Body.BodyType == BodyType.Static
                && (input.IsNewLeftButtonPress() || mouseStateLastFrame.LeftButton == ButtonState.Pressed))
            {
                isDraw = false;
                    // The static bird follows the cursor, held inside the ClampPosition ring
                    // around EyeGun; dragging also stops trail recording.
                    activeBird.Body.Position = 
                        ConvertUnits.ToSimUnits(this.ClampPosition(new Vector2(mouseState.X, mouseState.Y)-OffsetView));
                
               

            }
            //trường hợp thả bird, hiệu ứng xuất hiện
            if (mouseState.LeftButton == ButtonState.Released && 
                mouseStateLastFrame.LeftButton == ButtonState.Pressed && activeBird.Body.BodyType == BodyType.Static)
            {
                // Empties the previous shot's trail before this one starts.
                while (listPosition.Count > 0) 
                {
                    listPosition.RemoveAt(0);
                }
                mouse.isFire = true;
                // Starts the trail timer at the moment of release.
                currentTime = (float)gameTime.TotalGameTime.TotalSeconds;
                    Vector2 position = 
                        this.ClampPosition(new Vector2(mouseState.X, mouseState.Y)-OffsetView);
                    // The bird is placed at the clamped release point before turning dynamic, so
                    // the flight starts there and not at the last drag position.
                    activeBird.Body.Position = ConvertUnits.ToSimUnits(position);
                    activeBird.Body.BodyType = BodyType.Dynamic;
                    // Impulse points from the release point back to EyeGun, scaled by 0.16:
                    // releasing 60 pixels left of EyeGun gives (60, 0) × 0.16 = (9.6, 0), so a
                    // longer pull, up to the 60-pixel limit, throws harder.
                    Vector2 distanceVector = pivit.EyeGun - position;
                    activeBird.Body.ApplyLinearImpulse(distanceVector * 0.16f);
                    isDraw = true;
            }
            //xử lý hiệu ứng
            if (isDraw == true) 
            {
                // A trail point is added on the first frame more than 0.1 s after currentTime.
                // The timer then restarts, so points are about 0.1 s apart.
                if (0.1f < gameTime.TotalGameTime.TotalSeconds - currentTime) 
                {
                        // Stored in display pixels so Draw can use the point without converting.
                        Vector2 trailPoint = ConvertUnits.ToDisplayUnits(activeBird.Body.Position);
                        listPosition.Add(trailPoint);
                        currentTime = (float)gameTime.TotalGameTime.TotalSeconds; 
                }
                    

            }
            //remove bird và thêm bird khác
            if ((mouseState.LeftButton == ButtonState.Released && 
                activeBird.Body.BodyType == BodyType.Dynamic &&
                (activeBird.Body.Awake == false || 
                IsOutsideBounds(ConvertUnits.ToDisplayUnits(activeBird.Body.Position)))) || 
                input.IsNewKeyPress(Keys.Space))
            {

                // Reached when the mouse is up and the launched bird is asleep or outside the
                // IsOutsideBounds box, or on a new Space press, which also discards a bird still
                // waiting on the sling. The body leaves the World before the bird leaves birdList.
                base.World.RemoveBody(activeBird.Body);

                this.birdList.Remove(activeBird);

                // The leftmost remaining bird is frozen at EyeGun as the new active one; with none
                // left activeBird becomes null.
                activeBird = TakeNewBird();

                if (activeBird != null)
                {
                    activeBird.Body.Position = ConvertUnits.ToSimUnits(pivit.EyeGun);
                    activeBird.Body.BodyType = BodyType.Static;
                }
                mouse.isFire = false;

            }
            

            // A press held since the screen before is not saved, so it neither drags nor launches.
            if (mouseState.LeftButton == ButtonState.Released || input.IsNewLeftButtonPress())
                mouseStateLastFrame = mouseState;

            // step the world forward
            World.Step((float)Math.Min(gameTime.ElapsedGameTime.TotalSeconds, (1f / 30f)));

            // World.Step above caps each step at 1/30 s: a 100 ms frame advances the simulation
            // only about 33 ms, so a slow frame cannot move bodies far in one jump.
            base.HandleInput(input, gameTime);
        }
        //hàm này dùng để kiểm tra xem vị trí hiện tại có nằm trong cuộc thi gọi đạn hay không?
        private Vector2 ClampPosition(Vector2 position)
        {
            // Keeps the point between 10 and 60 pixels from EyeGun in the same direction. EyeGun
            // (100, 300) with mouse (0, 300): distance (100, 0), factor 60/100 = 0.6, result (40,
            // 300). Mouse (95, 300): distance (5, 0), factor 10/5 = 2, result (90, 300).
            Vector2 distance = pivit.EyeGun - position;
            // A point exactly on EyeGun comes back unchanged, since its zero length would divide
            // by zero below.
            if (distance == Vector2.Zero)
                return position;
            float factor = MathHelper.Clamp(distance.Length(), 10f, 60f) / distance.Length();
            distance.X *= factor;
            distance.Y *= factor;
            return pivit.EyeGun - distance;

        }

        private Bird TakeNewBird()
        {
            // Returns the bird with the smallest RectArea.X, so the leftmost waiting bird goes
            // next; ties keep the earlier one in the list, and an empty birdList gives null.
            Bird newBird = null;
            // Start value: a bird with RectArea.X of 10000 or more is never chosen.
            Int32 min = 10000;
            foreach (Bird b in this.birdList)
            {
                if (b.RectArea.X < min)
                {
                    min = b.RectArea.X;
                    newBird = b;
                }
            }
            return newBird;
        }

        //khởi tạo ball
        private void InitBall(CircleObject co) 
        {
            // Picks a round texture set by material and size, builds the matching brick subclass
            // and gives it a dynamic circle body; the ball goes into brickList like any brick.
            Dictionary<State, Texture2D> ballsTextures = null;
            Brick ball = null;
            Rectangle ballRect = new Rectangle((Int32)co.LeftTopPoint.X, (Int32)co.LeftTopPoint.Y, (Int32)co.Size.X, (Int32)co.Size.Y);
            BrickSizeType size = BrickSizeType.SMALL;

            
            switch (co.Material) 
            {
                case Materials.WOOD:
                {
                    // Small only when both sides are under 30 pixels: 28 by 28 is SMALL with set
                    // 0, while 28 by 32 is LARGE with set 1.
                    if (ballRect.Width < 30 && ballRect.Height < 30) 
                    {
                        ballsTextures = masterTexture.CircleWoodTextures[0];
                        size = BrickSizeType.SMALL;
                    }
                    else 
                    {
                        ballsTextures = masterTexture.CircleWoodTextures[1];
                        size = BrickSizeType.LARGE;
                    }
                    if (ballsTextures != null) 
                    {
                        ball = new WoodBrick(ballsTextures, ballRect, size);
                        brickList.Add(ball);
                    }
                    break;
                }
                case Materials.STONE:
                {
                    if (ballRect.Width < 30 && ballRect.Height < 30) 
                    {
                        ballsTextures = masterTexture.CircleStoneTextures[0];
                        size = BrickSizeType.SMALL;
                    }
                    else 
                    {
                        ballsTextures = masterTexture.CircleStoneTextures[1];
                        size = BrickSizeType.LARGE;
                    }
                    if (ballsTextures != null) 
                    {
                        ball = new StoneBrick(ballsTextures, ballRect, size);
                        brickList.Add(ball);
                    }
                    break;
                }
                case Materials.CRYSTAL: 
                {
                    // Crystal balls use 40 pixels as the limit instead of 30.
                    if (ballRect.Width < 40 && ballRect.Height < 40) 
                    {
                        ballsTextures = masterTexture.CircleCrystalTextures[0];
                        size = BrickSizeType.SMALL;
                    }
                    else 
                    {
                        ballsTextures = masterTexture.CircleCrystalTextures[1];
                        size = BrickSizeType.LARGE;
                    }
                    if (ballsTextures != null) 
                    {
                        ball = new CrystalBrick(ballsTextures, ballRect, size);
                        brickList.Add(ball);
                    }
                    break;
                }
            }
            // Radius is half the rectangle height with integer division: height 29 gives 14
            // pixels, about 0.58 units. Density comes from the brick's own info. Only WOOD, STONE
            // and CRYSTAL circles reach here from LoadContent.
            Body ballBody = BodyFactory.CreateCircle(World, ConvertUnits.ToSimUnits(ball.RectArea.Height/2),ball._BrickInfo.Density);
            ballBody.BodyType = BodyType.Dynamic;
            ballBody.Position = ConvertUnits.ToSimUnits(ball.Center-OffsetView);
            ballBody.Restitution = 0.2f;
            ballBody.Friction = 0.80f;
            // UserData links the body to its object; PostSolveDelegate reads it to tell what was
            // hit.
            ballBody.UserData = ball;
            ball.Body = ballBody;
        }

        //khởi tạo grass
        private void InitGrass(OrientedBox ro) 
        {
            Vector2 vtPoint = ro.LeftTopPoint;
            Vector2 vtSize = ro.Size;

            switch (ro.Material) 
            {
                case Materials.SHORT_GRASS:{
                    grass = new Grass(this._GrassTxt, new Rectangle());
                    // Width is doubled, so a 400-wide box becomes an 800-pixel strip. Grass gets
                    // no body and only decorates.
                    grass.RectArea = new Rectangle((Int32)vtPoint.X-(Int32)OffsetView.X, (Int32)vtPoint.Y, (Int32)vtSize.X*2, (Int32)vtSize.Y);
                    break;
                }
                case Materials.LONG_GRASS:{
                    longGrass = new Grass(this._LongGrassTxt, new Rectangle());
                    longGrass.RectArea = new Rectangle((Int32)vtPoint.X-(Int32)OffsetView.X, (Int32)vtPoint.Y, (Int32)vtSize.X*2, (Int32)vtSize.Y);
                    break;
                }
            }
            

        }

        //khởi tạo surface
        private void InitSurface(OrientedBox ro) 
        {
            Vector2 vtPoint = ro.LeftTopPoint;
            Vector2 vtSize = ro.Size;
            // Surface width is doubled like the grass, and the body below is sized from that
            // doubled rectangle.
            surface = new Surface(_SurfaceTxt, new Rectangle((Int32)vtPoint.X, (Int32)vtPoint.Y, (Int32)vtSize.X*2, (Int32)vtSize.Y),OffsetView);

            Body surfaceBody = BodyFactory.CreateRectangle(World, ConvertUnits.ToSimUnits(surface.RectArea.Width), ConvertUnits.ToSimUnits(surface.RectArea.Height), 1f);
            // Kinematic bodies are not moved by gravity or contacts, so the surface stays put
            // while other bodies rest on it.
            surfaceBody.BodyType = BodyType.Kinematic;

            surfaceBody.Friction = 0.8f;
            surfaceBody.Position = ConvertUnits.ToSimUnits(surface.Center-OffsetView); 
            surfaceBody.UserData = surface;
            surface.Body = surfaceBody;

        }

        //khởi tạo cho pig nhưr trên
        private void InitPig(CircleObject co) 
        {
            Pig p= null;
            Rectangle pigRect = new Rectangle((Int32)co.LeftTopPoint.X, (Int32)co.LeftTopPoint.Y,(Int32)co.Size.X,(Int32)co.Size.Y);
            switch (co.Type) 
            {
                case CHARACTER_TYPE.PIG_SMALL: 
                {
                    p = new SmallPig(pigRect, masterTexture);
                    break;
                }
                case CHARACTER_TYPE.PIG_MEDIUM: 
                {
                    p = new MediumPig(pigRect, masterTexture);
                    break;
                }
                case CHARACTER_TYPE.PIG_LARGE: 
                {
                    p = new BigPig(pigRect, masterTexture);
                    break;
                }
                default: p = new SmallPig(pigRect, masterTexture);break;
            }
            // Radius is half the rectangle height and density is a fixed 2, whatever the pig size.
            Body pigBody = BodyFactory.CreateCircle(World, ConvertUnits.ToSimUnits(p.RectArea.Height/2), 2f);
            pigBody.BodyType = BodyType.Dynamic;

            pigBody.Position = ConvertUnits.ToSimUnits(p.Position+p.Origin-OffsetView);
            pigBody.Restitution = 0.2f;
            pigBody.Friction = 0.80f;
            
            p.Body = pigBody;
            p.Body.UserData = p;

            pigList.Add(p);
        }


        //nhưr trên
        private void InitBird(CircleObject co) 
        {
            Bird b = null;
            Rectangle birdRect = new Rectangle((Int32)co.LeftTopPoint.X, (Int32)co.LeftTopPoint.Y, (Int32)co.Size.X, (Int32)co.Size.Y);
            switch (co.Type) 
            {
                case CHARACTER_TYPE.BIRD_NORMAL: 
                {
                    b = new RedBird(birdRect, masterTexture);
                    break;
                }
                case CHARACTER_TYPE.BIRD_BLUE: 
                {
                    b = new AzureBird(birdRect, masterTexture);
                    break;
                }
                case CHARACTER_TYPE.BIRD_YELLOW: 
                {
                    b = new YellowBird(birdRect, masterTexture);
                    break;
                }
                case CHARACTER_TYPE.BIRD_BLACK: 
                {
                    b = new BlackBird(birdRect, masterTexture);
                    break;
                }
                default: b = new RedBird(birdRect, masterTexture);break;
            }
			// Density comes from the bird's own info, so bird kinds differ in mass at the same
			// radius.
			Body birdBody = BodyFactory.CreateCircle(World, ConvertUnits.ToSimUnits(b.RectArea.Height/2), b._BirdInfo.Density);
            // Smaller Y is higher on screen: a bird placed above EyeGun is the one loaded on the
            // sling, and if several are, the last one read becomes activeBird.
            if (b.Position.Y < pivit.EyeGun.Y)
            {
                birdBody.BodyType = BodyType.Static;
                b.Bird_State = State.BIRD_ACTIVE;
                activeBird = b;
            }
            else
            {
                // Waiting birds are static too, so they stay where the level put them until
                // chosen; only a launch makes a bird dynamic.
                birdBody.BodyType = BodyType.Static;
                b.Bird_State = State.BIRD_IDLE;
            }

            birdBody.Position = ConvertUnits.ToSimUnits(b.Position + b.Origin-OffsetView);
            birdBody.Restitution = 0.2f;
            birdBody.Friction = 0.80f;
            b.Body = birdBody;
            b.Body.UserData = b;
            birdList.Add(b);
        }

        //khởi tạo mũi tên, bên phải hay trái
        private void InitPivit(OrientedBox ro) 
        {
            Vector2 vtPoint = ro.LeftTopPoint;
            Vector2 vtSize = ro.Size;
            pivit = new Pivit(this.ScreenManager.Content, new Rectangle(), new Rectangle());
            // RightRect is the box itself; LeftRect is the same box moved 12 left and 1 down and
            // made 31 shorter.
            pivit.RightRect = new Rectangle((Int32)vtPoint.X-(Int32)OffsetView.X, (Int32)vtPoint.Y, (Int32)vtSize.X, (Int32)vtSize.Y);
            pivit.LeftRect = new Rectangle((Int32)vtPoint.X - 12-(Int32)OffsetView.X, (Int32)vtPoint.Y + 1, (Int32)vtSize.X, (Int32)vtSize.Y - 31);
        }

        //nhưro trên
        private void InitGround(OrientedBox ro) 
        {
            Rectangle groundRect = new Rectangle((Int32)ro.LeftTopPoint.X, (Int32)ro.LeftTopPoint.Y, (Int32)ro.Size.X, (Int32)ro.Size.Y);
            
            // ContentManager caches the asset by name, so all grounds share one texture.
            Ground ground = new Ground(ScreenManager.Content.Load<Texture2D>("Ground/brown_stone_ground"), groundRect);
            Body groundBody = BodyFactory.CreateRectangle(World, ConvertUnits.ToSimUnits(ground.RectArea.Width), ConvertUnits.ToSimUnits(ground.RectArea.Height), 1f);
            groundBody.BodyType = BodyType.Kinematic;
            // Body centre is the rectangle centre with integer division: a ground at (0, 500), 800
            // by 100, sits at (400, 550) pixels, about (16.7, 22.9) units.
            groundBody.Position = ConvertUnits.ToSimUnits(new Vector2(ground.RectArea.X + ground.RectArea.Width / 2, ground.RectArea.Y + ground.RectArea.Height / 2)-this.OffsetView);
            groundBody.Restitution = 0.2f;
            groundBody.Friction = 0.80f;
            groundBody.UserData = ground;
            ground.Body = groundBody;
            groundList.Add(ground);
        }

        //nhưr trên
        private void InitBrick(OrientedBox ro) 
        {
            // Classifies by aspect ratio, widest first. 90 by 20 is horizontal LARGE with set 2
            // (90 > 60), 50 by 20 horizontal MEDIUM with set 1 (50 > 40), and 35 by 20 horizontal
            // set 0, keeping SMALL (35 > 30). The same tests on height pick vertical sets, and
            // anything nearer square uses a square set.
            Rectangle brickRect = new Rectangle((Int32)ro.LeftTopPoint.X, (Int32)ro.LeftTopPoint.Y, (Int32)ro.Size.X, (Int32)ro.Size.Y);
            Brick brick = null;
            Dictionary<State, Texture2D> brickTextures = null;
            BrickSizeType size = BrickSizeType.SMALL;
          
            switch (ro.Material) 
            {
                case Materials.WOOD: 
                {
                   
                    if (brickRect.Width > brickRect.Height * 3)
                    {
                        brickTextures = masterTexture.HorizontalWoodBrickTextures[2];
                        size = BrickSizeType.LARGE;
                    }
                    else if (brickRect.Width > brickRect.Height * 2)
                    {
                        brickTextures = masterTexture.HorizontalWoodBrickTextures[1];
                        size = BrickSizeType.MEDIUM;
                    }
                    else if (brickRect.Width > brickRect.Height * 1.5f)
                    {
                        brickTextures = masterTexture.HorizontalWoodBrickTextures[0];
                    }
                    else if (brickRect.Height > brickRect.Width * 3)
                    {
                        brickTextures = masterTexture.VerticalWoodBrickTextures[2];
                        size = BrickSizeType.LARGE;
                    }
                    else if (brickRect.Height > brickRect.Width * 2)
                    {
                        brickTextures = masterTexture.VerticalWoodBrickTextures[1];
                        size = BrickSizeType.MEDIUM;
                    }
                    else if (brickRect.Height > brickRect.Width * 1.5f)
                    {
                        brickTextures = masterTexture.VerticalWoodBrickTextures[0];
                    }
                    else
                    {
                        // Square blocks under 22 pixels high take set 0 (20 by 20), taller ones
                        // set 1 (24 by 24); all are TINY.
                        if (brickRect.Height < 22)
                            brickTextures = masterTexture.SquareWoodTextures[0];
                        else
                            brickTextures = masterTexture.SquareWoodTextures[1];
                        size = BrickSizeType.TINY;
                    }


                    if (brickTextures != null) 
                    {
                        brick = new WoodBrick(brickTextures, brickRect, size);
                        brickList.Add(brick);
                    }
                    break;
                }
                case Materials.CRYSTAL: 
                {
                    
                    if (brickRect.Width > brickRect.Height * 3)
                    {
                        brickTextures = masterTexture.HorizontalCrystalBrickTextures[2];
                        size = BrickSizeType.LARGE;
                    }
                    else if (brickRect.Width > brickRect.Height * 2)
                    {
                        brickTextures = masterTexture.HorizontalCrystalBrickTextures[1];
                        size = BrickSizeType.MEDIUM;
                    }
                    else if (brickRect.Width > brickRect.Height * 1.5f)
                    {
                        brickTextures = masterTexture.HorizontalCrystalBrickTextures[0];
                    }
                    else if (brickRect.Height > brickRect.Width * 3)
                    {
                        brickTextures = masterTexture.VerticalCrystalBrickTextures[2];
                        size = BrickSizeType.LARGE;
                    }
                    else if (brickRect.Height > brickRect.Width * 2)
                    {
                        brickTextures = masterTexture.VerticalCrystalBrickTextures[1];
                        size = BrickSizeType.MEDIUM;
                    }
                    else if (brickRect.Height > brickRect.Width * 1.5f)
                    {
                        brickTextures = masterTexture.VerticalCrystalBrickTextures[0];
                    }
                    else
                    {
                        if (brickRect.Height < 22)
                            brickTextures = masterTexture.SquareCrystalTextures[0];
                        else
                            brickTextures = masterTexture.SquareCrystalTextures[1];
                        size = BrickSizeType.TINY;
                    }


                    if (brickTextures != null) 
                    {
                        brick = new CrystalBrick(brickTextures, brickRect, size);
                        brickList.Add(brick);
                    }
                    break;
                }
                case Materials.STONE: 
                {
                    

                    if (brickRect.Width > brickRect.Height * 3)
                    {
                        brickTextures = masterTexture.HorizontalStoneBrickTextures[2];
                        size = BrickSizeType.LARGE;
                    }
                    else if (brickRect.Width > brickRect.Height * 2)
                    {
                        brickTextures = masterTexture.HorizontalStoneBrickTextures[1];
                        size = BrickSizeType.MEDIUM;
                    }
                    else if (brickRect.Width > brickRect.Height * 1.5f)
                    {
                        brickTextures = masterTexture.HorizontalStoneBrickTextures[0];
                    }
                    else if (brickRect.Height > brickRect.Width * 3)
                    {
                        brickTextures = masterTexture.VerticalStoneBrickTextures[2];
                        size = BrickSizeType.LARGE;
                    }
                    else if (brickRect.Height > brickRect.Width * 2)
                    {
                        brickTextures = masterTexture.VerticalStoneBrickTextures[1];
                        size = BrickSizeType.MEDIUM;
                    }
                    else if (brickRect.Height > brickRect.Width * 1.5f)
                    {
                        brickTextures = masterTexture.VerticalStoneBrickTextures[0];
                    }
                    else
                    {
                        if (brickRect.Height < 22)
                            brickTextures = masterTexture.SquareStoneTextures[0];
                        else
                            brickTextures = masterTexture.SquareStoneTextures[1];
                        size = BrickSizeType.TINY;
                    }

                    if (brickTextures != null) 
                    {
                        brick = new StoneBrick(brickTextures, brickRect, size);
                        brickList.Add(brick);
                    }
                    break;
                }
            }
            
            // Every material gets a dynamic box of the rectangle's full size with density 1; only
            // WOOD, CRYSTAL and STONE reach here from LoadContent.
            Body brickBody = BodyFactory.CreateRectangle(World, ConvertUnits.ToSimUnits(brick.RectArea.Width), ConvertUnits.ToSimUnits(brick.RectArea.Height), 1f);
            brickBody.BodyType = BodyType.Dynamic;
            brickBody.Position = ConvertUnits.ToSimUnits(brick.Center-OffsetView);
            brickBody.Restitution = 0.2f;
            brickBody.Friction = 0.080f;
            brickBody.UserData = brick;

            brick.Body = brickBody;
        }

        //xảy ra va chạm mới gọi hàm này
        private void PostSolveDelegate(Contact contact, ContactConstraint impulse) 
        {
            // With no active bird, no contact does damage at all, even between bodies still
            // moving.
            if(activeBird == null)
                return;

            float maxImpulse = 0.0f;
            float damage = 0.0f;

            // Keeps the largest normal impulse over the contact's points; with no points it stays
            // 0.
            for (int i = 0; i < impulse.Manifold.PointCount; ++i)
            {
                maxImpulse = Math.Max(maxImpulse, impulse.Manifold.Points[i].NormalImpulse);
            }
            
            if(impulse.BodyA == activeBird.Body || impulse.BodyB == activeBird.Body)
            {
                // While the bird turns slower than 0.1 (the test is signed, so any backward spin
                // passes), each contact removes 1% of its horizontal velocity: velocity (5, -3)
                // gives an impulse of (-0.05, 0).
                if (activeBird.Body.AngularVelocity < 0.1f) 
                {
                    Vector2 horizontalVelocity = new Vector2(activeBird.Body.LinearVelocity.X, 0);
                    Vector2 damping = 0.01f*-horizontalVelocity;

                    if(activeBird.Body.LinearVelocity != Vector2.Zero)
                        activeBird.Body.ApplyLinearImpulse(damping); 
                }
            }


            //thêm thuộc tính sát thương
            


            maxImpulse = maxImpulse * 10;
            
            // The impulse is scaled by ten first. Above 20, both objects lose the whole scaled
            // value on top of any branch below; raw 2.5 becomes 25, so each loses 25 here.
            if (maxImpulse > 20f) 
            {
                (impulse.BodyA.UserData as GameObject)._CurrentHealth -= maxImpulse;
                (impulse.BodyB.UserData as GameObject)._CurrentHealth -= maxImpulse;
            }

            // From 10 up, damage depends on which body is which; this branch handles a pig on the
            // A side against the bird, another pig, a brick or anything else.
            if (maxImpulse > 10f) 
            {
                if(impulse.BodyA.UserData is Pig) 
                {
                    if(impulse.BodyB == activeBird.Body ) 
                    {
                        Pig p = (Pig)impulse.BodyA.UserData;
                        // Bird hit: impulse plus the bird's pig damage less the pig's resistance.
                        // With 25, BirdResistance 0.5 and DamToPig 40, damage = 25 + 20 = 45.
                        damage = maxImpulse + (1-p._PigInfo.BirdResistance)*activeBird._BirdInfo.DamToPig;
                        this.isDraw= false;
                    }
                    else 
                    {
                        if(impulse.BodyB.UserData is Pig) 
                        {
                            // Pig against pig: B loses its share now, and damage is then set to
                            // A's share, taken from A after the branch.
                            Pig p = (Pig)impulse.BodyB.UserData;
                            damage = (1 - p._PigInfo.PigResistance) * maxImpulse;
                            p.CurrentHealth -= damage;
                            Pig ps = (Pig)impulse.BodyA.UserData;
                            damage = (1 - ps._PigInfo.PigResistance) * maxImpulse;
                            
                            if (p._CurrentHealth <= 0) 
                            {
                                Smoke s = new Smoke(this.smokeTxt, ConvertUnits.ToDisplayUnits(impulse.BodyB.Position));
                                smokeList.Add(s);
                            }
                            
                        }else if(impulse.BodyB.UserData is Brick) 
                        {
                            // Pig against brick: the brick loses the impulse less its pig
                            // resistance, then damage becomes the impulse less the pig's brick
                            // resistance. Against any other body damage stays 0.
                            Brick b = (Brick)impulse.BodyB.UserData;
                            damage = (1 - b._BrickInfo.PigResistance) * maxImpulse;
                            b.CurrentHealth -= damage;
                            Pig ps = (Pig)impulse.BodyA.UserData;
                            damage = (1 - ps._PigInfo.BrickResistance) * maxImpulse;
                            
                        }
                    }

                      ((Pig)impulse.BodyA.UserData).CurrentHealth -= damage;
                      
                      // Smoke appears each time this pig's health is zero or below after a
                      // contact; Update takes the pig out by its IsDead flag.
                      if (((Pig)impulse.BodyA.UserData)._CurrentHealth <= 0) 
                      {
                          Smoke s = new Smoke(this.smokeTxt, ConvertUnits.ToDisplayUnits(impulse.BodyA.Position));
                          smokeList.Add(s);
                      }
                }
                else 
                {
                    
                    // Mirror of the branch above for a pig on the B side when A is not a pig.
                    if(impulse.BodyB.UserData is Pig) 
                    {
                        if(impulse.BodyA == activeBird.Body)
                        {
                            this.isDraw = false;
                            Pig p = (Pig)impulse.BodyB.UserData;
                            damage = maxImpulse + (1 - p._PigInfo.BirdResistance) * activeBird._BirdInfo.DamToPig;
                        }
                        else 
                        {
                            if(impulse.BodyA.UserData is Pig) 
                            {
                                Pig pA = (Pig)impulse.BodyA.UserData;
                                damage = (1 - pA._PigInfo.PigResistance) * maxImpulse;
                                pA.CurrentHealth -= damage;
                                Pig pB = (Pig)impulse.BodyB.UserData;
                                damage = (1 - pB._PigInfo.PigResistance) * maxImpulse;
                                if (pA._CurrentHealth <= 0) 
                                {
                                    Smoke s = new Smoke(this.smokeTxt, ConvertUnits.ToDisplayUnits(impulse.BodyA.Position));
                                    smokeList.Add(s);
                                }
                            }else if(impulse.BodyA.UserData is Brick) 
                            {
                                Brick brickA = (Brick)impulse.BodyA.UserData;
                                damage = (1 - brickA._BrickInfo.PigResistance) * maxImpulse;
                                brickA.CurrentHealth -= damage;
                                Pig pB = (Pig)impulse.BodyB.UserData;
                                damage = (1 - pB._PigInfo.BrickResistance) * maxImpulse;
                                
                            }
                        }
                        
                        ((Pig)impulse.BodyB.UserData).CurrentHealth -= damage;
                        
                        if (((Pig)impulse.BodyB.UserData)._CurrentHealth <= 0) 
                        {
                            Smoke s = new Smoke(this.smokeTxt, ConvertUnits.ToDisplayUnits(impulse.BodyB.Position));
                            smokeList.Add(s);
                        }
                    }
                }
                // Bird against brick: the bird's damage for that material applies, a score pop-up
                // appears at the brick, and trail recording stops. With impulse 25, BirdResistance
                // 0.2 and DamToWood 30 on wood, damage = 25 + 0.8 × 30 = 49.
                if (activeBird.Body == impulse.BodyA) 
                {
                    if(impulse.BodyB.UserData is Brick) 
                    {
                        this.isDraw = false;
                        float damToBrick = 0.0f;
                        if(impulse.BodyB.UserData is WoodBrick) 
                        {
                            damToBrick = activeBird._BirdInfo.DamToWood;
                        }
                        else 
                        {
                            if(impulse.BodyB.UserData is CrystalBrick) 
                            {
                                damToBrick= activeBird._BirdInfo.DamToCrystal;
                            }
                            else 
                            {
                                if(impulse.BodyB.UserData is StoneBrick) 
                                {
                                    damToBrick = activeBird._BirdInfo.DamToStone;
                                }
                            }
                        }
                        Brick b = (Brick)impulse.BodyB.UserData;
                        damage = maxImpulse + (1 - b._BrickInfo.BirdResistance) * damToBrick;
                        Vector2 vPos = ConvertUnits.ToDisplayUnits(impulse.BodyB.Position);
                        // The Score receives the whole contact constraint along with the brick's
                        // display position.
                        Score s = new Score(this.fontScore, impulse, vPos);
                        scoreList.Add(s);
                        b.CurrentHealth-=damage;
                    }
                }
                else if (activeBird.Body == impulse.BodyB) 
                {
                    if(impulse.BodyA.UserData is Brick) 
                    {
                        this.isDraw = false;
                        float damToBrick = 0.0f;
                        if(impulse.BodyA.UserData is WoodBrick) 
                        {
                            damToBrick = activeBird._BirdInfo.DamToWood;
                        }
                        else 
                        {
                            if(impulse.BodyA.UserData is CrystalBrick) 
                            {
                                damToBrick= activeBird._BirdInfo.DamToCrystal;
                            }
                            else 
                            {
                                if(impulse.BodyA.UserData is StoneBrick) 
                                {
                                    damToBrick = activeBird._BirdInfo.DamToStone;
                                }
                            }
                        }
                        Brick b = (Brick)impulse.BodyA.UserData;
                        damage = maxImpulse + (1 - b._BrickInfo.BirdResistance) * damToBrick;
                        Vector2 vPos = ConvertUnits.ToDisplayUnits(impulse.BodyA.Position);
                        Score s = new Score(this.fontScore, impulse, vPos);
                        scoreList.Add(s);
                        b.CurrentHealth-=damage;
                    }
                }
                // Brick against brick: each also loses a tenth of the scaled impulse, 2.5 for 25.
                if(impulse.BodyA.UserData is Brick && impulse.BodyB.UserData is Brick) 
                {

                    damage = maxImpulse;
                    ((Brick)impulse.BodyA.UserData).CurrentHealth -= damage / 10.0f;
                    ((Brick)impulse.BodyB.UserData).CurrentHealth -= damage / 10.0f;

                }
                
            }

            // Regardless of the 10 threshold, a pig touching Ground or Surface loses the full
            // scaled impulse on every contact, so a hard landing hurts it.
            if (impulse.BodyA.UserData is Pig &&
                (impulse.BodyB.UserData is Ground || impulse.BodyB.UserData is Surface)) 
            {

                damage = maxImpulse;
                (impulse.BodyA.UserData as Pig)._CurrentHealth -= damage;
            }
            else 
            {
                if (impulse.BodyB.UserData is Pig &&
                    (impulse.BodyA.UserData is Ground || impulse.BodyA.UserData is Surface)) 
                {
                    damage = maxImpulse;
                    (impulse.BodyB.UserData as Pig)._CurrentHealth -= damage;
                }
            }

        }

        //Update
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
          
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            Replay.Update(gameTime);
            Pause.Update(gameTime);

            // Dead pigs are gathered first and removed after the loop, because removing from a
            // List inside its foreach throws InvalidOperationException; RemoveBody stops them
            // colliding.
            List<Pig> pigListTem = new List<Pig>();
            foreach (Pig p in pigList)
            {
                if (p.IsDead) 
                {
                    pigListTem.Add(p);
                }

            }
            foreach (Pig p in pigListTem) 
            {
                pigList.Remove(p);

                World.RemoveBody(p.Body);
            }

            // Bricks, balls included, go once CurrentHealth is zero or less, in the same two
            // passes.
            List<Brick> brickListTem = new List<Brick>();
            foreach (Brick b in brickList)
            {
                if (b.CurrentHealth <= 0)
                {
                    brickListTem.Add(b);
                }
            }
            foreach (Brick b in brickListTem) 
            {
                brickList.Remove(b);

                World.RemoveBody(b.Body);
            }

        }

        //Draw
        public override void Draw(GameTime gameTime)
        {
            // One default batch draws in call order, so later calls cover earlier ones: backdrop,
            // surface and grass, trail, ground, sling, birds, bricks, pigs, effects, buttons,
            // toolbar and the cursor last.
            ScreenManager.SpriteBatch.Begin();
            font.Draw(gameTime, ScreenManager.SpriteBatch);
            
            surface.Draw(gameTime, ScreenManager.SpriteBatch);
            longGrass.Draw(gameTime, ScreenManager.SpriteBatch);
            grass.Draw(gameTime, ScreenManager.SpriteBatch);

            //Hỗ trợ 
            foreach (Vector2 v in listPosition) 
            {
                // Each trail sprite is centred on its point by subtracting half the texture size.
                ScreenManager.SpriteBatch.Draw(road, v - new Vector2(road.Width / 2, road.Height / 2), Color.White);
            }


            foreach (Ground g in groundList) 
            {
                g.Draw(gameTime, ScreenManager.SpriteBatch);
            }

            pivit.Draw(gameTime, ScreenManager.SpriteBatch);

            foreach (Bird b in birdList)
            {
                b.Draw(gameTime, ScreenManager.SpriteBatch);
            }

            foreach (Brick b in brickList)
            {
                b.Draw(gameTime, ScreenManager.SpriteBatch);
            }

            foreach (Pig p in pigList)
            {
                p.Draw(gameTime, ScreenManager.SpriteBatch);
            }



            // Finished pop-ups are removed in two passes before the rest are drawn, so one that
            // ended this frame is not shown.
            if (scoreList.Count != 0) 
            {
                List<Score> scoreListTem = new List<Score>();
                foreach (Score s in scoreList) 
                {
                    if(s.isDraw == false)
                        scoreListTem.Add(s);
                }
                foreach (Score s in scoreListTem) 
                {
                    scoreList.Remove(s);
                }
                foreach (Score s in scoreList) 
                {
                    s.Draw(gameTime, ScreenManager.SpriteBatch);
                }
            }


            // Smoke is pruned the same way, judged by isVisible.
            if (smokeList.Count != 0) 
            {
                List<Smoke> smokeListTem = new List<Smoke>();
                foreach (Smoke s in smokeList) 
                {
                    if (s.isVisible == false)
                        smokeListTem.Add(s);
                }
                foreach (Smoke s in smokeListTem) 
                {
                    smokeList.Remove(s);
                }

                foreach (Smoke s in smokeList) 
                {
                    s.Draw(gameTime, ScreenManager.SpriteBatch);
                }
            }

            Replay.Draw();
            Pause.Draw();
            toolbar.Draw(gameTime, ScreenManager.SpriteBatch);
            mouse.Draw(gameTime, ScreenManager.SpriteBatch);
            ScreenManager.SpriteBatch.End();
            // The score labels are drawn in a second batch, after the first has ended.
            ScreenManager.SpriteBatch.Begin();
            ScreenManager.SpriteBatch.DrawString(fontScore, "\r\n               HEIGHTSCORE : ", new Vector2(350,-10), Color.White);
            ScreenManager.SpriteBatch.DrawString(fontScore, "\r\n                SCORE : ", new Vector2(430, 20), Color.White);
            ScreenManager.SpriteBatch.End();
            base.Draw(gameTime);
        }

        bool IsOutsideBounds(Vector2 position)
        {
            // Inside means X from -100 up to 800 and Y from 0 up to 600, right and bottom edges
            // excluded: (850, 300) and (200, -10) are outside, (-50, 100) is inside.
            return !new Rectangle(-100, 0, 900, 600).Contains(new Point((Int32)position.X, (Int32)position.Y));
        }
    }

}
