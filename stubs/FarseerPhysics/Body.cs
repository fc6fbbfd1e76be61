// Stand-in for Farseer Physics 3.3 (not the original): a rigid circle or axis-aligned box.
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace FarseerPhysics.Dynamics
{
    public enum BodyType
    {
        Static,
        Kinematic,
        Dynamic,
    }

    public class Body
    {
        internal float Radius;
        internal Vector2 HalfSize;
        internal float Mass;
        internal float SleepTime;
        internal readonly HashSet<Body> Ignored = new HashSet<Body>();
        internal Vector2 Velocity;
        private BodyType _bodyType = BodyType.Static;

        internal Body(float density, float radius, Vector2 halfSize)
        {
            Radius = radius;
            HalfSize = halfSize;
            float area = radius > 0 ? MathHelper.Pi * radius * radius : 4 * halfSize.X * halfSize.Y;
            Mass = density * area;
            Awake = true;
        }

        internal bool IsCircle
        {
            get { return Radius > 0; }
        }

        internal float InverseMass
        {
            get { return _bodyType == BodyType.Dynamic && Awake && Mass > 0 ? 1 / Mass : 0; }
        }

        public Vector2 Position { get; set; }
        /// <summary>
        /// Rotation never turns the box or circle here, unlike Farseer, whose fixtures turn with
        /// the body.
        /// </summary>
        public float Rotation { get; set; }
        public float AngularVelocity { get; set; }
        public float Restitution { get; set; }
        public float Friction { get; set; }
        public object UserData { get; set; }
        public bool Awake { get; internal set; }

        public BodyType BodyType
        {
            get { return _bodyType; }
            set
            {
                _bodyType = value;
                if (value == BodyType.Static)
                {
                    Velocity = Vector2.Zero;
                    AngularVelocity = 0;
                }
                WakeUp();
            }
        }

        public Vector2 LinearVelocity
        {
            get { return Velocity; }
            set
            {
                // Unlike Farseer, a static body takes the velocity too, and a zero value still
                // wakes the body.
                Velocity = value;
                if (!Awake)
                    WakeUp();
            }
        }

        public void ApplyLinearImpulse(Vector2 impulse)
        {
            if (_bodyType != BodyType.Dynamic)
                return;
            if (!Awake)
                WakeUp();
            Velocity += impulse / Mass;
        }

        public void IgnoreCollisionWith(Body other)
        {
            Ignored.Add(other);
            other.Ignored.Add(this);
        }

        internal void WakeUp()
        {
            Awake = true;
            SleepTime = 0;
        }
    }
}
