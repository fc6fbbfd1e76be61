/*
 * A plain data record that pairs an Action with a start time, a time value named for duration, and
 * a texture.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
namespace SampleV1.gameklazz
{
    public class ActionData
    {
        public Action action;
        public DateTime startTime;
        public DateTime durationTime;
        public Texture2D texture;
    }
}
