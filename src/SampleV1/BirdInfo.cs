/*
 * Computes a bird's stats. Each damage, speed and density value starts from a base and is
 * multiplied once, in the constructor, by a ratio picked from the bird's runtime type.
 */
using FarseerPhysics.Dynamics;
using FarseerPhysics.SamplesFramework;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using FarseerPhysics.Factories;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace SampleV1
{
    public class BirdInfo
    {
        public float DamToPig = 10f;
        public float DamPigRatio = 0f;
        public float DamToWood = 10f;
        public float DamWoodRatio = 0f;
        public float DamToCrystal = 10f;
        public float DamCrystalRatio = 0f;
        public float DamToStone = 10f;
        public float DamStoneRatio = 0f;
        public float Speed = 1f;
        public float SpeedRatio = 0f;
        public float Density = 0.8f;
        public float DensityRatio = 0f;
        public BirdInfo(Bird bird)
        {
            // The type tests run in order and the first match wins; a bird of none of these three
            // types, null included, gets ratios of 1 and keeps the base values.
            if (bird is AzureBird)
            {
                DamPigRatio = 0.5f;
                DamWoodRatio = 0.5f;
                // Crystal damage becomes 10 * 5 = 50 for this type, ten times its 5 against each
                // other material.
                DamCrystalRatio = 5f;
                DamStoneRatio = 0.5f;

                SpeedRatio = 2f;
                DensityRatio = 1f;
            }
            else if (bird is YellowBird)
            {
                DamPigRatio = 1.5f;
                DamWoodRatio = 1.5f;
                DamCrystalRatio = 1.5f;
                DamStoneRatio = 1.5f;

                SpeedRatio = 1.5f;
                DensityRatio = 1f;
            }
            else if (bird is BlackBird)
            {
                DamPigRatio = 3f;
                DamWoodRatio = 3f;
                DamCrystalRatio = 3f;
                DamStoneRatio = 3f;

                SpeedRatio = 1f;
                DensityRatio = 0.8f;
            }
            else
            {
                DamPigRatio = 1f;
                DamWoodRatio = 1f;
                DamCrystalRatio = 1f;
                DamStoneRatio = 1f;

                SpeedRatio = 1f;
                DensityRatio = 1f;
            }

            // After scaling, the ratio fields hold the multiplier and the other fields hold the
            // final value; for a black bird, density is 0.8 * 0.8 = 0.64.
            DamToPig *= DamPigRatio;
            DamToWood *= DamWoodRatio;
            DamToCrystal *= DamCrystalRatio;
            DamToStone *= DamStoneRatio;
            Speed *= SpeedRatio;
            Density *= DensityRatio;
        }
    }
}
