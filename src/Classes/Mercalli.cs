namespace Classes
{
    /// <summary>
    /// The lowest life of the PHYSICAL fighters, at 40 against Kelly's 50.
    /// </summary>
    public class Mercalli : Character
    {
        /// <summary>
        /// Values are positional, so swapping the two probability arguments silently changes
        /// behaviour.
        /// </summary>
        public Mercalli() :
           base("Mercalli",     // Name
                      7.0f,     // Basic Waveshot damage
                      10.0f,     // Advanced damage
                      40.0f,    // Life
                      WaveType.PHYSICAL, // Waveshot type
                      2,        // Waveshot size
                      0.5f, // Probability of missing an attack
                      0.7f)   // Probability of a critical strike
        { 

        }
    }   
}
