/*
 * Draws a sprite that follows the mouse cursor. The constructor loads the texture and sizes the
 * draw rectangle to it. Each Update moves the rectangle's top-left corner to the mouse position
 * while keeping its size, and Draw paints it untinted, so Update must run before Draw for the
 * sprite to track the cursor.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace TicTacToe_Player_VS_AI
{
    public class Pointer
    {
        private Rectangle drawRectangle;
        private Texture2D sprite;

        public Pointer(ContentManager contentManager, string spriteName, int x, int y)
        {
            this.LoadContent(contentManager, spriteName, x, y);
        }

        public void Update(MouseState mouse)
        {
            this.drawRectangle.Location = mouse.Position;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(this.sprite, this.drawRectangle, Color.White);
        }

        private void LoadContent(ContentManager contentManager, string spriteName, int xPos, int yPos)
        {
            this.sprite = contentManager.Load<Texture2D>(spriteName);
            // Until the first Update, the sprite sits offset from (x, y) by its width on both
            // axes; a 16-pixel-wide sprite at (100, 50) starts at (116, 66).
            this.drawRectangle = new Rectangle(xPos + this.sprite.Width, yPos + this.sprite.Width, this.sprite.Width, this.sprite.Height);
        }
    }
}
