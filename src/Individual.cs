/*
 * Chooses a board square for the computer player from its gene layers. getMove counts the cells
 * equal to 1, uses that count to pick one layer of DNA, and tries the layer's gene codes in order.
 * Each code names a square relative to lastMove, the centre, or a square from Checker.winMove, and
 * the first code whose square is open is returned. If none applies, randomNumber picks one of the
 * cells holding 0, with 4 as the last resort.
 */
using System.Collections.Generic;
using System.Linq;

namespace TicTacToe_Player_VS_AI
{
    /// <summary>
    /// Computer player whose move choice is driven by a list of gene layers, one layer per count of
    /// O marks on the board.
    /// </summary>
    class Individual
    {
        /// <summary>
        /// Gene layers indexed by the number of cells equal to 1; getMove reads DNA[count], so a
        /// count with no matching layer throws.
        /// </summary>
        private List<List<int>> DNA;
        private Checker checker = new Checker();

        /// <summary>
        /// Stores the caller's list itself, not a copy, so later edits to that list change how this
        /// player moves.
        /// </summary>
        public Individual(List<List<int>> newDNA)
        {
            DNA = newDNA;
        }

        public List<List<int>> DNAStrand
        {
            get { return DNA; }
            set { DNA = value; }
        }

        //Tells the individual to make a move
        public int getMove(List<int> boardState, int lastMove, int randomNumber)
        {
            //Setup for integer convertion + getting the number of O's on the board
            int ConvertEmptySquare = 0;
            int counter = 0;
            int numberOfOs = 0;

            //Gets the number of O's on the board
            foreach (int i in boardState)
            {
                if (i == 1)
                {
                    numberOfOs++;
                }
                else if (i == 0 && ConvertEmptySquare == 0)
                {
                    ConvertEmptySquare = counter;
                }

                counter++;
            }
            counter = 0;

            //Stores the desired behavior from DNA
            List<int> layer = DNA[numberOfOs];

            // Gene 5 reads this as a board index, so the square Checker.winMove returns must lie
            // inside boardState or the lookup throws.
            int winMove = checker.winMove(boardState, 1);

            //Go through the DNA of X's
            foreach (int value in layer)
            {
                // The first gene whose target square qualifies is returned, and codes with no
                // branch below are skipped. Offsets treat indices 0 to 8 as a 3x3 grid read row by
                // row, and each lastMove list keeps the step inside the grid. A lastMove outside 0
                // to 8 leaves only genes 5, 6 and 7 able to fire.
                if (value == 0)
                {
                    // Gene 0 jumps from the right column to the left end of the same row if that
                    // square is neither -1 nor 1; for example, lastMove 5 gives 3.
                    switch (lastMove)
                    {
                        case 2:
                        case 5:
                        case 8:
                            if (boardState[lastMove - 2] != -1 && boardState[lastMove - 2] != 1)
                            {
                                return lastMove - 2;
                            }
                            break;
                    }
                }
                // Gene 1 steps one square left; the left column (0, 3, 6) is excluded so the step
                // never wraps onto the row above.
                if (value == 1)
                {
                    if (lastMove == 1 || lastMove == 2 || lastMove == 5 || lastMove == 4 || lastMove == 7 || lastMove == 8)
                    {
                        if (boardState[lastMove - 1] != -1 && boardState[lastMove - 1] != 1)
                        {
                            return lastMove - 1;
                        }
                    }
                }
                // Gene 2 jumps from the left column to the right end of the same row; for example,
                // 3 gives 5.
                if (value == 2)
                {
                    switch (lastMove)
                    {
                        case 0:
                        case 3:
                        case 6:
                            if (boardState[lastMove + 2] != -1 && boardState[lastMove + 2] != 1)
                            {
                                return lastMove + 2;
                            }
                            break;
                    }
                }
                // Gene 3 steps one square right, excluding the right column for the same reason.
                if (value == 3)
                {
                    if (lastMove == 0 || lastMove == 1 || lastMove == 3 || lastMove == 4 || lastMove == 6 || lastMove == 7)
                    {
                        if (boardState[lastMove + 1] != -1 && boardState[lastMove + 1] != 1) 
                        {
                            return lastMove + 1;
                        }
                    }
                }
                // Gene 4 jumps from the bottom row to the top of the same column, for example 7
                // gives 1; this gene needs the target to be exactly 0.
                if (value == 4)
                {
                    if (lastMove == 6 || lastMove == 7 || lastMove == 8)
                    {
                        if (boardState[lastMove - 6] == 0)
                        {
                            return lastMove - 6;
                        }
                    }
                }
                // Gene 13 takes the square directly above, from any row but the top.
                if (value == 13)
                {
                    if (lastMove == 3 || lastMove == 4 || lastMove == 5 || lastMove == 6 || lastMove == 7 || lastMove == 8)
                    {
                        if (boardState[lastMove - 3] != -1 && boardState[lastMove - 3] != 1)
                        {
                            return lastMove - 3;
                        }
                    }
                }
                // Gene 8 jumps from the top row to the bottom of the same column; for example, 2
                // gives 8.
                if (value == 8)
                {
                    if (lastMove == 0 || lastMove == 1 || lastMove == 2)
                    {
                        if (boardState[lastMove + 6] != -1 && boardState[lastMove + 6] != 1)
                        {
                            return lastMove + 6;
                        }
                    }
                }
                // Gene 14 takes the square directly below, and it also needs the target to be
                // exactly 0.
                if (value == 14)
                {
                    if (lastMove == 0 || lastMove == 1 || lastMove == 2 || lastMove == 3 || lastMove == 4 || lastMove == 5)
                    {
                        if (boardState[lastMove + 3] == 0)
                        {
                            return lastMove + 3;
                        }
                    }
                }
                // Gene 6 takes the centre square whenever it holds 0, whatever lastMove is.
                if (value == 6)
                {
                    if (boardState[4] == 0)
                    {
                        return 4;
                    }
                }


                // Gene 9 makes one diagonal step up-left; for example, 8 gives 4.
                if (value == 9)
                {
                    if (lastMove == 4 || lastMove == 5 || lastMove == 7 || lastMove == 8)
                    {
                        if (boardState[lastMove - 4] != -1 && boardState[lastMove - 4] != 1)
                        {
                            return lastMove - 4;
                        }
                    }
                }
                // Gene 10 makes one diagonal step down-left, for example 2 gives 4; only from 1,
                // 2, 4 and 5 does +2 stay on a diagonal.
                if (value == 10)
                {
                    if (lastMove == 1 || lastMove == 2 || lastMove == 4 || lastMove == 5)
                    {
                        if (boardState[lastMove + 2] != -1 && boardState[lastMove + 2] != 1)
                        {
                            return lastMove + 2;
                        }
                    }
                }

                // Gene 11 makes one diagonal step down-right; for example, 0 gives 4.
                if (value == 11)
                {
                    if (lastMove == 0 || lastMove == 1 || lastMove == 3 || lastMove == 4) 
                    {
                        if (boardState[lastMove + 4] != -1 && boardState[lastMove + 4] != 1)
                        {
                            return lastMove + 4;
                        }
                    }
                }
                // Gene 12 makes one diagonal step up-right; for example, 6 gives 4.
                if (value == 12)
                {
                    if (lastMove == 3 || lastMove == 4 || lastMove == 6 || lastMove == 7)
                    {
                        if (boardState[lastMove - 2] != -1 && boardState[lastMove - 2] != 1)
                        {
                            return lastMove - 2;
                        }
                    }
                }
                // Gene 5 takes the square Checker.winMove gives for 1, but only if that square
                // holds 0.
                if (value == 5)
                { 
                    if (boardState[winMove] == 0)
                    {
                        return checker.winMove(boardState, 1);
                    }
                }
                // Gene 7 does the same lookup for -1, calling winMove once for the test and again
                // for the value returned.
                if (value == 7)
                {
                    if (boardState[checker.winMove(boardState, -1)] == 0)
                    {
                        return checker.winMove(boardState, -1);
                    }
                }
            }


            //Returns a random number
            int tempCounter = 0;
            // randomNumber picks the (randomNumber + 1)th cell holding 0 in index order; with 0s
            // at 2, 5 and 7, a randomNumber of 1 returns 5. A negative value, or one not below the
            // count of 0 cells, matches nothing, so 4 is returned.
            int numbers = 0;
            foreach (int value in boardState)
            {
                if (boardState[tempCounter] == 0)
                {
                    numbers += 1;
                    if (numbers == randomNumber + 1)
                    {
                        return tempCounter;
                    }
                }
                tempCounter += 1;
            }
            //the following was incerted because some times no moves were found. 
            return 4;

        }
    }
}
