/*
 * Stores two DNA sets in the text file at GameConstants.SaveFileLocation and reads them back.
 * saveDNA writes each layer as one line of space-terminated integers: the first set, then a line
 * holding one space, then the second set. loadDNA splits on that separator line; for example, [[3,
 * 1], [6]] and [[2]] become the lines "3 1 ", "6 ", " ", "2 ".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace TicTacToe_Player_VS_AI
{
    class Saver
    {
        public List<List<List<int>>> loadDNA()
        {
            List<List<List<int>>> DNAFull = new List<List<List<int>>>();
            DNAFull.Add(new List<List<int>>());
            DNAFull.Add(new List<List<int>>());

            bool separator = false;
            // File.ReadAllLines throws if the file does not exist.
            string[] lines = File.ReadAllLines(GameConstants.SaveFileLocation);
            for (int i = 0; i < lines.Count(); i++)
            {
                // Once the separator line is seen, every line after it goes to the second set.
                if (lines[i] == " ")
                {
                    // Only a line that is exactly one space counts as the separator; an empty line
                    // becomes an empty layer instead.
                    separator = true;
                }
                else if (!separator)
                {
                    // Indexing DNAFull[0] by i below works because, before the separator, line i
                    // is the i-th layer added.
                    DNAFull[0].Add(new List<int>());
                    foreach (string value in lines[i].Split(' '))
                    {
                        // The trailing space leaves an empty last token, as "3 1 " splits to 3, 1
                        // and "", so reaching it ends the line; non-integer tokens are skipped.
                        if (value == "")
                        {
                            break;
                        }
                        int tempInt = 0;

                        if (int.TryParse(value, out tempInt))
                        {
                            DNAFull[0][i].Add(tempInt);
                        }

                    }
                }
                else
                {
                    DNAFull[1].Add(new List<int>());
                    foreach (string value in lines[i].Split(' '))
                    {
                        if (value == "")
                        {
                            break;
                        }
                        int tempInt = 0;

                        if (int.TryParse(value, out tempInt))
                        {
                            DNAFull[1].Last().Add(tempInt);
                        }
                    }
                }
            }
             

            return DNAFull;
        }

         public void saveDNA(List<List<int>> DNA1, List<List<int>> DNA2)
        {
            // The old file is removed first because every write below appends.
            if (File.Exists(GameConstants.SaveFileLocation))
            {
                File.Delete(GameConstants.SaveFileLocation);
            }

            foreach(var i in DNA1)
            {
                foreach(var j in i)
                {
                    using (StreamWriter a = new StreamWriter(GameConstants.SaveFileLocation, true))
                    {
                        a.Write(j);
                        a.Write(" ");
                    }
                }
                using (StreamWriter g = new StreamWriter(GameConstants.SaveFileLocation, true))
                {
                    g.WriteLine();
                }

            }
            using (StreamWriter w = new StreamWriter(GameConstants.SaveFileLocation, true))
            {
                // This line holding one space is the exact text loadDNA treats as the separator.
                w.WriteLine(" ");
            }

            foreach (var i in DNA2)
            {
                foreach (var j in i)
                {
                    using (StreamWriter a = new StreamWriter(GameConstants.SaveFileLocation, true))
                    {
                        a.Write(j);
                        a.Write(" ");
                    }
                }
                using (StreamWriter g = new StreamWriter(GameConstants.SaveFileLocation, true))
                {
                    g.WriteLine();
                }

            }

        }
    }
}
