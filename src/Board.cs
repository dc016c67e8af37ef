/*
 * Runs one tic-tac-toe board: the mouse player places X, a move chosen by GeneticAlgorithm places
 * O, and the board draws the marks and the end-of-game text. Cells live in boardState under keys
 * 1–9, taken by column: 1–3 are the left column from top to bottom, 4–6 the middle and 7–9 the
 * right. Update copies them into the state list as O=1, empty=0, X=-1, which is what Checker and
 * GeneticAlgorithm read. Three one-shot System.Timers timers pace the game on thread-pool threads,
 * so every method that touches the board locks boardState.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using System.Timers;

namespace TicTacToe_Player_VS_AI
{
    public class Board
    {
        /// <summary>
        /// Once a result has been reported, this timer keeps Update idle and the result text on
        /// screen for ResultTextReadTime milliseconds, then calls ResetBoard.
        /// </summary>
        Timer textTimer = new Timer(GameConstants.ResultTextReadTime);
        /// <summary>
        /// Holds back the computer's mark for GameTimerLength milliseconds after Update captures
        /// its move; its handler is compMoveUpdate.
        /// </summary>
        Timer playTimer = new Timer(GameConstants.GameTimerLength);
        /// <summary>
        /// Draw starts this timer when a result exists; after WinTimerLength milliseconds its
        /// handler, win, reports the result to GA.
        /// </summary>
        Timer winTimer = new Timer(GameConstants.WinTimerLength);
        private GeneticAlgorithm GA;

        /// <summary>
        /// Maps key 1–9 to ' ', 'X' or 'O'. It is also the lock object shared by Update, Draw and
        /// the three timer handlers.
        /// </summary>
        private Dictionary<int, char> boardState = new Dictionary <int, char>();
        private char turn = 'X';
        private bool isOver = false;
        /// <summary>
        /// Draw sets this each frame to Checker's result, or to 'T' when the board is full with no
        /// winner. The timer handlers win and compMoveUpdate read it.
        /// </summary>
        private char gameWinner;

        /// <summary>
        /// Cell index 0–8 captured when playTimer starts, so the mark placed later is the move
        /// chosen at that moment.
        /// </summary>
        private int compMove;

        private Texture2D sprite;
        private Rectangle drawRectangle;

        private Texture2D xMark;
        private Texture2D oMark;

        /// <summary>
        /// Always set to the opposite of turn.
        /// </summary>
        private char nextTurn;

        /// <summary>
        /// Nine values in the order Update reads boardState: 1 for O, 0 for empty, -1 for X.
        /// LoadContent fills it with zeros so that Update can assign by index.
        /// </summary>
        List<int> state = new List <int>(); 

        /// <summary>
        /// The nine cell areas used both for hit-testing and for drawing. Each name gives the row,
        /// then the column. LoadContent cuts them from thirds of the sprite.
        /// </summary>
        Rectangle topLeft;
        Rectangle midLeft;
        Rectangle botLeft;
        Rectangle topMid;
        Rectangle midMid;
        Rectangle botMid;
        Rectangle topRight;
        Rectangle midRight;
        Rectangle botRight;

        /// <summary>
        /// Index 0–8 (key minus one) of the player's latest X; Game1 passes it to
        /// GeneticAlgorithm.getMove.
        /// </summary>
        private int lastMove;

        public Board(ContentManager contentManager, String spriteName, String oMarkName, 
            String xMarkName, int x, int y, GeneticAlgorithm GeneticAlgorithm)
        {
            // LoadContent runs before GA is assigned, which works because it only sets up
            // textures, cells and timers.
            LoadContent(contentManager, spriteName, oMarkName, xMarkName, x, y);
            GA = GeneticAlgorithm;
        }

        public int LastMove {
            get {return lastMove;}
        }

        public char Turn
        {
            get { return turn; }
        }

        /// <summary>
        /// Handler for textTimer: empties every cell and gives the turn back to X, which starts a
        /// new game. It runs on a timer thread, which is why it takes the lock.
        /// </summary>
        public void ResetBoard(object sender, ElapsedEventArgs e)
        {
            lock (boardState)
            {
               // All nine keys are removed and then added back from 9 down to 1 with ' '. Update
               // later reads Values in the dictionary's enumeration order into state slots 0–8.
               for (int i = 0; i < 9; i++)
               {
                   boardState.Remove(i + 1);
               }

               for (int i = 0; i < 9; i++)
               {
                   boardState.Add(9 - i, ' ');
               }

               turn = 'X';
               nextTurn = 'O';
               isOver = false;
            }
        }

        /// <summary>
        /// Called every frame. It refreshes state, then either takes a click when the turn is X or
        /// schedules the computer's move when the turn is O. Both branches do nothing while any
        /// timer runs, which blocks input during the computer's delay, the result pause and the
        /// message.
        /// </summary>
        public void Update(MouseState mouse, int computerMove) {

            lock (boardState)
            {
                // The copy runs before any mark is placed, so state lags the board by up to one
                // frame: a mark set below or by compMoveUpdate shows up in state on the next
                // Update.
                int count = 0;
                foreach (char value in boardState.Values)
                {
                    switch (value) { 
                        case 'O':
                        state[count] = 1;
                        break;
                        case ' ':
                        state[count] = 0;
                        break;
                        case 'X':
                        state[count] = -1;
                        break;
                    }
                    count++;
                }
                if(turn == 'X' && !playTimer.Enabled && !winTimer.Enabled && !textTimer.Enabled)
                {
                    // A press counts only over an empty cell. Holding the button down places
                    // nothing more, because the turn passes to O on the frame that places the
                    // mark.
                    if (drawRectangle.Contains(mouse.Position))
                    {
                        // Each branch maps one cell rectangle to key n and sets lastMove to n - 1.
                        // For example, midMid sets key 5 and lastMove 4, the index that Checker
                        // and GeneticAlgorithm use for that cell.
                        if (topLeft.Contains(mouse.Position))
                        {
                            if (mouse.LeftButton == ButtonState.Pressed && boardState[1] == ' ')
                            {
                                boardState[1] = 'X';
                                turn = 'O';
                                lastMove = 0;
                            }
                        }
                        else if (midLeft.Contains(mouse.Position))
                        {
                            if (mouse.LeftButton == ButtonState.Pressed && boardState[2] == ' ')
                            {
                                boardState[2] = 'X';
                                turn = 'O';
                                lastMove = 1;
                            }
                        }
                        else if (botLeft.Contains(mouse.Position))
                        {
                            if (mouse.LeftButton == ButtonState.Pressed && boardState[3] == ' ')
                            {
                                boardState[3] = 'X';
                                turn = 'O';
                                lastMove = 2;
                            }
                        }
                        else if (topMid.Contains(mouse.Position))
                        {
                            if (mouse.LeftButton == ButtonState.Pressed && boardState[4] == ' ')
                            {
                                boardState[4] = 'X';
                                turn = 'O';
                                lastMove = 3;
                            }
                        }
                        else if (midMid.Contains(mouse.Position))
                        {
                            if (mouse.LeftButton == ButtonState.Pressed && boardState[5] == ' ')
                            {
                                boardState[5] = 'X';
                                turn = 'O';
                                lastMove = 4;
                            }
                        }
                        else if (botMid.Contains(mouse.Position))
                        {
                            if (mouse.LeftButton == ButtonState.Pressed && boardState[6] == ' ')
                            {
                                boardState[6] = 'X';
                                turn = 'O';
                                lastMove = 5;
                            }
                        }
                        else if (topRight.Contains(mouse.Position))
                        {
                            if (mouse.LeftButton == ButtonState.Pressed && boardState[7] == ' ')
                            {
                                boardState[7] = 'X';
                                turn = 'O';
                                lastMove = 6;
                            }
                        }
                        else if (midRight.Contains(mouse.Position))
                        {
                            if (mouse.LeftButton == ButtonState.Pressed && boardState[8] == ' ')
                            {
                                boardState[8] = 'X';
                                turn = 'O';
                                lastMove = 7;
                            }
                        }
                        else if (botRight.Contains(mouse.Position) && mouse.LeftButton == ButtonState.Pressed && boardState[9] == ' ')
                        {
                            boardState[9] = 'X';
                            turn = 'O';
                            lastMove = 8;
                        }
                    }
                }
                else if (turn == 'O' && !playTimer.Enabled && !winTimer.Enabled && !textTimer.Enabled)
                {
                    // compMoveUpdate places the move given on this frame once playTimer fires.
                    // While playTimer is enabled, this branch cannot start it again.
                    compMove = computerMove;
                    playTimer.Start();
                
                }

                // Follows turn as it stands after any click handled on this frame.
                switch (turn)
                {
                    case 'O':
                        nextTurn = 'X';
                        break;
                    case 'X':
                        nextTurn = 'O';
                        break;
                }
            
            }
        }

        /// <summary>
        /// Draws the board and its marks and, once a result exists, starts the result sequence.
        /// winner is Checker's verdict on state, so it is 'X', 'O' or ' '.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, char winner, SpriteFont font, GameTime gameTime)
        {
            lock (boardState)
            {
                // Example: if all nine cells are filled and Checker returns ' ', gameWinner
                // becomes 'T'. A winning line on a full board still reports that winner.
                if (!boardState.ContainsValue(' ') && winner == ' ')
                {
                    gameWinner = 'T';
                }
                else
                {
                    gameWinner = winner;
                }

                spriteBatch.Draw(sprite, drawRectangle, Color.White);
            
                // Skipped while textTimer runs, so the result is not reported again while the
                // message is shown.
                if (gameWinner != ' ' && !textTimer.Enabled)
                {
                    winTimer.Start();
                }

                // win sets isOver and ResetBoard clears it, so the text appears only between the
                // report and the reset. The tie text needs a full board because Checker gives ' '
                // for a tie.
                if (isOver)
                {
                    if (winner == 'X')
                    {
                        spriteBatch.DrawString(font, "Great job, you won against the computer!",
                        new Vector2(GameConstants.WinOrLooseTextX, GameConstants.WinOrLooseTextY), Color.Black);
                    }
                    else if (winner == 'O')
                    {
                        spriteBatch.DrawString(font, "The computer has bested you again!",
                        new Vector2(GameConstants.WinOrLooseTextX, GameConstants.WinOrLooseTextY), Color.Black);
                    }
                    else if (!boardState.ContainsValue(' '))
                    {
                        spriteBatch.DrawString(font, "Tie, try again!",
                        new Vector2(GameConstants.WinOrLooseTextX, GameConstants.WinOrLooseTextY), Color.Black);
                    }
                }

                // i + 1 is the key; the mapping from cell to rectangle matches Update's, with keys
                // 1–3 running down the left column.
                for (int i = 0; i < boardState.Keys.Count; i++)
                {
                    if (boardState[i + 1] == 'X')
                    {
                        switch (i + 1)
                        {
                            case 1:
                                spriteBatch.Draw(xMark, topLeft, Color.White);
                                break;
                            case 2:
                                spriteBatch.Draw(xMark, midLeft, Color.White);
                                break;
                            case 3:
                                spriteBatch.Draw(xMark, botLeft, Color.White);
                                break;
                            case 4:
                                spriteBatch.Draw(xMark, topMid, Color.White);
                                break;
                            case 5:
                                spriteBatch.Draw(xMark, midMid, Color.White);
                                break;
                            case 6:
                                spriteBatch.Draw(xMark, botMid, Color.White);
                                break;
                            case 7:
                                spriteBatch.Draw(xMark, topRight, Color.White);
                                break;
                            case 8:
                                spriteBatch.Draw(xMark, midRight, Color.White);
                                break;
                            case 9:
                                spriteBatch.Draw(xMark, botRight, Color.White);
                                break;
                        }
                    }
                    else if (boardState[i + 1] == 'O')
                    {
                        switch (i + 1)
                        {
                            case 1:
                                spriteBatch.Draw(oMark, topLeft, Color.White);
                                break;
                            case 2:
                                spriteBatch.Draw(oMark, midLeft, Color.White);
                                break;
                            case 3:
                                spriteBatch.Draw(oMark, botLeft, Color.White);
                                break;
                            case 4:
                                spriteBatch.Draw(oMark, topMid, Color.White);
                                break;
                            case 5:
                                spriteBatch.Draw(oMark, midMid, Color.White);
                                break;
                            case 6:
                                spriteBatch.Draw(oMark, botMid, Color.White);
                                break;
                            case 7:
                                spriteBatch.Draw(oMark, topRight, Color.White);
                                break;
                            case 8:
                                spriteBatch.Draw(oMark, midRight, Color.White);
                                break;
                            case 9:
                                spriteBatch.Draw(oMark, botRight, Color.White);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handler for winTimer. It reports gameWinner to GA, which moves on to its next
        /// individual, then starts textTimer and sets isOver so that Draw shows the message.
        /// Setting turn to X keeps Update from scheduling another computer move. If gameWinner is '
        /// ', only turn changes.
        /// </summary>
        private void win(object sender, EventArgs e)
        {
            lock (boardState)
            {
                turn = 'X';
           
                if (gameWinner == 'X')
                {
                    GA.gameOver('X');
                    textTimer.Start();
                    isOver = true;
                }
                else if (gameWinner == 'O')
                {
                    GA.gameOver('O');
                    textTimer.Start();
                    isOver = true;
                }
                else if (gameWinner == 'T')
                {
                    GA.gameOver('T');
                    textTimer.Start();
                    isOver = true;
                }
            }
        }

        /// <summary>
        /// Handler for playTimer: places O at key compMove + 1 if that cell is still empty and no
        /// result exists. If the cell is taken, turn stays O, so the next Update captures a fresh
        /// move and starts playTimer again. For example, compMove 4 with key 5 holding X places
        /// nothing and the computer retries.
        /// </summary>
        private void compMoveUpdate(object sender, EventArgs e)
        {
            lock (boardState)
            {
                if (gameWinner == ' ')
                {
                    switch (compMove)
                    {
                        case 0:
                            if (boardState[1] == ' ')
                            {
                                boardState[1] = 'O';
                                turn = 'X';
                            }
                            break;
                        case 1:
                            if (boardState[2] == ' ')
                            {
                                boardState[2] = 'O';
                                turn = 'X';
                            }
                            break;
                        case 2:
                            if (boardState[3] == ' ')
                            {
                                boardState[3] = 'O';
                                turn = 'X';
                            }
                            break;
                        case 3:
                            if (boardState[4] == ' ')
                            {
                                boardState[4] = 'O';
                                turn = 'X';
                            }
                            break;
                        case 4:
                            if (boardState[5] == ' ')
                            {
                                boardState[5] = 'O';
                                turn = 'X';
                            }
                            break;
                        case 5:
                            if (boardState[6] == ' ')
                            {
                                boardState[6] = 'O';
                                turn = 'X';
                            }
                            break;
                        case 6:
                            if (boardState[7] == ' ')
                            {
                                boardState[7] = 'O';
                                turn = 'X';
                            }
                            break;
                        case 7:
                            if (boardState[8] == ' ')
                            {
                                boardState[8] = 'O';
                                turn = 'X';
                            }
                            break;
                        case 8:
                            if (boardState[9] == ' ')
                            {
                                boardState[9] = 'O';
                                turn = 'X';
                            }
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// Loads the textures, fills an empty board and state, centres the board on (x, y) and cuts
        /// it into nine cells. Example: a 300×300 sprite at (250, 250) gives drawRectangle (100,
        /// 100, 300, 300) and 100×100 cells, with midMid starting at (200, 200).
        /// </summary>
        private void LoadContent(ContentManager contentManager, String spriteName, String oMarkName, 
            String xMarkName, int x, int y) {

            this.xMark = contentManager.Load<Texture2D>(xMarkName);
            this.oMark = contentManager.Load<Texture2D>(oMarkName);

            // Every key from 1 to 9 must exist, because Update and Draw index boardState[1]
            // through boardState[9] directly.
            for (int i = 1; i <= 9; i++)
            {
                boardState.Add(i, ' ');
            }
            
            for (int i = 0; i < 9; i++) {
                state.Add(0);
            }

            sprite = contentManager.Load<Texture2D>(spriteName);
            drawRectangle = new Rectangle(x - (sprite.Width / 2), y - (sprite.Height / 2),
                sprite.Width, sprite.Height);

            // With AutoReset false each timer fires once per Start, so each delay covers a single
            // move, report or reset.
            textTimer.AutoReset = false;
            textTimer.Elapsed += new ElapsedEventHandler(ResetBoard);
            textTimer.Stop();

            playTimer.AutoReset = false;
            playTimer.Elapsed += new ElapsedEventHandler(compMoveUpdate);
            playTimer.Stop();

            winTimer.AutoReset = false;
            winTimer.Elapsed += new ElapsedEventHandler(win);
            winTimer.Stop();

            // The thirds use integer division. With a width of 301, cells are 100 wide at offsets
            // 0, 100 and 200, which leaves the last pixel column outside every cell.
            topLeft = new Rectangle(drawRectangle.X, drawRectangle.Y,
                sprite.Width / 3, sprite.Height / 3);
            midLeft = new Rectangle(drawRectangle.X, drawRectangle.Y + (sprite.Height / 3),
                sprite.Width / 3, sprite.Height / 3);
            botLeft = new Rectangle(drawRectangle.X, drawRectangle.Y + (2 * sprite.Height / 3),
                sprite.Width / 3, sprite.Height / 3);
            topMid = new Rectangle(drawRectangle.X + (sprite.Width / 3), drawRectangle.Y,
                sprite.Width / 3, sprite.Height / 3);
            midMid = new Rectangle(drawRectangle.X + (sprite.Width / 3), drawRectangle.Y + (sprite.Height / 3),
                sprite.Width / 3, sprite.Height / 3);
            botMid = new Rectangle(drawRectangle.X + (sprite.Width / 3), drawRectangle.Y + 
                (2 * sprite.Height / 3),
                sprite.Width / 3, sprite.Height / 3);
            topRight = new Rectangle(drawRectangle.X + (2 * sprite.Width / 3), drawRectangle.Y,
                sprite.Width / 3, sprite.Height / 3);
            midRight = new Rectangle(drawRectangle.X + (2 * sprite.Width / 3), drawRectangle.Y +
                (sprite.Height / 3),
                sprite.Width / 3, sprite.Height / 3);
            botRight = new Rectangle(drawRectangle.X + (2 * sprite.Width / 3), drawRectangle.Y + (2 * sprite.Height / 3),
                sprite.Width / 3, sprite.Height / 3);
        }

        /// <summary>
        /// Returns the state list itself, so callers see the values from each later Update.
        /// </summary>
        public List <int> BoardState
        {
            get { return state; }
        }
    }
}
