/*
 * Compile-time settings shared by the game: content asset paths, window size, population and DNA
 * sizing, timer delays in milliseconds for Board's System.Timers timers, mutation odds and
 * save-button placement.
 */
using System;

namespace TicTacToe_Player_VS_AI
{
    class GameConstants
    {
        //Assets
        public const string XSpriteName                 = "Graphics\\X mark";
        public const string OSpriteName                 = "Graphics\\circle";
        public const string PointerSpriteName           = "Graphics\\pointer";
        public const string BoardSpriteName             = "Graphics\\board";
        public const string SpriteFontName              = "Fonts\\Arial20";
        public const string SaveFileLocation            = "SaveFile.txt";

        //Window Dimensions
        public const int WindowWidth                    = 500;
        public const int WindowHeight                   = 500;

        //Game Initialization
        public const int GeneSize                       = 5;
        public const float WinOrLooseTextX              = 0;
        public const float WinOrLooseTextY              = 0;
        /// <summary>
        /// Milliseconds the result text stays up before the board resets.
        /// </summary>
        public const int ResultTextReadTime             = 2000;
        public const int GameTimerLength                = 500;
        public const int WinTimerLength                 = 1000;
        /// <summary>
        /// When true, a tie records the individual as a winner for breeding.
        /// </summary>
        public const Boolean DoesTieCount               = true;

        //Mutation
        public const int MutationChance                 = 5;
        public const int MaxMutationSeverity            = 7;

        //Save Button
        public const int SaveButtonX                    = 200;
        public const int SaveButtonY                    = 450;
        public const int SaveButtonWidth                = 50;
        public const int SaveButtonHeight               = 25;
    }
}
