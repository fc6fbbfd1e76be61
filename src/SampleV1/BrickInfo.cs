/*
 * Derives a brick's stats from its subtype and size: the constructor picks one multiplier set for
 * crystal, stone or any other brick, then scales the default health, four resistances and density
 * by it, with health also scaled by size.
 */
namespace SampleV1
{
    public class BrickInfo
    {
        public BrickSizeType SizeType;

        public float HealthRatio;
        public float BRRatio;
        public float WRRatio;
        public float CRRatio;
        public float SRRatio;
        public float PRRatio;

        public float DensityRatio;

        /// <summary>
        /// Base value before scaling; every brick's final health is this times HealthRatio times
        /// the size factor.
        /// </summary>
        public float Health = 20; 

        public float BirdResistance = 0.1f;
        public float WoodResistance = 0.1f;
        public float CrystalResistance = 0.1f;
        public float StoneResistance = 0.1f;
        public float PigResistance = 0.9f;

        public float Density = 2;

        public BrickInfo(Brick brick)
        {
            // setup info 

            if (brick is CrystalBrick)
            {
                HealthRatio = 0.5f;

                BRRatio = 0.5f;
                WRRatio = 0.5f;
                CRRatio = 0.5f;
                SRRatio = 0.5f;

                PRRatio = 0.5f;
                DensityRatio = 1.2f;
            }
            else if (brick is StoneBrick)
            {
                HealthRatio = 4f;

                BRRatio = 2f;
                WRRatio = 2f;
                CRRatio = 2f;
                SRRatio = 2f;
                DensityRatio = 0.2f;
            }
            else
            {
                HealthRatio = 1f;

                BRRatio = 1f;
                WRRatio = 1f;
                CRRatio = 1f;
                SRRatio = 1f;
                DensityRatio = 1f;
            }

            float sizeRatio = 1;
            
            // Size factor: LARGE 4, MEDIUM 2, TINY 0.5; any other size type keeps 1.
            if (brick._SizeType == BrickSizeType.LARGE) sizeRatio = 4; else if (brick._SizeType == BrickSizeType.MEDIUM) sizeRatio = 2; else if (brick._SizeType == BrickSizeType.TINY) sizeRatio = 0.5f;

            // Only health depends on size, e.g. a large stone brick gets 20 * 4 * 4 = 320 and a
            // tiny crystal brick 20 * 0.5 * 0.5 = 5, while a crystal brick's bird resistance is
            // 0.1 * 0.5 = 0.05 whatever its size.
            Health *= HealthRatio * sizeRatio;
            BirdResistance *= BRRatio;
            WoodResistance *= WRRatio;
            CrystalResistance *= CRRatio;
            StoneResistance *= SRRatio;
            Density *= DensityRatio;
        }
    }
}
