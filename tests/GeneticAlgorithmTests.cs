/*
 * Exercises GeneticAlgorithm breeding, winner selection and the Saver file that carries gene sets
 * between runs. A strand is four rows of four genes plus an ID row of {id, 0}. Each gameOver call
 * records one result, and five results complete a generation. Most tests delete the save file
 * first, so the algorithm has no earlier sets to load.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using TicTacToe_Player_VS_AI;
using Xunit;

// The save file is shared by every test that makes a GeneticAlgorithm, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TicTacToe_Player_VS_AI.Tests
{
    public class GeneticAlgorithmTests
    {
        /// <summary>
        /// X holds the corners 0 and 8, and O holds the centre 4.
        /// </summary>
        private static readonly List<int> board = new List<int> { -1, 0, 0, 0, 1, 0, 0, 0, -1 };

        internal static List<List<int>> Strand(int gene, int id)
        {
            // Each of the four gene rows repeats one value, so any gene the algorithm reads is
            // that value.
            List<List<int>> strand = Enumerable.Range(0, 4).Select(i => Enumerable.Repeat(gene, 4).ToList()).ToList();
            strand.Add(new List<int> { id, 0 });
            return strand;
        }

        [Fact]
        public void FiveResultsBreedTheNextGeneration()
        {
            File.Delete(GameConstants.SaveFileLocation);
            GeneticAlgorithm GA = new GeneticAlgorithm(GameConstants.GeneSize);
            foreach (char result in "OXTOO")
            {
                GA.gameOver(result);
            }
            // After five results the algorithm has bred and is back at its first individual, and
            // its move still targets an empty cell.
            int move = GA.getMove(board, 8);
            Assert.Equal(0, GA.CurrIndividual);
            Assert.Equal(0, board[move]);

            // Sixty more generations of mostly O results check that repeated breeding keeps
            // running without an exception.
            for (int generation = 0; generation < 60; generation++)
            {
                foreach (char result in "OOTOO")
                {
                    GA.gameOver(result);
                }
                GA.getMove(board, 8);
            }
        }

        [Fact]
        public void OnlyThisGenerationsWinsAndTiesArePicked()
        {
            File.Delete(GameConstants.SaveFileLocation);
            GeneticAlgorithm GA = new GeneticAlgorithm(GameConstants.GeneSize);
            foreach (char result in "OOTOO")
            {
                GA.gameOver(result);
            }
            GA.getMove(board, 8);
            // In the second generation only the second member ties, and every other result is an X
            // win.
            foreach (char result in "XTXXX")
            {
                GA.gameOver(result);
            }
            // The ID row holds each member's 1-based number: only the tie of the second may be picked.
            for (int i = 0; i < 20; i++)
            {
                // This is checked twenty times because picking may be random.
                Assert.Equal(2, GA.getwinners()[0][4][0]);
            }
        }

        [Fact]
        public void SavedSetsLoadBackAsWritten()
        {
            List<List<int>> first = Strand(3, 1);
            List<List<int>> second = Strand(11, 4);
            try
            {
                new Saver().saveDNA(first, second);
                List<List<List<int>>> loaded = new Saver().loadDNA();
                // Both sets come back in their saved order, with every row equal.
                Assert.Equal(new[] { first, second }, loaded);
            }
            finally
            {
                File.Delete(GameConstants.SaveFileLocation);
            }
        }

        [Fact]
        public void SaveButtonClickWritesTwoGeneSets()
        {
            File.Delete(GameConstants.SaveFileLocation);
            GeneticAlgorithm GA = new GeneticAlgorithm(GameConstants.GeneSize);
            SaveButton saveButton = new SaveButton(GameConstants.SaveButtonX, GameConstants.SaveButtonY,
                new ContentManager(new GameServiceContainer()), GA, GameConstants.SaveButtonWidth, GameConstants.SaveButtonHeight);
            try
            {
                // The click lands five pixels inside the button's top-left corner.
                saveButton.Update(new MouseState(GameConstants.SaveButtonX + 5, GameConstants.SaveButtonY + 5, 0,
                    ButtonState.Pressed, ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released));
                string[] lines = File.ReadAllLines(GameConstants.SaveFileLocation);
                // Two five-row sets plus a single-space separator line make eleven lines.
                Assert.Equal(11, lines.Length);
                Assert.Equal(" ", lines[5]);
                Assert.All(new Saver().loadDNA(), set => Assert.Equal(5, set.Count));
            }
            finally
            {
                File.Delete(GameConstants.SaveFileLocation);
            }
        }

        [Fact]
        public void NextStartBreedsFromBothSavedSets()
        {
            try
            {
                new Saver().saveDNA(Strand(0, 1), Strand(13, 2));
                // Constructing the algorithm while a save file exists breeds its first generation
                // from both saved sets.
                List<int> genes = new GeneticAlgorithm(GameConstants.GeneSize).getwinners()
                    .SelectMany(strand => strand.Take(4)).SelectMany(layer => layer).ToList();
                // One gene in MutationChance is mutated; the rest keep a saved value.
                Assert.Contains(0, genes);
                // Finding both 0 and 13 shows that genes come from each saved set.
                Assert.Contains(13, genes);
                Assert.True(genes.Count(gene => gene == 0 || gene == 13) > genes.Count / 2);
            }
            finally
            {
                File.Delete(GameConstants.SaveFileLocation);
            }
        }
    }
}
