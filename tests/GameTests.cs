/*
 * Runs a real Game1 window and wires a board to its own GeneticAlgorithm, feeding each frame a
 * simulated click and a fixed computer move. The test plays X to a left-column win. It checks that
 * the computer answers only after a timer, that the win moves the algorithm to its next
 * individual, and that the board then resets. It ends by calling ResetBoard from another thread
 * while frames keep running.
 */
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using TicTacToe_Player_VS_AI;
using Xunit;

namespace TicTacToe_Player_VS_AI.Tests
{
    // Every test that opens a window stays in this class: MonoGame runs one Game at a time.
    public class GameTests
    {
        [Fact]
        public void StartLoadsEveryAsset()
        {
            using (Game1 game = new Game1())
            {
                // The test passes if the first frame runs without an exception.
                game.RunOneFrame();
            }
        }

        [Fact]
        public void ComputerAnswersAndAWinResetsTheBoard()
        {
            using (Game1 game = new Game1())
            {
                game.RunOneFrame();
                GeneticAlgorithm GA = new GeneticAlgorithm(GameConstants.GeneSize);
                Board board = new Board(game.Content, GameConstants.BoardSpriteName, GameConstants.OSpriteName,
                    GameConstants.XSpriteName, GameConstants.WindowWidth / 2, GameConstants.WindowHeight / 2, GA);
                SpriteBatch spriteBatch = new SpriteBatch(game.GraphicsDevice);
                SpriteFont font = game.Content.Load<SpriteFont>(GameConstants.SpriteFontName);

                void Frame(int clickedCell, int computerMove)
                {
                    // Cells run column by column over the 300x300 board centred in the window.
                    MouseState mouse = clickedCell < 0 ? new MouseState() : new MouseState(
                        150 + 100 * (clickedCell / 3), 150 + 100 * (clickedCell % 3), 0,
                        ButtonState.Pressed, ButtonState.Released, ButtonState.Released,
                        ButtonState.Released, ButtonState.Released);
                    board.Update(mouse, computerMove);
                    spriteBatch.Begin();
                    board.Draw(spriteBatch, new Checker().isWon(board.BoardState), font, new GameTime());
                    spriteBatch.End();
                }

                // The timers fire on the thread pool, so each wait allows for a late one.
                Frame(0, 3);
                Assert.Equal('O', board.Turn);
                Frame(-1, 3);
                // Halfway through the timer the computer has still not answered.
                Thread.Sleep(GameConstants.GameTimerLength / 2);
                Assert.Equal('O', board.Turn);
                Assert.True(SpinWait.SpinUntil(() => board.Turn == 'X', 5000));
                Frame(-1, 3);
                // O landed on cell 3, the computer move passed to the frames.
                Assert.Equal(new[] { -1, 0, 0, 1, 0, 0, 0, 0, 0 }, board.BoardState);

                Frame(1, 4);
                Frame(-1, 4);
                Assert.True(SpinWait.SpinUntil(() => board.Turn == 'X', 5000));
                Frame(2, 5);
                Frame(-1, 5);
                // X now holds the left column, and O's pending move at 5 never lands.
                Assert.Equal(new[] { -1, -1, -1, 1, 1, 0, 0, 0, 0 }, board.BoardState);

                // After the win, the algorithm's current individual becomes the second one.
                Assert.True(SpinWait.SpinUntil(() => GA.CurrIndividual == 1, 5000));
                // Waiting past the result text time lets the board clear to an empty grid with X
                // to move.
                Thread.Sleep(GameConstants.ResultTextReadTime + 1000);
                Frame(-1, 5);
                Assert.Equal(new int[9], board.BoardState);
                Assert.Equal('X', board.Turn);

                // A reset on a timer thread while the game thread reads the board.
                Task reset = Task.Run(() => { for (int i = 0; i < 2000; i++) board.ResetBoard(null, null); });
                while (!reset.IsCompleted)
                {
                    Frame(-1, 5);
                }
                reset.Wait();
            }
        }
    }
}
