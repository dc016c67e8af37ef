/*
 * Keeps a small population of Individuals that each play one game as the computer and breeds the
 * next generation from those that won or tied. Board reports each result through gameOver, which
 * advances currIndividual. The first getMove after the last individual has played replaces the
 * population with children of two parents. The first four lists of a strand hold genes and the
 * fifth holds position and generation. getMove and gameOver lock winningIndividuals, because
 * gameOver runs on Board's timer thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TicTacToe_Player_VS_AI
{
    public class GeneticAlgorithm
    {
        /// <summary>
        /// Replaced wholesale by each new generation.
        /// </summary>
        private List <Individual> individuals = new List <Individual>();
        /// <summary>
        /// Index of the individual playing now. It counts up to GeneSize, and reaching that value
        /// makes getMove breed.
        /// </summary>
        private int currIndividual = 0;
        /// <summary>
        /// Lookups subtract 1 to turn the stored positions into indices into individuals; the list
        /// is cleared whenever a generation is bred.
        /// </summary>
        private List <int> winningIndividuals = new List <int>();
        private int currGeneration = 0;
        private RandomNumberGenerator random = new RandomNumberGenerator();
        private int width;

        /// <summary>
        /// Picks two parent strands the same way getMove does. With no winners, the first pick is
        /// taken out of the list while the second is drawn, then put back at its old index, so the
        /// list is left unchanged.
        /// </summary>
        public List<List<List<int>>> getwinners()
        {
            List<List<List<int>>> winners = new List<List<List<int>>>();
            if (winningIndividuals.Count == 1)
            {
                // The single winner is one parent; the other may be any individual, including the
                // winner itself.
                winners.Add(individuals[winningIndividuals[0] - 1].DNAStrand);
                winners.Add(individuals[random.newNumber(individuals.Count)].DNAStrand);
            }
            else if (winningIndividuals.Count == 0)
            {
                Individual winner1 = individuals[random.newNumber(individuals.Count)];
                int index = individuals.IndexOf(winner1);
                individuals.RemoveAt(index);
                Individual winner2 = individuals[random.newNumber(individuals.Count)];
                winners.Add(winner1.DNAStrand);
                winners.Add(winner2.DNAStrand);
                individuals.Insert(index, winner1);
            }
            else
            {
                Individual winner1 = individuals[winningIndividuals[random.newNumber(winningIndividuals.Count)] - 1];
                Individual winner2 = individuals[winningIndividuals[random.newNumber(winningIndividuals.Count)] - 1];
                winners.Add(winner1.DNAStrand);
                winners.Add(winner2.DNAStrand);
            }
            return winners;
        }

        public int CurrIndividual
        {
            get { return currIndividual; }
        }

        public GeneticAlgorithm(int numPerGeneration)
        {
            width = numPerGeneration;
            initilize(numPerGeneration);
        }

        /// <summary>
        /// Returns the current individual's move for this board. The count of empty cells (0 in
        /// boardState) is the bound given to random.newNumber, whose result goes to
        /// Individual.getMove. Game1 calls this every frame, so the first call after currIndividual
        /// reaches GeneSize breeds. Each breeding branch resets the counter and the winners, moves
        /// to the next generation and returns the first child's move.
        /// </summary>
        public int getMove(List<int> boardState, int lastMove) {
            lock (winningIndividuals)
            {
                int numMoves = 0;
                foreach (int state in boardState)
                {
                    switch (state)
                    {
                        case 0:
                            numMoves++;
                            break;
                    }
                }
                // Example: after five reported games currIndividual is 5, so breeding runs.
                if (currIndividual < GameConstants.GeneSize)
                {
                    return individuals[currIndividual].getMove(boardState, lastMove, random.newNumber(numMoves));
                }
                else if (winningIndividuals.Count == 1)
                {
                    // With one winner, that winner is paired with a random member of the whole
                    // population.
                    individuals = newGeneration(individuals[winningIndividuals[0] - 1],
                        individuals[random.newNumber(individuals.Count)], GameConstants.GeneSize);
                    currIndividual = 0;
                    winningIndividuals.Clear();
                    currGeneration++;
                    return individuals[currIndividual].getMove(boardState, lastMove, random.newNumber(numMoves));
                }
                else if (winningIndividuals.Count == 0)
                {
                    // With no winners, both parents are random; taking the first out before
                    // drawing the second makes them different entries. The list is replaced right
                    // after, so the removal does not persist.
                    Individual winner1 = individuals[random.newNumber(individuals.Count)];
                    individuals.RemoveAt(individuals.IndexOf(winner1));
                    Individual winner2 = individuals[random.newNumber(individuals.Count)];
                    individuals = newGeneration(winner1, winner2, GameConstants.GeneSize);
                    currIndividual = 0;
                    winningIndividuals.Clear();
                    currGeneration++;
                    return individuals[currIndividual].getMove(boardState, lastMove, random.newNumber(numMoves));
                }
                else
                {
                    // Both picks draw from the same 1-based positions, so the two parents can be the
                    // same winner.
                    Individual winner1 = individuals[winningIndividuals[random.newNumber(winningIndividuals.Count)] - 1];
                    Individual winner2 = individuals[winningIndividuals[random.newNumber(winningIndividuals.Count)] - 1];
                    individuals = newGeneration(winner1, winner2, GameConstants.GeneSize);
                    currIndividual = 0;
                    winningIndividuals.Clear();
                    currGeneration++;
                    return individuals[currIndividual].getMove(boardState, lastMove, random.newNumber(numMoves));
                }
            }
        }

        /// <summary>
        /// A loss moves on to the next individual without recording it. A win, or a tie when
        /// DoesTieCount is set, also records the individual's 1-based position.
        /// </summary>
        public void gameOver(char winner)
        {
            // Called from Board.win on winTimer's thread.
            lock (winningIndividuals)
            {
                switch (winner) { 
                    case 'X':
                        currIndividual++;
                        break;
                    case 'O':
                        currIndividual++;
                        winningIndividuals.Add(currIndividual);
                        break;
                    case 'T':
                        currIndividual++;
                        // With DoesTieCount false, a tie advances like a loss.
                        if (GameConstants.DoesTieCount)
                        {
                            winningIndividuals.Add(currIndividual);
                        }
                        break;
                }
            }
        }

        //Combines two winners to create a new generation of individuals.
        //There is a random chance for the genes to mutate.
        private List<Individual> newGeneration(Individual winner1, Individual winner2, int width)
        {
            // Builds width children. Each child starts with GeneSize empty lists, and lists 0–3
            // are filled gene by gene, where random.newNumber(2) == 0 takes winner1's gene and
            // otherwise winner2's.
            List<Individual> newGeneration = new List <Individual>();
            int newGenerationMembers = 0;
            for (int i = 0; i < width; i++)
            {
                int j = 0;
                int k = 0;

                Individual newIndividual = new Individual(new List <List <int>>());
                for (int a = 0; a < GameConstants.GeneSize; a++) {
                    newIndividual.DNAStrand.Add(new List <int>());
                }
                foreach (List<int> strand in winner1.DNAStrand)
                {
                    // Stops before the last list, so the parents' position and generation are not
                    // copied; the child gets its own at the end.
                    if (j == GameConstants.GeneSize - 1)
                    {
                        break;
                    }
                    foreach (int gene in winner1.DNAStrand[j])
                    {
                        if (random.newNumber(2) == 0)
                        {
                            newIndividual.DNAStrand[j].Add(winner1.DNAStrand[j][k]);
                        }
                        else
                        {
                            newIndividual.DNAStrand[j].Add(winner2.DNAStrand[j][k]);
                        }
                        k++;
                    }
                    k = 0;
                    j++;
                }
                // Mutation covers the 4×4 gene block. A gene below num rises by num, a gene above
                // 14 - num falls by num, and one in between moves either way. With num 5: gene 2
                // becomes 7, gene 12 becomes 7, and gene 6 becomes 1 or 11.
                for (int s = 0; s < GameConstants.GeneSize - 1; s++)
                {
                    for (int g = 0; g < GameConstants.GeneSize - 1; g++)
                    {
                        if (random.newNumber(GameConstants.MutationChance) == 0)
                        {
                            int num = random.newNumber(GameConstants.MaxMutationSeverity);
                            if (newIndividual.DNAStrand[s][g] < num)
                            {
                                newIndividual.DNAStrand[s][g] = newIndividual.DNAStrand[s][g] + num;
                            }
                            else if ((newIndividual.DNAStrand[s][g] >= num) 
                                && (newIndividual.DNAStrand[s][g] <= (14 - num)))
                            {
                                if (random.newNumber(2) == 1)
                                {
                                    newIndividual.DNAStrand[s][g] = newIndividual.DNAStrand[s][g] + num;
                                }
                                else
                                {
                                    newIndividual.DNAStrand[s][g] = newIndividual.DNAStrand[s][g] - num;
                                }
                            }
                            else if (((14 - num) < newIndividual.DNAStrand[s][g]))
                            {
                                newIndividual.DNAStrand[s][g] = newIndividual.DNAStrand[s][g] - num;
                            }
                        }
                    }
                }
                newGenerationMembers++;
                // Appends the 1-based position in the new generation, then currGeneration, which
                // getMove increments only after this method returns.
                newIndividual.DNAStrand[4].Add(newGenerationMembers);
                newIndividual.DNAStrand[4].Add(currGeneration);
                newGeneration.Add(newIndividual);
            }
            return newGeneration;
        }

        /// <summary>
        /// Random starting strand: four lists of four genes, each from random.newNumber(14), plus a
        /// list holding position numPrevIndividuals + 1 and generation 0. For example, i = 2 in
        /// initilize gives position 3.
        /// </summary>
        private List <List <int>> newStrand(int numPrevIndividuals, int generation)
        {
            List<List<int>> newStrand = new List<List<int>>();
            for (int i = 0; i < 4; i++)
            {
                newStrand.Add(new List<int>());
                for (int j = 0; j < 4; j++)
                {
                    newStrand[i].Add(random.newNumber(14));
                }
            }
            newStrand.Add(new List<int>());
            newStrand[4].Add(numPrevIndividuals + 1);
            newStrand[4].Add(0);
            return newStrand;
        }

        //if there is an existig save file, the individuals are loaded
        //Otherwise new individuals are created with random genes
        private void initilize(int width)
        {
            // loadDNA is called once for each parent, and entries 0 and 1 become the parents. The
            // starting population is therefore GeneSize bred children stamped generation 0, not
            // the saved individuals themselves.
            Saver saver = new Saver();
            if (System.IO.File.Exists(GameConstants.SaveFileLocation))
            {
                individuals = newGeneration(new Individual(saver.loadDNA()[0]),
                    new Individual(saver.loadDNA()[1]), GameConstants.GeneSize);
            }
            else
            {
                for (int i = 0; i < width; i++)
                {
                    individuals.Add(new Individual(newStrand(i, 0)));
                }
            }
        }
    }
}
