/*
 * Drives the whole game frame by frame through Run, whose callback gets the frame number and
 * returns whether to go on, and feeds it presses, drags and key changes at chosen frames. State
 * inside the screens is read by field name, and body positions become pixels when multiplied by
 * 24. Each test gathers what it sees in locals during the run and asserts only after Run returns.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FarseerPhysics.Dynamics;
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
    /// Screen01 playing the shipped levels, through the stand-in physics.
    /// </summary>
    public class LevelTests
    {
        /// <summary>
        /// Only boxes and circles of these materials count as bricks; GROUND, SURFACE, the grasses,
        /// PIVIT and NONE shapes never do.
        /// </summary>
        private static readonly Materials[] BrickMaterials = { Materials.WOOD, Materials.CRYSTAL, Materials.STONE };

        /// <summary>
        /// Hands a level to the shared Screen01 and starts it, as Select_Level does.
        /// </summary>
        internal static Screen01 Open(Game1 game, LevelInfo level)
        {
            Texture2D texture = game.Content.Load<Texture2D>("Grass/grass0");
            game.screen01.SetLevelInfo(level, texture, texture, texture, texture);
            // Taking the shared screen out first keeps it in the stack once; AddScreen then
            // restarts it and, with the manager initialized, loads its content again for the new
            // level.
            game.ScreenManager.RemoveScreen(game.screen01);
            game.ScreenManager.AddScreen(game.screen01);
            return game.screen01;
        }

        internal static List<T> List<T>(Screen01 screen, string name)
        {
            return Field<List<T>>(screen, name);
        }

        /// <summary>
        /// The level's three birds are all there and the active one is still static: no press
        /// launched one.
        /// </summary>
        private static bool StandsAsLoaded(Screen01 screen)
        {
            return List<Bird>(screen, "birdList").Count == 3 && Field<Bird>(screen, "activeBird").Body.BodyType == BodyType.Static;
        }

        /// <summary>
        /// Opens the level numbered like the frame, one per frame up to frame 18, and checks each
        /// against its file, then checks that the bricks of all levels together use every brick
        /// texture.
        /// </summary>
        [Fact]
        public void EveryLevelBuildsWhatItsFileDescribesAndTogetherTheyUseEveryKindOfBrick()
        {
            HashSet<Texture2D> textures = new HashSet<Texture2D>();
            HashSet<string> characters = new HashSet<string>();
            MasterTexture master = null;
            List<string> wrong = new List<string>();
            Run((game, frame) =>
            {
                LevelInfo level = game.Content.Load<LevelInfo>(string.Format("Level/{0:00}", frame));
                Screen01 screen = Open(game, level);
                master = Field<MasterTexture>(screen, "masterTexture");
                List<Brick> bricks = List<Brick>(screen, "brickList");
                List<Pig> pigs = List<Pig>(screen, "pigList");
                List<Bird> birds = List<Bird>(screen, "birdList");
                // A wood box and a stone circle both count, so a level with 4 wood boxes, 2 stone
                // circles and a ground box expects 6 bricks.
                int brickCount = level.ROs.Count(r => BrickMaterials.Contains(r.Material)) + level.COs.Count(c => BrickMaterials.Contains(c.Material));
                // Body positions times 24 give pixels, so a bird at 17.5 units sits at row 420 and
                // still counts as the one bird at or above that row, y growing downwards.
                if (bricks.Count != brickCount || pigs.Count != level.COs.Count(c => c.Type >= CHARACTER_TYPE.PIG_SMALL)
                    || birds.Count != level.COs.Count(c => c.Type >= CHARACTER_TYPE.BIRD_NORMAL && c.Type <= CHARACTER_TYPE.BIRD_BLACK)
                    || birds.Count(b => b.Body.Position.Y * 24 <= 420) != 1 || Field<Bird>(screen, "activeBird") == null
                    || List<Ground>(screen, "groundList").Count != 1 || bricks.Any(b => b.Body.BodyType != BodyType.Dynamic
                    || Vector2.Distance(b.Body.Position * 24, b.Center) > 0.01f))
                    wrong.Add("Level " + frame);
                // Gathers the standard-state texture of every brick over all levels for the checks
                // after the run.
                foreach (Brick brick in bricks)
                    textures.Add(brick.TextureDic[State.BRICK_STANDARD]);
                characters.UnionWith(pigs.Select(p => p.GetType().Name).Concat(birds.Select(b => b.GetType().Name)));
                return frame < 18;
            });
            Assert.Empty(wrong);
            IEnumerable<List<Dictionary<State, Texture2D>>> lists = new[]
            {
                master.HorizontalWoodBrickTextures, master.VerticalWoodBrickTextures, master.SquareWoodTextures, master.CircleWoodTextures,
                master.HorizontalStoneBrickTextures, master.VerticalStoneBrickTextures, master.SquareStoneTextures, master.CircleStoneTextures,
                master.HorizontalCrystalBrickTextures, master.VerticalCrystalBrickTextures, master.SquareCrystalTextures, master.CircleCrystalTextures,
            };
            // Twelve lists, wood, stone and crystal in four shapes each, hold 30 textures; being a
            // subset of them and 30 distinct, the bricks' textures cover them all.
            Assert.Equal(30, lists.Sum(l => l.Count));
            Assert.Subset(textures, lists.SelectMany(l => l).Select(t => t[State.BRICK_STANDARD]).ToHashSet());
            Assert.Equal(30, textures.Count);
            Assert.Equal(new[] { "AzureBird", "BigPig", "MediumPig", "RedBird", "SmallPig" }, characters.OrderBy(c => c));
        }

        /// <summary>
        /// Three clicks at frames 5, 10 and 15 must bring the shared level screen to the top by
        /// frame 20; then each bird is pulled, held, let go and watched until a fresh static bird
        /// appears, twice over.
        /// </summary>
        [Fact]
        public void TheFirstLevelButtonOpensItAndLaunchedBirdsKillThePigAndBreakABrickAndTheNextBirdsCome()
        {
            // launched starts at 20 so the first pull begins at frame 21; dragged starts at the
            // largest int so the first measure replaces it.
            int dragged = int.MaxValue, trail = 0, smoke = 0, popups = 0, launched = 20;
            bool opened = false, nextAtEye = true;
            List<int> left = new List<int>();
            Run((game, frame) =>
            {
                Screen01 screen = game.screen01;
                Bird active = Field<Bird>(screen, "activeBird");
                Pivit pivit = Field<Pivit>(screen, "pivit");
                switch (frame)
                {
                    case 5: Press(400, 335); break;
                    case 6: Release(); break;
                    case 10: Press(300, 300); break;
                    case 11: Release(); break;
                    case 15: Press(150, 200); break;
                    case 16: Release(); break;
                    case 20: opened = Top(game) == screen; break;
                }
                if (frame < 20)
                    return true;
                // Frames since the last bird appeared: press at step 1, drag over steps 2 to 9,
                // hold until step 15, then let go.
                int step = frame - launched;
                if (step == 1)
                    Press(109, 420);
                else if (step < 10)
                    DragTo(109 - step * (left.Count == 0 ? 80 : 36) / 9, 420 + step * (left.Count == 0 ? 80 : 36) / 9);
                else if (step == 15)
                {
                    // The held bird's whole-pixel distance from the eye gun at release; the
                    // smaller of the two must be 50.
                    dragged = System.Math.Min(dragged, (int)Vector2.Distance(active.Body.Position * 24, pivit.EyeGun));
                    Release();
                }
                else if (step > 17)
                {
                    trail = System.Math.Max(trail, List<Vector2>(screen, "listPosition").Count);
                    smoke = System.Math.Max(smoke, Field<IList>(screen, "smokeList").Count);
                    popups = System.Math.Max(popups, Field<IList>(screen, "scoreList").Count);
                    // A static active bird after a launch is taken as the next one; its place is
                    // checked and the counts are packed as bricks×100 + pigs×10 + birds, so 101
                    // means one brick, no pig, one bird.
                    if (active.Body.BodyType == BodyType.Static)
                    {
                        nextAtEye &= Vector2.Distance(active.Body.Position * 24, pivit.EyeGun) < 0.01f;
                        left.Add(List<Brick>(screen, "brickList").Count * 100 + List<Pig>(screen, "pigList").Count * 10 + List<Bird>(screen, "birdList").Count);
                        launched = frame;
                    }
                }
                return left.Count < 2;
            }, 4000);
            Assert.True(opened);
            Assert.Equal(50, dragged);
            Assert.True(trail > 3);
            Assert.Equal(1, smoke);
            Assert.True(popups > 0);
            Assert.Equal(2, left[0] % 10);
            Assert.Equal(101, left[1]);
            Assert.True(nextAtEye);
        }

        /// <summary>
        /// On level 02 space must leave 2 birds, Next held 30 frames and Prior held 10 must move
        /// the font offset out and partly back, and Replay and the toolbar's replay must each build
        /// a new Screen01 standing as loaded.
        /// </summary>
        [Fact]
        public void SpaceBringsTheNextBirdPageKeysShiftTheBackgroundReplayRestartsAndTheToolbarLeads()
        {
            int birdsAfterSpace = 0, shifted = 0, shiftedBack = 0, toolbarWidth = 0;
            string[] opened = new string[3];
            bool[] standAsLoaded = new bool[2];
            Screen01 replaced = null;
            Run((game, frame) =>
            {
                Screen01 screen = (Screen01)Screens(game).LastOrDefault(s => s is Screen01);
                switch (frame)
                {
                    case 5: Open(game, game.Content.Load<LevelInfo>("Level/02")); break;
                    case 8: Key("space", true); break;
                    case 9: Key("space", false); break;
                    case 12: birdsAfterSpace = List<Bird>(screen, "birdList").Count; Key("Next", true); break;
                    // The offset must be 10 to 70 after Next, and at least 5 less after Prior.
                    case 42: Key("Next", false); shifted = Field<int>(Field<fontBackground>(screen, "font"), "offset"); Key("Prior", true); break;
                    case 52: Key("Prior", false); shiftedBack = Field<int>(Field<fontBackground>(screen, "font"), "offset"); break;
                    // Replay held for three frames builds one screen, the one seen at frame 57.
                    case 55: replaced = screen; Press(150, 40); break;
                    // If the topmost Screen01 has not changed two frames into the hold, replaced
                    // becomes null and the check at frame 59 fails.
                    case 57: replaced = screen == replaced ? null : screen; break;
                    case 58: Release(); break;
                    case 59: opened[0] = screen == replaced && screen != game.screen01 && List<Pig>(screen, "pigList").Count == 1 ? "Replay" : "none"; standAsLoaded[0] = StandsAsLoaded(screen); break;
                    // This press and release of b opens the toolbar whose replay button is pressed
                    // at frame 100.
                    case 60: Key("b", true); break;
                    case 61: Key("b", false); break;
                    case 100: toolbarWidth = Field<Rectangle>(Field<Toolbar>(screen, "toolbar"), "rect").Width; replaced = screen; Press(135, 200); break;
                    case 103: Release(); break;
                    case 104: opened[1] = Top(game) is Screen01 && Top(game) != replaced ? "toolbar replay" : "none"; standAsLoaded[1] = StandsAsLoaded(screen); break;
                    case 105: Key("b", true); break;
                    case 106: Key("b", false); break;
                    // After b again at frame 105, this press must leave BackgroundScreen on top.
                    case 140: Press(135, 400); break;
                    case 141: Release(); break;
                    case 143: opened[2] = Top(game).GetType().Name; break;
                }
                return frame < 143;
            });
            Assert.Equal(2, birdsAfterSpace);
            Assert.InRange(shifted, 10, 70);
            Assert.InRange(shiftedBack, 0, shifted - 5);
            Assert.Equal(270, toolbarWidth);
            Assert.Equal(new[] { "Replay", "toolbar replay", "BackgroundScreen" }, opened);
            Assert.Equal(new[] { true, true }, standAsLoaded);
        }

        [Fact]
        public void ToolbarSelectOpensTheLevelSelect()
        {
            string opened = null;
            bool stayed = false, standsAsLoaded = false;
            Run((game, frame) =>
            {
                if (frame == 5)
                    Open(game, game.Content.Load<LevelInfo>("Level/03"));
                // b at 8 opens the toolbar, at 50 closes it and at 110 opens it again.
                if (frame == 8 || frame == 50 || frame == 110)
                    Key("b", true);
                if (frame == 9 || frame == 51 || frame == 111)
                    Key("b", false);
                // The closed toolbar's buttons take no press.
                if (frame == 100)
                    Press(35, 300);
                if (frame == 101)
                    Release();
                if (frame == 103)
                    stayed = Top(game) is Screen01;
                // Held over the level select's seventh stage, and let go there.
                if (frame == 150)
                    Press(135, 300);
                if (frame == 156)
                    Release();
                if (frame == 159)
                    opened = Top(game).GetType().Name;
                // The first stage opens the shared level screen again: the press that left it
                // launches no bird of level 1.
                if (frame == 165)
                    Press(150, 200);
                if (frame == 166)
                    Release();
                if (frame == 169)
                    standsAsLoaded = Top(game) == game.screen01 && StandsAsLoaded(game.screen01);
                return frame < 169;
            });
            Assert.True(stayed);
            Assert.Equal("Select_Level", opened);
            Assert.True(standsAsLoaded);
        }
    }
}
