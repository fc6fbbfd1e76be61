/*
 * Runs the game with no input and checks what GameRunner recorded at startup: the logo over the
 * title through frame 55, then the title alone, with the pointer hidden and the cue playing.
 */
using System.Linq;
using Xunit;
using static SampleV1.Tests.GameRunner;

namespace SampleV1.Tests
{
    public class StartTests
    {
        [Fact]
        public void LogoShowsOverTheTitleMenuForASecondAndTheTitleCuePlays()
        {
            Run((game, frame) => false);
            Assert.Equal("BackgroundScreen,LogoScreen", StartScreens[1]);
            Assert.Equal("BackgroundScreen,LogoScreen", StartScreens[55]);
            Assert.Equal("BackgroundScreen", StartScreens.Last());
            Assert.True(StartPointerHidden);
            Assert.True(StartCuePlaying);
        }
    }
}
