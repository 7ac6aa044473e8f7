/*
 * A plain holder for a string with x, y and size values; the empty constructor leaves text null
 * and the floats at 0.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Goals
{
   public class textLine
    {
        public float x, y, size;
        public String text;

        public textLine()
        {

        }
    }
}
