/*
 * Clickable area that writes the genetic algorithm's first two winners to the save file. The
 * rectangle given at construction is the hit area. Update calls Saver.saveDNA on a left press
 * inside it, and Draw shows only the word SAVE at the rectangle's top-left corner.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace TicTacToe_Player_VS_AI
{
    class SaveButton
    {
        private GeneticAlgorithm GA;

        private Vector2 position;
        private Rectangle drawRectangle;

        /// <summary>
        /// Set after a save so that holding the button does not save every frame. It clears only
        /// when the cursor leaves the rectangle, so releasing the button inside does not re-arm it.
        /// </summary>
        private bool isPressed;
        private Saver saver;

        public SaveButton(int xPos, int yPos, ContentManager contentManager, GeneticAlgorithm geneticAlgorithm, int width, int height)
        {
            // LoadContent also creates the Saver, so it must run before Update.
            LoadContent(contentManager, xPos, yPos, width, height);
            GA = geneticAlgorithm;
        }

        public void Update(MouseState mouse)
        {
            if (drawRectangle.Contains(mouse.Position))
            {
                if (mouse.LeftButton == ButtonState.Pressed && !isPressed)
                {
                    isPressed = true;
                    // getwinners() must return at least two entries here.
                    saver.saveDNA(GA.getwinners()[0], GA.getwinners()[1]);
                }
            }
            else
            {
                isPressed = false;
            }
        }

        public void Draw(SpriteBatch spriteBatch, SpriteFont font)
        {
            spriteBatch.DrawString(font, "SAVE", drawRectangle.Location.ToVector2(), Color.Black);
        }

        private void LoadContent(ContentManager contentManager, int xPos, int yPos, int width, int hieght)
        {
            position = new Vector2(xPos, yPos);
            drawRectangle = new Rectangle(xPos, yPos, width, hieght);
            saver = new Saver();
        }
    }
}
