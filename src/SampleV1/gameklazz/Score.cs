/*
 * Computes a score from a physics contact, adds it to a total shared by every popup, and briefly
 * shows both values as text. The score is computed once, in the constructor, from the largest
 * normal impulse among the contact's points. Update counts down the display time and splits the
 * score and the total into decimal digits, and Draw prints them while isDraw holds. The font-only
 * constructor leaves impulse null, so that instance draws nothing.
 */
using FarseerPhysics.Dynamics.Contacts;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace SampleV1.gameklazz
{
    /// <summary>
    /// Popup for one contact, showing that contact's points at the contact position and the running
    /// total of all popups at a fixed screen spot.
    /// </summary>
    internal class Score
    {
        private SpriteFont font;
        private Vector2 position;
        private int score;
        private int htram;
        private int hchuc;
        private int hdonvi;
        private int van;
        private int nghin;
        private int tram;
        private int chuc;
        private int donvi;
        public bool isDraw = true;

        private ContactConstraint impulse;

        /// <summary>
        /// Display time in milliseconds.
        /// </summary>
        private int timeDraw = 500;
        private int timeCurrent = 0;

        /// <summary>
        /// Shared by every popup; the level screen sets it to zero when it loads.
        /// </summary>
        internal static int currentScore = 0;

        private int scorePig = 1000;

        private int scoreBrick = 500;

        public Score(SpriteFont _font, ContactConstraint _impulse, Vector2 _position)
        {
            this.font = _font;
            this.impulse = _impulse;
            this.position = _position;
            LoadContent();
        }

        public Score(SpriteFont _font)
        {
            this.font = _font;
        }

        public void LoadContent()
        {
            Calculate();
        }

        public void Update(GameTime gameTime)
        {
            // Once more than 500 ms have passed, isDraw turns false for good, because nothing here
            // sets it back to true.
            timeCurrent += gameTime.ElapsedGameTime.Milliseconds;
            if (timeCurrent > timeDraw)
            {
                isDraw = false;
                timeCurrent = 0;
            }
            // A score of 370 gives the digits 3, 7 and 0; a score of 1000 or more makes htram
            // larger than 9, so the popup shows more than three digits.
            htram = score / 100;
            hchuc = (score - htram * 100) / 10;
            hdonvi = score % 10;
            // The total is printed as five digits with leading zeros, so 370 shows as 00370.
            van = currentScore / 10000;
            nghin = currentScore % 10000 / 1000;
            tram = currentScore % 1000 / 100;
            chuc = currentScore % 100 / 10;
            donvi = currentScore % 10;
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            if (impulse != null & isDraw)
            {
                spriteBatch.DrawString(font, htram + hchuc.ToString() + hdonvi, position, Color.White);
                spriteBatch.DrawString(font, van.ToString() + nghin.ToString() + tram.ToString() + chuc.ToString() + donvi.ToString(), new Vector2(680, 30), Color.White);
            }
        }

        public Int32 Calculate()
        {
            float maxImpulse = 0.0f;
            for (int i = 0; i < impulse.Manifold.PointCount; ++i)
            {
                maxImpulse = Math.Max(maxImpulse, impulse.Manifold.Points[i].NormalImpulse);
            }

            // The impulse is truncated before it is multiplied, so 2.7 becomes 2 and the score is
            // 40 + 30 = 70; a contact with no points scores 40.
            score = 40 + (int)(maxImpulse) * 15;
            // Each call adds to the shared total again, so calling Calculate twice counts the
            // contact twice.
            currentScore += score;

            return score;
        }
    }
}
