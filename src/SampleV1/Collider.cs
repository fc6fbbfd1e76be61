/*
 * Turns physics contact impulses into health loss for pigs and bricks, found through each body's
 * UserData. ControlCollider takes the strongest normal impulse of the contact and, above 2, runs
 * three independent checks in order: pig contacts, the active bird hitting a brick, and brick
 * against brick. Damage combines that impulse with resistances from each object's info record and,
 * for the bird, its per-target damage values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using FarseerPhysics.Dynamics.Contacts;

namespace SampleV1
{
    public class Collider
    {
        /// <summary>
        /// Compared against both contact bodies; it must be set before ControlCollider sees an
        /// impulse above 2, since its Body is read whenever that threshold passes.
        /// </summary>
        public Bird activeBird;

        private List<Vector2> listPosition;

        public float DamRatioBirdToPig = 1f;
        public float DamRatioBirdToBrick = 1f;
        public float DamRatioBrickToPig = 3f;
        public float DamRatioBrickToBrick = 1f;
        public float DamRatioGroundToBrick = 1f;
        public float DamRatioPigToPig = 0.2f;
        public float DamRatioPigToBrick = 0.2f;

        public Collider()
        {

        }

        public void ControlCollider( Contact contact, ContactConstraint impulse)
        {
            float NormalImpulse = 0;
            float Health = 0f;

            // Keeps the largest normal impulse over the manifold points; a manifold with no points
            // leaves 0, which fails the threshold.
            for (int i = 0; i < impulse.Manifold.PointCount; i++)
            {
                NormalImpulse = Math.Max(NormalImpulse, impulse.Manifold.Points[i].NormalImpulse);
            }

            // Contacts peaking at 2 or less do no damage.
            if (NormalImpulse > 2)
            {
                // Pig on body A: the shared subtraction after the branches charges Health to this
                // pig, and if body B is not the bird, a pig or a brick, Health is still 0 so it
                // loses nothing.
                if (impulse.BodyA.UserData is Pig)
                {
                    // Impulse 10, pig BirdResistance 0.2 and DamToPig 5 give 10 + 0.8 * 5 = 14;
                    // resistance only scales the bird's bonus, not the impulse.
                    if (impulse.BodyB == activeBird.Body)
                    {
                        Pig pig = (Pig)impulse.BodyA.UserData;
                        Health = NormalImpulse + (1 - pig._PigInfo.BirdResistance) * activeBird._BirdInfo.DamToPig;
                    }
                    else if (impulse.BodyB.UserData is Pig)
                    {
                        // Each pig loses impulse times one minus its own PigResistance, so at 0.9
                        // and impulse 10 each loses 1; body B's pig is charged here, body A's
                        // below.
                        Pig otherPig = (Pig)impulse.BodyB.UserData;
                        Health = (1 - otherPig._PigInfo.PigResistance) * NormalImpulse;
                        otherPig.CurrentHealth -= Health;  ///// day cho Pig so 2 mat mau 
                        Pig pig = (Pig)impulse.BodyA.UserData;
                        Health = (1 - pig._PigInfo.PigResistance) * NormalImpulse; ///// day  Pig  mat them
                    }
                    else if (impulse.BodyB.UserData is Brick)   //// xu ly va cham voi Pig va Brick
                    {
                        // The brick takes (1 - PigResistance) * impulse, 0.1 * impulse at
                        // BrickInfo's unscaled 0.9, and the pig takes (1 - its BrickResistance) *
                        // impulse.
                        Brick brick = (Brick)impulse.BodyB.UserData;
                        Health = (1 - brick._BrickInfo.PigResistance) * NormalImpulse;
                        brick.CurrentHealth -= Health;
                        Pig pig = (Pig)impulse.BodyA.UserData;
                        Health = (1 - pig._PigInfo.BrickResistance) * NormalImpulse;  //// Pig so 1 mat mau
                    }
                    ((Pig)impulse.BodyA.UserData).CurrentHealth -= Health;
                }
                else if (impulse.BodyB.UserData is Pig)
                {
                    // Same as the body A case with A and B swapped.
                    if (impulse.BodyA == activeBird.Body)
                    {
                        Pig pig = (Pig)impulse.BodyB.UserData;
                        Health = NormalImpulse + (1 - pig._PigInfo.BirdResistance) * activeBird._BirdInfo.DamToPig;
                    }
                    else if (impulse.BodyA.UserData is Pig)
                    {
                        Pig otherPig = (Pig)impulse.BodyA.UserData;
                        Health = (1 - otherPig._PigInfo.PigResistance) * NormalImpulse;
                        otherPig.CurrentHealth -= Health;
                        Pig pig = (Pig)impulse.BodyB.UserData;
                        Health = (1 - pig._PigInfo.PigResistance) * NormalImpulse;
                    }
                    else if (impulse.BodyA.UserData is Brick)
                    {
                        Brick brick = (Brick)impulse.BodyA.UserData;
                        Health = (1 - brick._BrickInfo.PigResistance) * NormalImpulse;
                        brick.CurrentHealth -= Health;
                        Pig pig = (Pig)impulse.BodyB.UserData;
                        Health = (1 - pig._PigInfo.BrickResistance) * NormalImpulse;
                    }
                    ((Pig)impulse.BodyB.UserData).CurrentHealth -= Health;
                 
                }

                // Independent of the pig checks; a bird-pig contact skips this because the other
                // body is not a Brick.
                if (activeBird.Body == impulse.BodyA)
                {
                    if (impulse.BodyB.UserData is Brick)
                    {
                        // A Brick of any other subtype keeps 0 and takes only the raw impulse.
                        float DamToBrick = 0f;
                        if (impulse.BodyB.UserData is WoodBrick)
                        {
                            DamToBrick = activeBird._BirdInfo.DamToWood;
                        }
                        else if (impulse.BodyB.UserData is CrystalBrick)
                        {
                            DamToBrick = activeBird._BirdInfo.DamToCrystal;
                        }
                        else if (impulse.BodyB.UserData is StoneBrick)
                        {
                            DamToBrick = activeBird._BirdInfo.DamToStone;
                        }

                        Brick brick = (Brick)impulse.BodyB.UserData;
                        // Impulse 6 on a stone brick (BirdResistance 0.1 * 2 = 0.2) with
                        // DamToStone 10 costs 6 + 0.8 * 10 = 14 health.
                        Health = NormalImpulse + (1 - brick._BrickInfo.BirdResistance) * DamToBrick;


                        brick.CurrentHealth -= Health;
                    }

                }
                else if (activeBird.Body == impulse.BodyB)
                {
                    if (impulse.BodyA.UserData is Brick)
                    {
                        float DamToBrick = 0f;
                        if (impulse.BodyA.UserData is WoodBrick)
                        {
                            DamToBrick = activeBird._BirdInfo.DamToWood;
                        }
                        else if (impulse.BodyA.UserData is CrystalBrick)
                        {
                            DamToBrick = activeBird._BirdInfo.DamToCrystal;
                        }
                        else if (impulse.BodyA.UserData is StoneBrick)
                        {
                            DamToBrick = activeBird._BirdInfo.DamToStone;
                        }

                        Brick brick = (Brick)impulse.BodyA.UserData;
                        Health = NormalImpulse + (1 - brick._BrickInfo.BirdResistance) * DamToBrick;

                        brick.CurrentHealth -= Health;
                    }
                }

                // The impulse is split evenly with no resistance: impulse 8 costs each brick 4.
                if (impulse.BodyA.UserData is Brick && impulse.BodyB.UserData is Brick) 
                {
                    Health = NormalImpulse;
                    ((Brick)impulse.BodyA.UserData).CurrentHealth -= Health/2;
                    ((Brick)impulse.BodyB.UserData).CurrentHealth -= Health/2;
                }
            }
        }

        public void Update(GameTime gameTime)
        {

        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {

        }
    }
}
