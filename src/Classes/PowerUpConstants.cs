/*
 * Holds power-up amounts as public static integers that any code can read without creating an
 * instance.
 */
namespace Classes
{
    public static class PowerUpConstants
    {
        public static int LIFE_POWER = 10;
        public static int DEATH_POWER = 6;
        public static int RED_MANA = 13;
        public static int GREEN_MANA = 13;
        public static int YELLOW_MANA = 13;
    }
}
