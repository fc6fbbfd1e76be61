// Stand-in for Farseer Physics 3.3 (not the original): steps dynamic bodies under gravity, resolves
// circle and axis-aligned box contacts with impulses, reports them through PostSolve and lets
// bodies that stay still fall asleep.
using System;
using System.Collections.Generic;
using FarseerPhysics.Collision;
using FarseerPhysics.Dynamics.Contacts;
using Microsoft.Xna.Framework;

namespace FarseerPhysics.Dynamics
{
    public delegate void PostSolveDelegate(Contact contact, ContactConstraint impulse);

    public class ContactManager
    {
        public PostSolveDelegate PostSolve;
    }

    public class World
    {
        private const int VelocityIterations = 10;
        private const float Slop = 0.005f;
        private const float RestitutionSpeed = 1f;
        private const float WakeSpeed = 0.5f;
        private const float SleepSpeed = 0.1f;
        private const float TimeToSleep = 0.5f;

        private readonly List<Body> _bodies = new List<Body>();
        private readonly List<Body> _removed = new List<Body>();
        private bool _stepping;

        public World(Vector2 gravity)
        {
            Gravity = gravity;
            ContactManager = new ContactManager();
        }

        public Vector2 Gravity { get; set; }
        public ContactManager ContactManager { get; private set; }

        internal Body Add(Body body)
        {
            _bodies.Add(body);
            return body;
        }

        /// <summary>
        /// Inside a step the body leaves once the step ends; removing it again does nothing.
        /// </summary>
        public void RemoveBody(Body body)
        {
            if (_stepping)
                _removed.Add(body);
            else
                Remove(body);
        }

        /// <summary>
        /// Bodies asleep against the one that leaves wake up, so that nothing rests on a gap.
        /// </summary>
        private void Remove(Body body)
        {
            if (!_bodies.Remove(body))
                return;
            foreach (Body b in _bodies)
                if (!b.Awake && Collide(new Contact { BodyA = body, BodyB = b }))
                    b.WakeUp();
        }

        public void Step(float dt)
        {
            if (dt <= 0)
                return;
            _stepping = true;
            foreach (Body b in _bodies)
                if (b.InverseMass > 0)
                    b.Velocity += Gravity * dt;

            List<Contact> contacts = FindContacts();
            foreach (Contact c in contacts)
            {
                float vn = Vector2.Dot(c.BodyB.Velocity - c.BodyA.Velocity, c.Normal);
                float restitution = Math.Max(c.BodyA.Restitution, c.BodyB.Restitution);
                c.VelocityBias = vn < -RestitutionSpeed ? -restitution * vn : 0;
            }
            for (int i = 0; i < VelocityIterations; ++i)
                foreach (Contact c in contacts)
                    SolveVelocity(c);

            foreach (Body b in _bodies)
            {
                if (b.InverseMass > 0 || b.BodyType == BodyType.Kinematic)
                {
                    b.Position += b.Velocity * dt;
                    b.Rotation += b.AngularVelocity * dt;
                }
            }
            for (int i = 0; i < Settings.PositionIterations; ++i)
            {
                float deepest = 0;
                foreach (Contact c in contacts)
                    deepest = Math.Max(deepest, SolvePosition(c));
                if (deepest < 3 * Slop)
                    break;
            }
            foreach (Contact c in contacts)
            {
                // Each contact takes a tenth off both bodies' spin every step, and contacts apply
                // no turning; in Farseer, contact impulses act at the touching points and can turn
                // a body.
                c.BodyA.AngularVelocity *= 0.9f;
                c.BodyB.AngularVelocity *= 0.9f;
            }
            UpdateSleep(dt);

            if (ContactManager.PostSolve != null)
            {
                foreach (Contact c in contacts)
                {
                    ContactConstraint constraint = new ContactConstraint();
                    constraint.BodyA = c.BodyA;
                    constraint.BodyB = c.BodyB;
                    constraint.Manifold.PointCount = 1;
                    // Every contact is reported with a single point carrying its summed normal
                    // impulse, even a pair still up to the slop apart; Farseer's manifolds can
                    // hold two points.
                    constraint.Manifold.Points = new ManifoldPoint[] { new ManifoldPoint { NormalImpulse = c.NormalImpulse } };
                    ContactManager.PostSolve(c, constraint);
                }
            }
            _stepping = false;
            foreach (Body b in _removed)
                Remove(b);
            _removed.Clear();
        }

        private List<Contact> FindContacts()
        {
            List<Contact> contacts = new List<Contact>();
            for (int i = 0; i < _bodies.Count; ++i)
            {
                for (int j = i + 1; j < _bodies.Count; ++j)
                {
                    Body a = _bodies[i];
                    Body b = _bodies[j];
                    if ((a.InverseMass == 0 && b.InverseMass == 0) || a.Ignored.Contains(b))
                        continue;
                    Contact c = new Contact();
                    c.BodyA = a;
                    c.BodyB = b;
                    if (!Collide(c))
                        continue;
                    Body sleeper = !a.Awake ? a : !b.Awake ? b : null;
                    Body mover = sleeper == a ? b : a;
                    if (sleeper != null && sleeper.BodyType == BodyType.Dynamic && (mover.SleepTime == 0
                        || Vector2.Dot(b.Velocity - a.Velocity, c.Normal) < -WakeSpeed))
                        sleeper.WakeUp();
                    contacts.Add(c);
                }
            }
            return contacts;
        }

        /// <summary>
        /// Fills the normal (from A to B) and the depth of overlap; false when the two are further
        /// apart than the slop, so that bodies placed edge to edge touch from the first step.
        /// </summary>
        private static bool Collide(Contact c)
        {
            Body a = c.BodyA;
            Body b = c.BodyB;
            Vector2 d = b.Position - a.Position;
            if (a.IsCircle && b.IsCircle)
            {
                float distance = d.Length();
                c.Depth = a.Radius + b.Radius - distance;
                c.Normal = distance > 1e-6f ? d / distance : Vector2.UnitY;
            }
            else if (!a.IsCircle && !b.IsCircle)
            {
                float overlapX = a.HalfSize.X + b.HalfSize.X - Math.Abs(d.X);
                float overlapY = a.HalfSize.Y + b.HalfSize.Y - Math.Abs(d.Y);
                if (overlapX < overlapY)
                {
                    c.Depth = overlapY > 0 ? overlapX : -1;
                    c.Normal = new Vector2(d.X < 0 ? -1 : 1, 0);
                }
                else
                {
                    c.Depth = overlapX > 0 ? overlapY : -1;
                    c.Normal = new Vector2(0, d.Y < 0 ? -1 : 1);
                }
            }
            else
            {
                Body box = a.IsCircle ? b : a;
                Body circle = a.IsCircle ? a : b;
                Vector2 local = circle.Position - box.Position;
                Vector2 nearest = Vector2.Clamp(local, -box.HalfSize, box.HalfSize);
                Vector2 normal;
                if (nearest == local)
                {
                    float toX = box.HalfSize.X - Math.Abs(local.X);
                    float toY = box.HalfSize.Y - Math.Abs(local.Y);
                    normal = toX < toY ? new Vector2(local.X < 0 ? -1 : 1, 0) : new Vector2(0, local.Y < 0 ? -1 : 1);
                    c.Depth = circle.Radius + Math.Min(toX, toY);
                }
                else
                {
                    Vector2 away = local - nearest;
                    float distance = away.Length();
                    normal = away / distance;
                    c.Depth = circle.Radius - distance;
                }
                c.Normal = box == a ? normal : -normal;
            }
            return c.Depth > -Slop;
        }

        private static void SolveVelocity(Contact c)
        {
            Body a = c.BodyA;
            Body b = c.BodyB;
            float mass = a.InverseMass + b.InverseMass;
            if (mass == 0)
                return;
            Vector2 tangent = new Vector2(-c.Normal.Y, c.Normal.X);
            float friction = (float)Math.Sqrt(a.Friction * b.Friction);
            float vt = Vector2.Dot(b.Velocity - a.Velocity, tangent);
            float oldTangent = c.TangentImpulse;
            c.TangentImpulse = MathHelper.Clamp(oldTangent - vt / mass, -friction * c.NormalImpulse, friction * c.NormalImpulse);
            ApplyImpulse(a, b, tangent * (c.TangentImpulse - oldTangent));

            float vn = Vector2.Dot(b.Velocity - a.Velocity, c.Normal);
            float oldNormal = c.NormalImpulse;
            c.NormalImpulse = Math.Max(oldNormal - (vn - c.VelocityBias) / mass, 0);
            ApplyImpulse(a, b, c.Normal * (c.NormalImpulse - oldNormal));
        }

        private static void ApplyImpulse(Body a, Body b, Vector2 impulse)
        {
            a.Velocity -= impulse * a.InverseMass;
            b.Velocity += impulse * b.InverseMass;
        }

        private static float SolvePosition(Contact c)
        {
            Body a = c.BodyA;
            Body b = c.BodyB;
            float mass = a.InverseMass + b.InverseMass;
            if (mass == 0 || !Collide(c))
                return 0;
            Vector2 push = c.Normal * (MathHelper.Clamp(0.5f * (c.Depth - Slop), 0, 0.2f) / mass);
            a.Position -= push * a.InverseMass;
            b.Position += push * b.InverseMass;
            return c.Depth;
        }

        /// <summary>
        /// Each body falls asleep on its own after resting half a second; Farseer puts a whole
        /// island of touching bodies to sleep together, once every body in it has rested that long.
        /// </summary>
        private void UpdateSleep(float dt)
        {
            foreach (Body b in _bodies)
            {
                if (b.InverseMass == 0)
                    continue;
                if (b.Velocity.Length() > SleepSpeed || Math.Abs(b.AngularVelocity) > SleepSpeed)
                    b.SleepTime = 0;
                else if ((b.SleepTime += dt) > TimeToSleep)
                {
                    b.Awake = false;
                    b.Velocity = Vector2.Zero;
                    b.AngularVelocity = 0;
                }
            }
        }
    }
}
