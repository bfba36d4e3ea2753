/*
 * Holds one comet's mutable state in public fields set by the constructor: a 25-by-25 rectangle, a
 * speed, two direction flags and start and stop coordinates.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;

namespace Rockets__n__Rocks__n__Rocks__n__Rocks
{
    public class movingcomet
    {
        public Rectangle position;
        public Int32 speed;
        public Int32 start;
        public Int32 stop;
        public Boolean right;
        public Boolean up;

        public movingcomet(Rectangle position, Int32 speed, Int32 stop, Boolean right, Boolean up)
        {
            this.position = new Rectangle(position.X, position.Y, 25, 25);
            this.speed = speed;
            this.up = up;
            // up picks the axis for start: Y when true, X otherwise, so position (40, 90) with up
            // false gives start 40.
            if (up) start = position.Y;

            else start = position.X;

            this.stop = stop;
            this.right = right;
        }
    }
}
