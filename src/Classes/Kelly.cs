namespace Classes
{
    /// <summary>
    /// Shares the PHYSICAL wave type with Mercalli but has a larger shot size.
    /// </summary>
    public class Kelly : Character
    {
        /// <summary>
        /// Both probabilities are fractions of one, so 0.9f means a 90% critical chance.
        /// </summary>
        public Kelly() :
           base("Kelly",     // Name
                      9.0f,     // Basic Waveshot damage
                      12.0f,     // Advanced damage
                      50.0f,    // Life
                      WaveType.PHYSICAL, // Waveshot type
                      4,        // Waveshot size
                      0.4f, // Probability of missing an attack
                      0.9f)   // Probability of a critical strike
        {

        }
    }
}
