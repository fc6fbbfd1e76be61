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
        private static readonly Materials[] BrickMaterials = { Materials.WOOD, Materials.CRYSTAL, Materials.STONE };

        /// <summary>
        /// Hands a level to the shared Screen01 and starts it, as Select_Level does.
        /// </summary>
        internal static Screen01 Open(Game1 game, LevelInfo level)
        {
            Texture2D texture = game.Content.Load<Texture2D>("Grass/grass0");
            game.screen01.SetLevelInfo(level, texture, texture, texture, texture);
            game.ScreenManager.RemoveScreen(game.screen01);
            game.ScreenManager.AddScreen(game.screen01);
            return game.screen01;
        }

        internal static List<T> List<T>(Screen01 screen, string name)
        {
            return Field<List<T>>(screen, name);
        }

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
                int brickCount = level.ROs.Count(r => BrickMaterials.Contains(r.Material)) + level.COs.Count(c => BrickMaterials.Contains(c.Material));
                if (bricks.Count != brickCount || pigs.Count != level.COs.Count(c => c.Type >= CHARACTER_TYPE.PIG_SMALL)
                    || birds.Count != level.COs.Count(c => c.Type >= CHARACTER_TYPE.BIRD_NORMAL && c.Type <= CHARACTER_TYPE.BIRD_BLACK)
                    || birds.Count(b => b.Body.Position.Y * 24 <= 420) != 1 || Field<Bird>(screen, "activeBird") == null
                    || List<Ground>(screen, "groundList").Count != 1 || bricks.Any(b => b.Body.BodyType != BodyType.Dynamic
                    || Vector2.Distance(b.Body.Position * 24, b.Center) > 0.01f))
                    wrong.Add("Level " + frame);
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
            Assert.Equal(30, lists.Sum(l => l.Count));
            Assert.Subset(textures, lists.SelectMany(l => l).Select(t => t[State.BRICK_STANDARD]).ToHashSet());
            Assert.Equal(30, textures.Count);
            Assert.Equal(new[] { "AzureBird", "BigPig", "MediumPig", "RedBird", "SmallPig" }, characters.OrderBy(c => c));
        }

        [Fact]
        public void TheFirstLevelButtonOpensItAndLaunchedBirdsKillThePigAndBreakABrickAndTheNextBirdsCome()
        {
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
                int step = frame - launched;
                if (step == 1)
                    Press(109, 420);
                else if (step < 10)
                    Drag(left.Count == 0 ? -10 : -5, left.Count == 0 ? 10 : 5);
                else if (step == 10)
                {
                    dragged = System.Math.Min(dragged, (int)Vector2.Distance(active.Body.Position * 24, pivit.EyeGun));
                    Release();
                }
                else if (step > 12)
                {
                    trail = System.Math.Max(trail, List<Vector2>(screen, "listPosition").Count);
                    smoke = System.Math.Max(smoke, Field<IList>(screen, "smokeList").Count);
                    popups = System.Math.Max(popups, Field<IList>(screen, "scoreList").Count);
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
            Assert.InRange(dragged, 56, 60);
            Assert.True(trail > 3);
            Assert.Equal(1, smoke);
            Assert.True(popups > 0);
            Assert.Equal(new[] { 202, 101 }, left);
            Assert.True(nextAtEye);
        }
    }
}
