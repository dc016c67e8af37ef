/*
 * Checks win detection, the pair-completing move search and the gene-driven computer move against
 * small hand-built boards. X is stored as -1, O as 1 and an empty cell as 0.
 */
using System.Collections.Generic;
using System.Linq;
using TicTacToe_Player_VS_AI;
using Xunit;

namespace TicTacToe_Player_VS_AI.Tests
{
    public class CheckerTests
    {
        // Cells run column by column: 0 to 2 the left column, 3 to 5 the middle, 6 to 8 the right.
        private static List<int> Board(int[] xCells, int[] oCells)
        {
            // A cell listed in both arrays counts as X, since X is tested first.
            return Enumerable.Range(0, 9).Select(i => xCells.Contains(i) ? -1 : oCells.Contains(i) ? 1 : 0).ToList();
        }

        private static Individual WithGene(int gene)
        {
            return new Individual(GeneticAlgorithmTests.Strand(gene, 1));
        }

        /// <summary>
        /// The last two rows expect X when both players hold a line, and a space when neither does.
        /// </summary>
        [Theory]
        [InlineData('X', new[] { 3, 4, 5 }, new[] { 0, 7 })]
        [InlineData('X', new[] { 1, 4, 7 }, new[] { 0, 2 })]
        [InlineData('X', new[] { 0, 4, 8 }, new[] { 1, 2 })]
        [InlineData('O', new[] { 0, 5 }, new[] { 6, 7, 8 })]
        [InlineData('O', new[] { 0, 1 }, new[] { 2, 5, 8 })]
        [InlineData('O', new[] { 0, 1 }, new[] { 2, 4, 6 })]
        [InlineData('X', new[] { 0, 1, 2 }, new[] { 3, 4, 5 })]
        [InlineData(' ', new[] { 0, 4, 5 }, new[] { 1, 3, 8 })]
        public void IsWonFindsTheLine(char expected, int[] xCells, int[] oCells)
        {
            Assert.Equal(expected, new Checker().isWon(Board(xCells, oCells)));
        }

        /// <summary>
        /// Cell 1 completes O's left column 0-1-2, cell 2 completes the diagonal 2-4-6, and an
        /// empty board gives the centre cell 4.
        /// </summary>
        [Theory]
        [InlineData(1, new[] { 0, 2 })]
        [InlineData(2, new[] { 4, 6 })]
        [InlineData(4, new int[0])]
        public void WinMoveCompletesThePair(int expected, int[] oCells)
        {
            Assert.Equal(expected, new Checker().winMove(Board(new int[0], oCells), 1));
        }

        [Fact]
        public void ComputerWinsBlocksOrPicksAnEmptyCell()
        {
            // O holds 0 and 2, so cell 1 wins the left column.
            Assert.Equal(1, WithGene(5).getMove(Board(new[] { 3, 5 }, new[] { 0, 2 }), 5, 0));
            // O has no pair here, so cell 2 blocks X's diagonal through 4 and 6.
            Assert.Equal(2, WithGene(7).getMove(Board(new[] { 4, 6 }, new[] { 0 }), 6, 0));

            List<int> board = Board(new[] { 4, 8 }, new[] { 0 });
            // X's pair 4-8 is already blocked at 0, so no move wins or blocks, and each random
            // number must still land on an empty cell.
            for (int randomNumber = 0; randomNumber < 6; randomNumber++)
            {
                Assert.Equal(0, board[WithGene(6).getMove(board, 8, randomNumber)]);
            }
        }
    }
}
