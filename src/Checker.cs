/*
 * Judges a board given as nine ints (-1 X, 1 O, 0 empty, in the order Board.BoardState uses) by
 * testing its eight lines of three, and can name a cell that completes a line for a given value.
 */
using System.Collections.Generic;

namespace TicTacToe_Player_VS_AI
{
    class Checker
    {
        public Checker() { }

        /// <summary>
        /// Returns 'X' if any line holds three -1s, otherwise 'O' for three 1s, otherwise ' '. X is
        /// tested first. In Board's layout, indices 0–2, 3–5 and 6–8 are columns, 0-3-6, 1-4-7 and
        /// 2-5-8 are rows, and 0-4-8 and 6-4-2 are the diagonals. A full board with no line also
        /// gives ' ', which Board turns into a tie.
        /// </summary>
        public char isWon(List <int> boardState) {
            // Each clause needs two equalities plus a check of one cell's value, so a line of
            // three empties (0) never counts.
            if (boardState[0] == boardState[1] && boardState[1] == boardState[2] && boardState[0] == -1
                || boardState[3] == boardState[4] && boardState[4] == boardState[5] && boardState[3] == -1
                || boardState[6] == boardState[7] && boardState[7] == boardState[8] && boardState[6] == -1
                || boardState[0] == boardState[3] && boardState[3] == boardState[6] && boardState[0] == -1
                || boardState[1] == boardState[4] && boardState[4] == boardState[7] && boardState[1] == -1
                || boardState[2] == boardState[5] && boardState[5] == boardState[8] && boardState[2] == -1
                || boardState[0] == boardState[4] && boardState[4] == boardState[8] && boardState[0] == -1
                || boardState[6] == boardState[4] && boardState[4] == boardState[2] && boardState[6] == -1)
            {
                return 'X';
            }
            else if (boardState[0] == boardState[1] && boardState[1] == boardState[2] && boardState[0] == 1
                || boardState[3] == boardState[4] && boardState[4] == boardState[5] && boardState[3] == 1
                || boardState[6] == boardState[7] && boardState[7] == boardState[8] && boardState[6] == 1
                || boardState[0] == boardState[3] && boardState[3] == boardState[6] && boardState[0] == 1
                || boardState[1] == boardState[4] && boardState[4] == boardState[7] && boardState[1] == 1
                || boardState[2] == boardState[5] && boardState[5] == boardState[8] && boardState[2] == 1
                || boardState[0] == boardState[4] && boardState[4] == boardState[8] && boardState[0] == 1
                || boardState[6] == boardState[4] && boardState[4] == boardState[2] && boardState[6] == 1)
            {
                return 'O';
            } 
            else return ' ';
        }

        /// <summary>
        /// Scans cells 0 to 8 and returns the first cell whose two partners on some line both equal
        /// winner. For example, winner 1 with cells 1 and 2 both holding 1 returns 0. Only the
        /// partners are compared, so the returned cell may already be occupied. A winner of 0
        /// matches pairs of empty cells. When no pair matches, the result is 4.
        /// </summary>
        public int winMove(List <int> boardState, int winner) {
            if (boardState[1] == boardState[2] && boardState[1] == winner
                || boardState[3] == boardState[6] && boardState[3] == winner
                || boardState[4] == boardState[8] && boardState[4] == winner)
            {
                return 0;
            }
            else if (boardState[4] == boardState[7] && boardState[4] == winner
                || boardState[0] == boardState[2] && boardState[0] == winner)
            {
                return 1;
            }
            else if (boardState[0] == boardState[1] && boardState[0] == winner
                || boardState[5] == boardState[8] && boardState[5] == winner
                || boardState[4] == boardState[6] && boardState[4] == winner)
            {
                return 2;
            }
            else if (boardState[0] == boardState[6] && boardState[0] == winner
                || boardState[4] == boardState[5] && boardState[5] == winner)
            {
                return 3;
            }
            else if (boardState[1] == boardState[7] && boardState[1] == winner
                || boardState[3] == boardState[5] && boardState[3] == winner
                || boardState[0] == boardState[8] && boardState[0] == winner
                || boardState[2] == boardState[6] && boardState[2] == winner)
            {
                // For the centre, the partners are the other two cells of its column, its row and
                // both diagonals.
                return 4;
            }
            else if (boardState[2] == boardState[8] && boardState[2] == winner
                || boardState[3] == boardState[4] && boardState[3] == winner)
            {
                return 5;
            }
            else if (boardState[0] == boardState[3] && boardState[0] == winner
                || boardState[2] == boardState[4] && boardState[2] == winner
                || boardState[7] == boardState[8] && boardState[7] == winner)
            {
                return 6;
            }
            else if (boardState[1] == boardState[4] && boardState[1] == winner
                || boardState[6] == boardState[8] && boardState[6] == winner)
            {
                return 7;
            }
            else if (boardState[2] == boardState[5] && boardState[2] == winner
                || boardState[0] == boardState[4] && boardState[0] == winner
                || boardState[6] == boardState[7] && boardState[6] == winner)
            {
                return 8;
            }
            else return 4;
        }
    }
}
