// Stand-in for Farseer Physics 3.3 (not the original): what a PostSolve handler is handed.
using FarseerPhysics.Collision;
using FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework;

namespace FarseerPhysics.Dynamics.Contacts
{
    /// <summary>
    /// A touching pair found in one step, with the state the solver keeps for it.
    /// </summary>
    public class Contact
    {
        internal Body BodyA;
        internal Body BodyB;
        internal Vector2 Normal;
        internal float Depth;
        internal float NormalImpulse;
        internal float TangentImpulse;
        internal float VelocityBias;
    }

    /// <summary>
    /// The impulses the solver applied to one contact in the step that just ran.
    /// </summary>
    public class ContactConstraint
    {
        public Body BodyA;
        public Body BodyB;
        public Manifold Manifold;
    }
}

namespace FarseerPhysics.Collision
{
    public struct ManifoldPoint
    {
        public float NormalImpulse;
    }

    public struct Manifold
    {
        public int PointCount;
        public ManifoldPoint[] Points;
    }
}
