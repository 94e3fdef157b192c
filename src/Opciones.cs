/// <summary>
/// Holds user settings as public fields whose defaults turn on effects, transitions, sounds and
/// music, with both volumes at 0.5.
/// </summary>
public class Opciones {
	public bool Acelerometro;
	public bool Effects = true;
	public bool Transitions = true;
	public bool FxSounds = true;
	public bool Music = true;
	public float FxVolume = 0.5f;
	public float MusicVolume = 0.5f;
	public Dificultad Dificultad = Dificultad.Normal;
	public TipoDado tipoDado;
	public bool SetBloqueadoDisponible = true;
	public TipoJuego tipoJuego ;
	public bool Orden;
}
