using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input.Touch;

namespace TicTacToe_Player_VS_AI
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        Board gameBoard;
        Pointer mousePointer;
        MouseState mouseState;
        SpriteFont font;
        GeneticAlgorithm GA;
        SaveButton saveButton;

        /// <summary>
        /// The back buffer size is set here, before the device is created, so the window opens at
        /// WindowWidth x WindowHeight.
        /// </summary>
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            graphics.PreferredBackBufferWidth = GameConstants.WindowWidth;
            graphics.PreferredBackBufferHeight = GameConstants.WindowHeight;
            
        }


        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);
            // The genetic algorithm must exist before the Board and SaveButton, which both hold a
            // reference to it.
            GA = new GeneticAlgorithm(GameConstants.GeneSize);
            gameBoard = new Board(this.Content, GameConstants.BoardSpriteName, GameConstants.OSpriteName,
                GameConstants.XSpriteName, GameConstants.WindowWidth / 2, GameConstants.WindowHeight / 2, GA);
            mousePointer = new Pointer(this.Content, GameConstants.PointerSpriteName, mouseState.X, mouseState.Y);
            mouseState = Mouse.GetState();
            font = this.Content.Load<SpriteFont>(GameConstants.SpriteFontName);
            saveButton = new SaveButton(GameConstants.SaveButtonX, GameConstants.SaveButtonY, 
                Content, GA, GameConstants.SaveButtonWidth, GameConstants.SaveButtonHeight);
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // Allows the game to exit
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed
                || Keyboard.GetState().IsKeyDown(Keys.Escape))
            {
                this.Exit();
            }

            // The returned value is unused, but the call can still start a new generation and
            // draws random numbers. The move that counts comes from the next call.
            GA.getMove(gameBoard.BoardState, gameBoard.LastMove);
            
            // A move is computed every frame, but Board keeps it only when it is O's turn and no
            // timer is running.
            gameBoard.Update(Mouse.GetState(), GA.getMove(gameBoard.BoardState, gameBoard.LastMove));

            mousePointer.Update(Mouse.GetState());

            saveButton.Update(Mouse.GetState());

            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.White);
            spriteBatch.Begin();
            // A fresh Checker each frame works out the winner from the state built in the last
            // Update.
            gameBoard.Draw(spriteBatch, new Checker().isWon(gameBoard.BoardState), font, gameTime);
            mousePointer.Draw(spriteBatch);
            saveButton.Draw(spriteBatch, font);
            spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
