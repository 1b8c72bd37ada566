namespace Classes
{
    /// <summary>
    /// Has the lowest life in the roster but the lowest miss chance.
    /// </summary>
    public class Tesla : Character
    {
        /// <summary>
        /// Shot size 0 is the smallest in the roster, compared with Kelly's 4.
        /// </summary>
        public Tesla() : 
           base("Tesla",     // Name
                      6.0f,     // Basic Waveshot damage
                      9.0f,     // Advanced damage
                      30.0f,  // Life
                      WaveType.ENERGY, // Waveshot type
                      0, // Waveshot size
                      0.1f, // Probability of missing an attack
                      0.45f) // Probability of a critical strike
                      
        {
            
        }
    }
}
