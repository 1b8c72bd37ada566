namespace Classes
{
    /// <summary>
    /// The kind of wave a fighter fires; it also decides which colour of mana the fighter can take.
    /// </summary>
    public enum WaveType
    {
        ENERGY,
        PHYSICAL,
        MUSIC
    }
}
