using UnityEngine;

namespace Classes
{
    /// <summary>
    /// Fixed stats with no state of its own, so every instance is an identical fighter.
    /// </summary>
    public class Deadmau5 : Character
    {
        /// <summary>
        /// Argument order must follow the Character constructor; the two probabilities sit last,
        /// miss before critical.
        /// </summary>
        public Deadmau5() :
           base("Deadmau5",     // Name
                      4.0f,     // Basic Waveshot damage
                      9.0f,     // Advanced damage
                      50.0f,    // Life
                      WaveType.MUSIC, // Waveshot type
                      1,        // Waveshot size
                      0.2f, // Probability of missing an attack
                      0.3f) // Probability of a critical strike
        {

        }
    }
}
