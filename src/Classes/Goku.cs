namespace Classes
{
    /// <summary>
    /// Every Goku gets the same fixed stats; edit them here to rebalance the fighter.
    /// </summary>
    public class Goku : Character
    {

        /// <summary>
        /// The probabilities are fractions from 0 to 1, so 0.6f means a 60% miss chance.
        /// </summary>
        public Goku() :
           base("Goku",     // Name
                      10.0f,     // Basic Waveshot damage
                      15.0f,     // Advanced damage
                      70.0f,    // Life
                      WaveType.ENERGY, // Waveshot type
                      3,        // Waveshot size
                      0.6f, // Probability of missing an attack
                      0.9f)   // Probability of a critical strike
        {


        }
    }
}
