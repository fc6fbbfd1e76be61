/*
 * Checks the numbers and rules the level code rests on, mostly by building birds, pigs, bricks and
 * sprites directly with empty texture sets and stepping their Update methods with hand-made
 * GameTime values. Float results are rounded through R before they are compared, and tuples let
 * one Assert.Equal cover several fields. The last test instead runs the real game and builds a
 * level from the shipped Level/01 plus extra stone, wood and crystal shapes. It reaches private
 * members by reflection through Field and Call, and it watches brickList and pigList over the next
 * two frames to see which objects with no health are removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FarseerPhysics.Collision;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Dynamics.Contacts;
using FarseerPhysics.Factories;
using FarseerPhysics.SamplesFramework;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Sample.data;
using SampleV1.gameklazz;
using Xunit;
using static SampleV1.Tests.GameRunner;

namespace SampleV1.Tests
{
    /// <summary>
    /// The rules the level screens rest on.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Shared inputs: a MasterTexture built from null, a 30 by 30 area and an empty state
        /// dictionary. They are enough because the tests that use them only read the constructed
        /// info values.
        /// </summary>
        private static readonly MasterTexture NoTextures = new MasterTexture(null);
        private static readonly Rectangle Area = new Rectangle(0, 0, 30, 30);
        private static readonly Dictionary<State, Texture2D> NoStates = new Dictionary<State, Texture2D>();

        /// <summary>
        /// Rounds to four decimals. A float such as black's density widens to a double slightly
        /// away from 0.64, and rounding lets it equal the literal.
        /// </summary>
        private static double R(float value)
        {
            return Math.Round(value, 4);
        }

        /// <summary>
        /// Only ElapsedGameTime is set and total time stays zero, so each Update sees just the step
        /// length in milliseconds.
        /// </summary>
        private static GameTime Elapsed(int milliseconds)
        {
            return new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(milliseconds));
        }

        [Fact]
        public void BirdsScaleTheirDamageSpeedAndDensityByKind()
        {
            BirdInfo azure = new AzureBird(Area, NoTextures)._BirdInfo;
            BirdInfo black = new BlackBird(Area, NoTextures)._BirdInfo;
            BirdInfo yellow = new YellowBird(Area, NoTextures)._BirdInfo;
            BirdInfo red = new RedBird(Area, NoTextures)._BirdInfo;
            // Azure does ten times as much to crystal (50) as to pigs, wood or stone (5), with
            // speed 2 and density 0.8. The other kinds are checked only on the fields where they
            // differ.
            Assert.Equal((50f, 5f, 5f, 5f, 2f, 0.8f), (azure.DamToCrystal, azure.DamToPig, azure.DamToWood, azure.DamToStone, azure.Speed, azure.Density));
            Assert.Equal((30f, 30f, 0.64), (black.DamToPig, black.DamToStone, R(black.Density)));
            Assert.Equal((15f, 1.5f), (yellow.DamToWood, yellow.Speed));
            Assert.Equal((10f, 10f, 1f, 0.8f), (red.DamToPig, red.DamToCrystal, red.Speed, red.Density));
        }

        [Fact]
        public void BricksScaleByMaterialAndSizeAndPigsBySize()
        {
            BrickInfo largeStone = new StoneBrick(NoStates, Area, BrickSizeType.LARGE)._BrickInfo;
            BrickInfo tinyCrystal = new CrystalBrick(NoStates, Area, BrickSizeType.TINY)._BrickInfo;
            BrickInfo mediumWood = new WoodBrick(NoStates, Area, BrickSizeType.MEDIUM)._BrickInfo;
            BrickInfo smallWood = new WoodBrick(NoStates, Area, BrickSizeType.SMALL)._BrickInfo;
            Assert.Equal((320f, 0.2, 0.4, 0.9f), (largeStone.Health, R(largeStone.BirdResistance), R(largeStone.Density), largeStone.PigResistance));
            Assert.Equal((5f, 0.05, 2.4), (tinyCrystal.Health, R(tinyCrystal.BirdResistance), R(tinyCrystal.Density)));
            Assert.Equal((40f, 20f), (mediumWood.Health, smallWood.Health));
            PigInfo big = new BigPig(Area, NoTextures)._PigInfo;
            PigInfo medium = new MediumPig(Area, NoTextures)._PigInfo;
            PigInfo small = new SmallPig(Area, NoTextures)._PigInfo;
            Assert.Equal((30f, 0.2, 0.3, 0.5f), (big.Health, R(big.BirdResistance), R(big.PigResistance), big.Density));
            Assert.Equal((20f, 0.8), (medium.Health, R(medium.Density)));
            Assert.Equal((10f, 0.1f, 1f), (small.Health, small.BrickResistance, small.Density));
            // A new pig starts at its full health, 10 for the small size.
            Assert.Equal(10f, new SmallPig(Area, NoTextures).CurrentHealth);
        }

        [Fact]
        public void APigIsDeadOnlyBelowZeroHealth()
        {
            Pig pig = new SmallPig(Area, NoTextures);
            // Zero health is still alive. IsDead needs a value strictly below zero, as -0.01
            // shows.
            pig.CurrentHealth = 0;
            Assert.False(pig.IsDead);
            pig.CurrentHealth = -0.01f;
            Assert.True(pig.IsDead);
        }

        [Fact]
        public void BirdsAndPigsBlinkOnFramesTenToTwentyFourOfSixty()
        {
            Animation[] animations = { new RedBird(Area, NoTextures), new SmallPig(Area, NoTextures) };
            foreach (Animation animation in animations)
            {
                // The table holds one Action per animation frame. Index 0 is the idle pose and
                // index 10 the eye-closed pose.
                SampleV1.Action idle = animation.AnimationIndex[0];
                SampleV1.Action blink = animation.AnimationIndex[10];
                Assert.Equal(60, animation.AnimationIndex.Length);
                Assert.NotEqual(idle, blink);
                // Indexes 0 to 9 and 25 to 59 are idle, and 10 to 24, fifteen entries, are the
                // blink.
                Assert.All(animation.AnimationIndex.Take(10).Concat(animation.AnimationIndex.Skip(25)), a => Assert.Equal(idle, a));
                Assert.All(animation.AnimationIndex.Skip(10).Take(15), a => Assert.Equal(blink, a));
            }
            Assert.Equal(SampleV1.Action.BIRD_CLOSE_EYE, animations[0].AnimationIndex[10]);
            Assert.Equal(SampleV1.Action.PIG_CLOSE_EYE, animations[1].AnimationIndex[10]);
            // Setting MAX_FRAME rebuilds the table at the new length, but every entry holds the
            // enum default, so the blink is not filled in again.
            animations[0].MAX_FRAME = 30;
            Assert.Equal(new SampleV1.Action[30], animations[0].AnimationIndex);
        }

        [Fact]
        public void SheetFramesAdvanceAfterTheirTimeAndWrapAtTheLastIndex()
        {
            GameObject sheet = new GameObject(null) { SheetSize = new Point(3, 1), MilliSecondsPerFrame = 100 };
            // Exactly 100 ms does not advance the frame, so a step must exceed
            // MilliSecondsPerFrame.
            sheet.Update(Elapsed(100));
            Assert.Equal(new Point(0, 0), sheet.currentFrame);
            List<Point> frames = new List<Point>();
            for (int i = 0; i < 8; ++i)
            {
                sheet.Update(Elapsed(150));
                frames.Add(sheet.currentFrame);
            }
            // Each 150 ms step advances one frame. X runs from 0 up to SheetSize.X itself (3)
            // before moving to the next row, and Y runs up to SheetSize.Y (1) before wrapping to
            // (0, 0). A 3 by 1 sheet therefore cycles through 4 × 2 = 8 frames.
            Assert.Equal(new[] { new Point(1, 0), new Point(2, 0), new Point(3, 0), new Point(0, 1), new Point(1, 1), new Point(2, 1), new Point(3, 1), new Point(0, 0) }, frames);
        }

        [Fact]
        public void GrassAndSurfaceSplitIntoFourTilesAndTheSurfaceShiftsByTheView()
        {
            Grass grass = new Grass(null, new Rectangle(10, 5, 102, 8));
            // A width of 102 splits into four tiles of 102 / 4 = 25 by integer division. The
            // fourth tile starts at 10 + 3 × 25 = 85, so the last 2 pixels are not covered.
            Assert.Equal(new Rectangle(10, 5, 25, 8), grass.Rect1);
            Assert.Equal(new Rectangle(85, 5, 25, 8), grass.Rect4);
            Surface surface = new Surface(null, new Rectangle(100, 0, 80, 10), new Vector2(30.7f, 0));
            // The 30.7 view offset moves X by 30 whole pixels, 100 to 70. Tiles are 80 / 4 = 20
            // wide, so the fourth starts at 70 + 3 × 20 = 130. Center stays on the unshifted
            // rectangle at (100 + 40, 0 + 5).
            Assert.Equal(new Rectangle(70, 0, 20, 10), surface.Rect1);
            Assert.Equal(130, surface.Rect4.X);
            Assert.Equal(new Vector2(140, 5), surface.Center);
        }

        [Fact]
        public void AScorePopupShowsFortyPlusFifteenAPointOfImpulseAsDigitsForHalfASecondAndTheTotalOfAll()
        {
            ContactConstraint impulse = new ContactConstraint();
            impulse.Manifold = new Manifold { PointCount = 2, Points = new[] { new ManifoldPoint { NormalImpulse = 1.5f }, new ManifoldPoint { NormalImpulse = 37.9f } } };
            // currentScore is static and shared by every popup, so it is reset first. The popup
            // that is not kept still adds to it, so the total covers two popups.
            Score.currentScore = 0;
            new Score(null, impulse, Vector2.Zero);
            Score score = new Score(null, impulse, Vector2.Zero);
            score.Update(Elapsed(0));
            // Each popup's digits read 5, 9, 5, that is 595, which equals 40 + 15 × 37 from the
            // 37.9 impulse truncated. The total digits 0, 1, 1, 9, 0 give 1190, twice that.
            Assert.Equal((5, 9, 5), (Field<int>(score, "htram"), Field<int>(score, "hchuc"), Field<int>(score, "hdonvi")));
            Assert.Equal((0, 1, 1, 9, 0), (Field<int>(score, "van"), Field<int>(score, "nghin"), Field<int>(score, "tram"), Field<int>(score, "chuc"), Field<int>(score, "donvi")));
            // Elapsed steps add up. At 500 ms the popup still draws, and one more millisecond
            // passes the half second and hides it.
            score.Update(Elapsed(500));
            Assert.True(score.isDraw);
            score.Update(Elapsed(1));
            Assert.False(score.isDraw);
        }

        [Fact]
        public void SmokeShowsFiveFramesOfThreeHundredMillisecondsThenHides()
        {
            Smoke smoke = new Smoke(null, Vector2.Zero);
            // Four steps of 301 ms each just exceed the 300 ms frame time and move through four
            // frames.
            for (int i = 0; i < 4; ++i)
                smoke.Update(Elapsed(301));
            // A step of exactly 300 ms does not advance, so the fifth frame is still shown with
            // row at 0 and the smoke visible. The next step over 300 ms hides it.
            smoke.Update(Elapsed(300));
            Assert.Equal(0, Field<int>(smoke, "row"));
            Assert.True(smoke.isVisible);
            smoke.Update(Elapsed(301));
            Assert.False(smoke.isVisible);
        }

        [Fact]
        public void InGameRulesOfBricksPivitCursorClampBirdOrderAndRemovalOfTheDead()
        {
            List<State> states = new List<State>();
            Vector2 eye = Vector2.Zero, drawnEye = Vector2.Zero, defaultEye = Vector2.Zero, levelEye = Vector2.Zero;
            Vector2[] clamped = new Vector2[3];
            Point[] cursorFrames = new Point[2];
            List<BrickSizeType> sizes = new List<BrickSizeType>();
            List<bool> textures = new List<bool>();
            string nextBird = null;
            int[] left = new int[2];
            Run((game, frame) =>
            {
                // All checks run on frame 1, once a GraphicsDevice and loaded content exist.
                // Returning true keeps the game running so frames 2 and 3 can observe the level
                // removing objects.
                if (frame == 1)
                {
                    Texture2D texture = new Texture2D(game.GraphicsDevice, 1, 1);
                    // Every State from BRICK_STANDARD on maps to the same 1 by 1 texture, so
                    // whatever state the brick shows has an entry.
                    Dictionary<State, Texture2D> all = Enum.GetValues<State>().Where(s => s >= State.BRICK_STANDARD).ToDictionary(s => s, s => texture);
                    Brick brick = new WoodBrick(all, Area, BrickSizeType.SMALL);
                    // The brick gets a body in its own gravity-free World, apart from any level.
                    brick.Body = BodyFactory.CreateRectangle(new World(Vector2.Zero), 1, 1, 1);
                    game.ScreenManager.SpriteBatch.Begin();
                    // Small wood has 20 health, so the steps sit at 75%, 50% and 25% of it. 15.01
                    // is still standard, 15 gives the first damage state, 10 and 5 give the next
                    // two, and below zero stays at the last.
                    foreach (float health in new[] { 20, 15.01f, 15, 10, 5, -1 })
                    {
                        brick.CurrentHealth = health;
                        brick.Draw(null, game.ScreenManager.SpriteBatch);
                        states.Add(brick.BrickState);
                    }
                    game.ScreenManager.SpriteBatch.End();

                    // EyeGun starts at the second rectangle's corner (100, 420), and drawing moves
                    // it to (109, 420).
                    Pivit pivit = new Pivit(game.Content, new Rectangle(88, 421, 30, 89), new Rectangle(100, 420, 30, 120));
                    eye = pivit.EyeGun;
                    game.ScreenManager.SpriteBatch.Begin();
                    pivit.Draw(null, game.ScreenManager.SpriteBatch);
                    game.ScreenManager.SpriteBatch.End();
                    drawnEye = pivit.EyeGun;
                    defaultEye = new Pivit(game.Content, new Rectangle(), new Rectangle(1, 1, 1, 1)).EyeGun;

                    MouseDraw cursor = new MouseDraw(texture);
                    // The cursor shows column 1 when idle and column 2 once isFire is set.
                    cursor.Update(null);
                    cursorFrames[0] = Field<Point>(cursor, "currentFrame");
                    cursor.isFire = true;
                    cursor.Update(null);
                    cursorFrames[1] = Field<Point>(cursor, "currentFrame");

                    LevelInfo shipped = game.Content.Load<LevelInfo>("Level/01");
                    // The shipped lists are copied because ContentManager caches loaded assets and
                    // hands back the same instance, so the additions below must not land in it.
                    LevelInfo level = new LevelInfo { ROs = new List<OrientedBox>(shipped.ROs), COs = new List<CircleObject>(shipped.COs) };
                    // Eight stone boxes 30 px apart. Three are horizontal (120, 60 and 40 long),
                    // three vertical (80, 60 and 40 tall) and two square (20 and 30). They are
                    // expected to size as LARGE, MEDIUM and SMALL twice, then TINY twice.
                    level.ROs.AddRange(new[] { new Vector2(120, 20), new Vector2(60, 20), new Vector2(40, 20), new Vector2(20, 80), new Vector2(20, 60), new Vector2(20, 40), new Vector2(20, 20), new Vector2(30, 30) }
                        .Select((size, i) => new OrientedBox { LeftTopPoint = new Vector2(400 + 30 * i, 100), Size = size, Material = Materials.STONE }));
                    // Four circles, 24 and 30 in wood, then 39 and 40 in crystal, expected as
                    // SMALL, LARGE, SMALL, LARGE.
                    level.COs.AddRange(new[] { 24, 30, 39, 40 }.Select((size, i) => new CircleObject { LeftTopPoint = new Vector2(400 + 50 * i, 200), Size = new Vector2(size, size), Material = i < 2 ? Materials.WOOD : Materials.CRYSTAL }));
                    level.COs.Add(new CircleObject { LeftTopPoint = new Vector2(5, 510), Size = new Vector2(30, 30), Type = CHARACTER_TYPE.BIRD_BLUE });
                    Screen01 screen = LevelTests.Open(game, level);
                    MasterTexture master = Field<MasterTexture>(screen, "masterTexture");
                    List<Brick> bricks = LevelTests.List<Brick>(screen, "brickList");
                    // Level 01 supplies the first two bricks (14 in all, 13 after one is removed,
                    // per the 131 below), so the added ones follow in the order they were listed.
                    Brick[] added = bricks.Skip(2).ToArray();
                    sizes.AddRange(added.Select(b => b._SizeType));
                    List<Dictionary<State, Texture2D>>[] expected = { master.HorizontalStoneBrickTextures, master.VerticalStoneBrickTextures, master.SquareStoneTextures };
                    // Texture lists run from small to large. i = 0, 1, 2 (large, medium, small
                    // horizontal) map to HorizontalStoneBrickTextures[2], [1], [0]. i = 3 to 5 do
                    // the same on the vertical list, and the two squares take
                    // SquareStoneTextures[0] and [1].
                    textures.AddRange(added.Take(8).Select((b, i) => b.TextureDic == expected[i < 6 ? i / 3 : 2][i < 6 ? 2 - i % 3 : i - 6]));
                    textures.Add(added[8].TextureDic == master.CircleWoodTextures[0] && added[9].TextureDic == master.CircleWoodTextures[1]
                        && added[10].TextureDic == master.CircleCrystalTextures[0] && added[11].TextureDic == master.CircleCrystalTextures[1]);

                    levelEye = Field<Pivit>(screen, "pivit").EyeGun;
                    // Offsets are measured from the eye. 100 px to the left clamps back to 60, 2
                    // px down is pushed out to 10, and the eye itself comes back unchanged.
                    // Results are rounded because the clamp works in floats.
                    clamped[0] = (Vector2)Call(screen, "ClampPosition", levelEye + new Vector2(-100, 0)) - levelEye;
                    clamped[1] = (Vector2)Call(screen, "ClampPosition", levelEye + new Vector2(0, 2)) - levelEye;
                    clamped[2] = (Vector2)Call(screen, "ClampPosition", levelEye) - levelEye;
                    List<Bird> birds = LevelTests.List<Bird>(screen, "birdList");
                    // With the active bird taken out of birdList, TakeNewBird is expected to hand
                    // out an AzureBird next.
                    birds.Remove(Field<Bird>(screen, "activeBird"));
                    nextBird = ((Bird)Call(screen, "TakeNewBird")).GetType().Name;

                    // Brick 0 and pig 0 are set to exactly zero health before the level's next
                    // update.
                    bricks[0].CurrentHealth = 0;
                    LevelTests.List<Pig>(screen, "pigList")[0].CurrentHealth = 0;
                    return true;
                }
                Screen01 level01 = game.screen01;
                // Encodes bricks × 10 + pigs. Frame 2 reads 131: the zero-health brick is already
                // gone, leaving 13, while the zero-health pig stays because a pig is dead only
                // below zero. Its health is then set to -0.5, and frame 3 reads 130.
                left[frame - 2] = LevelTests.List<Brick>(level01, "brickList").Count * 10 + LevelTests.List<Pig>(level01, "pigList").Count;
                if (frame == 2)
                    LevelTests.List<Pig>(level01, "pigList")[0].CurrentHealth = -0.5f;
                return frame < 3;
            });
            Assert.Equal(new[] { State.BRICK_STANDARD, State.BRICK_STANDARD, State.BRICK_DAMAGE1, State.BRICK_DAMAGE2, State.BRICK_DAMAGE3, State.BRICK_DAMAGE3 }, states);
            Assert.Equal((new Vector2(100, 420), new Vector2(109, 420), new Vector2(69, 384)), (eye, drawnEye, defaultEye));
            Assert.Equal(new[] { new Point(1, 0), new Point(2, 0) }, cursorFrames);
            Assert.Equal(new[] { new Vector2(-60, 0), new Vector2(0, 10), Vector2.Zero }, clamped.Select(v => new Vector2(MathF.Round(v.X, 3), MathF.Round(v.Y, 3))));
            Assert.Equal(new[] { BrickSizeType.LARGE, BrickSizeType.MEDIUM, BrickSizeType.SMALL, BrickSizeType.LARGE, BrickSizeType.MEDIUM, BrickSizeType.SMALL, BrickSizeType.TINY, BrickSizeType.TINY,
                BrickSizeType.SMALL, BrickSizeType.LARGE, BrickSizeType.SMALL, BrickSizeType.LARGE }, sizes);
            Assert.All(textures, Assert.True);
            Assert.Equal("AzureBird", nextBird);
            Assert.Equal(new[] { 131, 130 }, left);
        }
    }
}
