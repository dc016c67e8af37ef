using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace TicTacToe_Player_VS_AI
{
    /// <summary>
    /// Reads and writes two gene sets as text: one layer per line with values separated by spaces,
    /// and a line holding a single space between the two sets.
    /// </summary>
    class Saver
    {
        public List<List<List<int>>> loadDNA()
        {
            List<List<List<int>>> DNAFull = new List<List<List<int>>>();
            DNAFull.Add(new List<List<int>>());
            DNAFull.Add(new List<List<int>>());

            bool separator = false;
            string[] words = File.ReadAllLines("C:\\Users\\Veldazo Quavedex\\Desktop\\C#\\TicTacToe_Player_VS_AI\\SaveFile.txt");
            for (int i = 0; i < words.Count(); i++)
            {
                // Once the separator line is seen, every line after it, and the separator itself,
                // goes to the second set.
                if (words[i] == " ")
                {
                    separator = true;
                }

                if (!separator)
                {
                    // First set layers are added at index i, so line i becomes layer i.
                    DNAFull[0].Add(new List<int>());
                    foreach (string value in words[i].Split(' '))
                    {
                        // Each value is written with a trailing space, so the empty piece at the
                        // end of a line stops the scan.
                        if (value == "")
                        {
                            break;
                        }
                        int tempInt = 0;

                        // Tokens that are not integers are skipped rather than failing the load.
                        if (int.TryParse(value, out tempInt))
                        {
                            DNAFull[0][i].Add(tempInt);
                        }

                    }
                }
                else
                {
                    foreach (string value in words[i].Split(' '))
                    {
                        // A new layer is added for every token, not every line, so the second set
                        // can hold more layers than lines.
                        DNAFull[1].Add(new List<int>());
                        if (value == "")
                        {
                            break;
                        }
                        int tempInt = 0;

                        if (int.TryParse(value, out tempInt))
                        {
                            // The offset of 5 assumes the first set took lines 0 to 4 and the
                            // separator sat on line 5; the separator line itself maps to layer 0.
                            DNAFull[1][i - 5].Add(tempInt);
                        }
                    }
                }
            }
             

            return DNAFull;
        }

         public void saveDNA(List<List<int>> DNA1, List<List<int>> DNA2)
        {
            // Deleted first because every write below appends.
            if (File.Exists("C:\\Users\\Veldazo Quavedex\\Desktop\\C#\\TicTacToe_Player_VS_AI\\SaveFile.txt"))
            {
                File.Delete("C:\\Users\\Veldazo Quavedex\\Desktop\\C#\\TicTacToe_Player_VS_AI\\SaveFile.txt");
            }

            foreach(var i in DNA1)
            {
                foreach(var j in i)
                {
                    // Each value is written with a trailing space, which matches how loadDNA
                    // splits lines.
                    using (StreamWriter a = new StreamWriter("C:\\Users\\Veldazo Quavedex\\Desktop\\C#\\TicTacToe_Player_VS_AI\\SaveFile.txt", true))
                    {
                        a.Write(j);
                        a.Write(" ");
                    }
                }
                using (StreamWriter g = new StreamWriter("C:\\Users\\Veldazo Quavedex\\Desktop\\C#\\TicTacToe_Player_VS_AI\\SaveFile.txt", true))
                {
                    g.WriteLine();
                }

            }
            using (StreamWriter w = new StreamWriter("C:\\Users\\Veldazo Quavedex\\Desktop\\C#\\TicTacToe_Player_VS_AI\\SaveFile.txt", true))
            {
                // A line holding one space marks where the second set starts when loading.
                w.WriteLine(" ");
            }

            foreach (var i in DNA2)
            {
                foreach (var j in i)
                {
                    using (StreamWriter a = new StreamWriter("C:\\Users\\Veldazo Quavedex\\Desktop\\C#\\TicTacToe_Player_VS_AI\\SaveFile.txt", true))
                    {
                        a.Write(j);
                        a.Write(" ");
                    }
                }
                using (StreamWriter g = new StreamWriter("C:\\Users\\Veldazo Quavedex\\Desktop\\C#\\TicTacToe_Player_VS_AI\\SaveFile.txt", true))
                {
                    g.WriteLine();
                }

            }

        }
    }
}
