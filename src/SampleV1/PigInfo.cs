/*
 * Computes one pig's combat and physics numbers from fixed base values, scaled by a ratio set
 * chosen by the pig's runtime type. The constructor picks the ratios and stores them in the public
 * ratio fields. It then multiplies each base value by its ratio exactly once, so the fields hold
 * final values as soon as construction ends.
 */
namespace SampleV1
{
    public class PigInfo
    {
        public float Health = 10f;
        public float HealthRatio;
        public float BirdResistance = 0.1f;
        public float BRRatio;
        /// <summary>
        /// Although it sits next to BRRatio, this ratio scales BrickResistance, not BirdResistance.
        /// </summary>
        public float BR2Ratio;
        public float BrickResistance = 0.1f;
        public float WoodResistance = 0.1f;
        public float PigResistance = 0.1f;
        public float CrystalResistance = 0.1f;
        public float StoneResistance = 0.1f;
        public float WRRatio;
        public float PRRatio;
        public float CRRatio;
        public float SRRatio;
        public float Density = 1.0f;
        public float DensityRatio;
        /// <summary>
        /// The first matching type test wins. A null pig fails both is tests and gets the all-1
        /// set, which leaves every base value unchanged.
        /// </summary>
        public PigInfo(Pig pig)
        {
            if (pig is MediumPig)
            {
                this.HealthRatio = 2f;
                this.BRRatio = 2f;
                this.BR2Ratio = 0.8f;
                this.WRRatio = 2f;
                this.PRRatio = 2f;
                this.CRRatio = 2f;
                this.SRRatio = 2f;
                this.DensityRatio = 0.8f;
            }
            else
            {
                if (pig is BigPig)
                {
                    this.HealthRatio = 3f;
                    this.BRRatio = 2f;
                    this.BR2Ratio = 0.5f;
                    this.WRRatio = 2f;
                    this.PRRatio = 3f;
                    this.CRRatio = 2f;
                    this.SRRatio = 2f;
                    this.DensityRatio = 0.5f;
                }
                else
                {
                    this.HealthRatio = 1f;
                    this.BRRatio = 1f;
                    this.BR2Ratio = 1f;
                    this.WRRatio = 1f;
                    this.PRRatio = 1f;
                    this.CRRatio = 1f;
                    this.SRRatio = 1f;
                    this.DensityRatio = 1f;
                }
            }
            // For a BigPig: Health 10 × 3 = 30, BirdResistance 0.1 × 2 = 0.2, BrickResistance 0.1
            // × 0.5 = 0.05, PigResistance 0.1 × 3 = 0.3, Density 1.0 × 0.5 = 0.5.
            this.Health *= this.HealthRatio;
            this.BirdResistance *= this.BRRatio;
            this.BrickResistance *= this.BR2Ratio;
            this.WoodResistance *= this.WRRatio;
            this.PigResistance *= this.PRRatio;
            this.CrystalResistance *= this.CRRatio;
            this.StoneResistance *= this.SRRatio;
            this.Density *= this.DensityRatio;
        }
    }
}
