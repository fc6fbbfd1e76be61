/*
 * Declares six material kinds as an enum; values count up from zero in declared order, so Blank is
 * 0 and Bird is 5.
 */
using FarseerPhysics.Collision;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Dynamics.Contacts;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


using FarseerPhysics.SamplesFramework;
using SampleV1;


namespace FarseerPhysics.SamplesFramework
{
    public enum MaterialType
    {
        Blank,
        Dots,
        Squares,
        Waves,
        Pavement,
        Bird,
    };
}
