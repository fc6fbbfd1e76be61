/*
 * Drives the running game through GameRunner's Run and fakes pointer input with Press and Release
 * at fixed screen coordinates. Run's callback gets the game and a frame number, and it returns
 * whether to keep going. Each test presses on one frame, releases on the next and waits a frame or
 * two for the screens to change. It then stores the top screen, the screen count or the title
 * cue's state in locals, which the asserts check after Run returns.
 */
using System.Linq;
using FarseerPhysics.SamplesFramework;
using Xunit;
using static SampleV1.Tests.GameRunner;

namespace SampleV1.Tests
{
    /// <summary>
    /// The title menu, quit dialog, pack menu and level select, clicked as a user clicks; a press
    /// lasts one frame.
    /// </summary>
    public class MenuTests
    {
        [Fact]
        public void PlayStopsTheTitleCueAndOpensThePackMenuWhileOptionOnlyHighlights()
        {
            bool optionHighlighted = false, stayed = false, packMenu = false, cuePaused = false;
            Run((game, frame) =>
            {
                switch (frame)
                {
                    case 5: Press(650, 560); break;
                    case 6: Release(); break;
                    case 7:
                        // Frame 7 is one frame after the release at (650, 560). The option button
                        // only shows hover: no screen is pushed and the title cue keeps playing,
                        // which is what stayed checks.
                        optionHighlighted = Field<MenuButton>(Top(game), "optionButton").Hover;
                        stayed = Screens(game).Count == 1 && game.audio.cue.IsPlaying;
                        Press(400, 335);
                        break;
                    case 8: Release(); break;
                    // Frame 10 is two frames after the Play release at (400, 335), enough for the
                    // pack menu to be on top and the cue to have paused.
                    case 10:
                        packMenu = Top(game) is Man3;
                        cuePaused = game.audio.cue.IsPaused;
                        break;
                }
                return frame < 10;
            });
            Assert.True(optionHighlighted);
            Assert.True(stayed);
            Assert.True(packMenu);
            Assert.True(cuePaused);
        }

        [Fact]
        public void QuitOpensTheDialogAndCancelClosesOnlyTheDialog()
        {
            bool dialog = false, cuePaused = false, closed = false;
            Run((game, frame) =>
            {
                switch (frame)
                {
                    case 5: Press(50, 570); break;
                    case 6: Release(); break;
                    case 8:
                        // The quit dialog is pushed over the title rather than replacing it, so
                        // exactly two screens exist, with the dialog on top.
                        dialog = Top(game) is Formquit && Screens(game).Count == 2;
                        cuePaused = game.audio.cue.IsPaused;
                        Press(531, 390);
                        break;
                    case 9: Release(); break;
                    // Single throws unless exactly one screen is left, so this also checks that
                    // Cancel at (531, 390) removed only the dialog.
                    case 11: closed = Screens(game).Single() is BackgroundScreen; break;
                }
                return frame < 11;
            });
            Assert.True(dialog);
            Assert.True(cuePaused);
            Assert.True(closed);
        }

        [Fact]
        public void CheckInTheQuitDialogEndsTheGame()
        {
            // The outcome here is the value Run itself returns after Quit at frame 5 and Check at
            // (378, 390) at frame 8.
            Assert.True(Run((game, frame) =>
            {
                if (frame == 5)
                    Press(50, 570);
                if (frame == 6)
                    Release();
                if (frame == 8)
                    Press(378, 390);
                if (frame == 9)
                    Release();
                return frame < 10;
            }));
        }

        [Fact]
        public void PacksOpenTheLevelSelectAndEachBackReturns()
        {
            string[] seen = new string[4];
            Run((game, frame) =>
            {
                switch (frame)
                {
                    case 5: Press(400, 335); break;
                    case 6: Release(); break;
                    case 10: Press(300, 300); break;
                    case 11: Release(); break;
                    // Each Back is held for some frames over the Back or Quit of the screen it opens.
                    case 13: seen[0] = Top(game).GetType().Name; Press(50, 560); break;
                    case 18: Release(); break;
                    // Frame 20 records the pack menu the first Back led to, then presses (685,
                    // 300). The asserts expect Man3 to still be on top at frame 23.
                    case 20: seen[1] = Top(game).GetType().Name; Press(685, 300); break;
                    case 21: Release(); break;
                    case 23: seen[2] = Top(game).GetType().Name; Press(50, 560); break;
                    case 28: Release(); break;
                    case 30: seen[3] = Top(game).GetType().Name; break;
                }
                return frame < 30;
            });
            Assert.Equal(new[] { "Select_Level", "Man3", "Man3", "BackgroundScreen" }, seen);
        }
    }
}
