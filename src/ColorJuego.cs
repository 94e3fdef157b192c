/*
 * Game colours, listed as enum members.
 */
#region Enums

public enum ColorJuego
{
    Verde,
    Amarillo,
    Azul,
    Rojo,
    Morado,
    Naranja,
	Blanco
}

#endregion
