/*
 * Plain data for one level: boxes and circles placed by top-left corner and size, each with a
 * material, circles also with a character kind.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Sample.data
{
    /// <summary>
    /// A level as the content pipeline reads it: rectangles (ROs) are built before circles (COs).
    /// </summary>
    public class LevelInfo
    {
        public List<OrientedBox> ROs = new List<OrientedBox>();
        public List<CircleObject> COs = new List<CircleObject>();
    }

    public class OrientedBox
    {
        public Vector2 LeftTopPoint;
        public Vector2 Size;
        public Materials Material;
    }

    public class CircleObject
    {
        public Vector2 LeftTopPoint;
        public Vector2 Size;
        public CHARACTER_TYPE Type;
        public Materials Material;
    }

    public enum Materials
    {
        NONE,
        WOOD,
        CRYSTAL,
        STONE,
        GROUND,
        SURFACE,
        SHORT_GRASS,
        LONG_GRASS,
        PIVIT,
    }

    /// <summary>
    /// Birds fill BIRD_NORMAL to BIRD_BLACK and pigs everything from PIG_SMALL up, as the level
    /// tests count them by range, so new kinds must keep that order.
    /// </summary>
    public enum CHARACTER_TYPE
    {
        NONE,
        BIRD_NORMAL,
        BIRD_BLUE,
        BIRD_YELLOW,
        BIRD_BLACK,
        PIG_SMALL,
        PIG_MEDIUM,
        PIG_LARGE,
    }
}
