/*
 * Empty class with only a parameterless constructor and no state.
 */
namespace TicTacToe_Player_VS_AI
{
    class Neuron
    {
        public Neuron()
        {
        }
    }
}
