// Stand-in for Farseer Physics 3.3 (not the original): the solver settings the game sets.
namespace FarseerPhysics
{
    public static class Settings
    {
        /// <summary>
        /// Upper bound of the passes that push overlapping bodies apart after each step.
        /// </summary>
        public static int PositionIterations = 3;
    }
}
