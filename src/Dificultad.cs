/*
 * Difficulty levels, from easiest to hardest.
 */
#region Enums

public enum Dificultad
{
    Facil,
    Normal,
    Dificil
}

#endregion
