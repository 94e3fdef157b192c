/// <summary>
/// Holds one piece of text paired with a ColorJuego, set through the constructor or the two
/// properties.
/// </summary>
public class Mensaje
{
	private string texto;
	public string Texto {
		get {
			return texto;
		}
		set {
			texto = value;
		}
	}
	private ColorJuego color;
	public ColorJuego Color {
		get {
			return color;
		}
		set {
			color = value;
		}
	}
	
	public Mensaje ()
	{
	}
	
	public Mensaje (string texto, ColorJuego col)
	{
		this.Texto = texto;
		this.Color = col;
	}
}
