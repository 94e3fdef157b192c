/// <summary>
/// Button sets a message dialog can offer.
/// </summary>
public enum TipoMensaje
{
    Ok,
    OkCancel,
    SiNo
}
