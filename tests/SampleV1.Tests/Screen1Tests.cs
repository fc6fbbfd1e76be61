/*
 * Plays the second pack's Screen1 in the running game, and checks its sling clamp by reflection on
 * a newly built Screen1. The first test opens the pack, drags the projectile from its pivot and
 * releases it. From frame 25 on, it polls the screen's body lists each frame until the projectile
 * is static again at its start.
 */
using System.Collections.Generic;
using System.Linq;
using FarseerPhysics.Dynamics;
using FarseerPhysics.SamplesFramework;
using Microsoft.Xna.Framework;
using Xunit;
using static SampleV1.Tests.GameRunner;

namespace SampleV1.Tests
{
    public class Screen1Tests
    {
        [Fact]
        public void TheSecondPackOpensScreen1WhoseProjectileShattersBricksAndBreaksATargetAndComesBack()
        {
            bool opened = false, underPointer = false, back = false;
            int bricks = 0, pieces = 0, distinctPieces = 0, targets = 0;
            Run((game, frame) =>
            {
                Screen1 screen = Top(game) as Screen1;
                switch (frame)
                {
                    case 5: Press(400, 335); break;
                    case 6: Release(); break;
                    case 10: Press(490, 305); break;
                    case 11: Release(); break;
                    case 15: opened = screen != null; Press(70, 500); break;
                    case 16: DragTo(50, 510); break;
                    case 17: DragTo(30, 520); break;
                    case 20:
                        // The pointer at (30, 520) is 44.7 px from the pivot (70, 500), inside the
                        // clamp, so the body follows it. Display units sit (400, 300) off the
                        // screen, which makes the rest point (-330, 200) the pivot itself.
                        underPointer = Vector2.Distance(ConvertUnits.ToDisplayUnits(Field<Body>(screen, "pig").Position) + new Vector2(400, 300), new Vector2(30, 520)) < 0.01f;
                        Release();
                        break;
                }
                if (frame < 25)
                    return true;
                bricks = Field<List<Body>>(screen, "bricks").Count;
                pieces = Field<List<Body>>(screen, "brickPiece").Count;
                distinctPieces = Field<List<Body>>(screen, "brickPiece").Distinct().Count();
                targets = Field<List<Body>>(screen, "birds").Count;
                Body projectile = Field<Body>(screen, "pig");
                back = projectile.BodyType == BodyType.Static && Vector2.Distance(ConvertUnits.ToDisplayUnits(projectile.Position), new Vector2(-330, 200)) < 0.01f;
                return !back;
            }, 3000);
            Assert.True(opened);
            Assert.True(underPointer);
            Assert.InRange(bricks, 1, 3);
            // Each of the four bricks that shatters is replaced by 20 distinct pieces, so 1 to 3
            // surviving bricks mean 60 to 20 pieces.
            Assert.Equal(20 * (4 - bricks), pieces);
            Assert.Equal(pieces, distinctPieces);
            Assert.Equal(2, targets);
            Assert.True(back);
        }

        [Fact]
        public void TheProjectileIsHeldBetweenTenAndSixtyPixelsFromThePivot()
        {
            Screen1 screen = new Screen1();
            // Around the pivot (70, 500), 120 px out clamps to 60, 30 px stays, 2 px is pushed to
            // 10, and the pivot itself is returned as is.
            Assert.Equal(new Vector2(130, 500), (Vector2)Call(screen, "ClampPosition", new Vector2(190, 500)));
            Assert.Equal(new Vector2(70, 530), (Vector2)Call(screen, "ClampPosition", new Vector2(70, 530)));
            Assert.Equal(new Vector2(80, 500), (Vector2)Call(screen, "ClampPosition", new Vector2(72, 500)));
            Assert.Equal(new Vector2(70, 500), (Vector2)Call(screen, "ClampPosition", new Vector2(70, 500)));
        }
    }
}
