/*
 * Wraps one Random instance; newNumber(max) returns an integer from 0 to max - 1.
 */
using System;

namespace TicTacToe_Player_VS_AI
{
    class RandomNumberGenerator
    {
        private Random random = new Random(); 

        public RandomNumberGenerator()
        {
        }

        public int newNumber(int max)
        {
            return random.Next(max);
        }
    }
}
