// Stand-in for Farseer Physics 3.3 (not the original): bodies are created Static.
using FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework;

namespace FarseerPhysics.Factories
{
    public static class BodyFactory
    {
        public static Body CreateRectangle(World world, float width, float height, float density)
        {
            return world.Add(new Body(density, 0, new Vector2(width / 2, height / 2)));
        }

        public static Body CreateCircle(World world, float radius, float density)
        {
            return world.Add(new Body(density, radius, Vector2.Zero));
        }
    }
}
