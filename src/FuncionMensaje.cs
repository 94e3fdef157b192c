/// <summary>
/// Actions a message dialog can stand for.
/// </summary>
public enum FuncionMensaje
{
    AbandonarJuego,
    CrearNuevoJuego,
    ReiniciarJuego,
    PerderGanar,
    ContinuarPartida,
    Error,
    About
}
