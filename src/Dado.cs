/// <summary>
/// One of a player's six dice: its number among them, and the name and material of the die
/// style it is shown with.
/// </summary>
public class Dado
{
	private int numero;
	public int Numero {
		get {
			return numero;
		}
	}
	private string nombre;
	public string Nombre {
		get {
			return nombre;
		}
		set {
			nombre = value;
		}
	}
	private string material;
	public string Material {
		get {
			return material;
		}
		set {
			material = value;
		}
	}

	public Dado (int numero, string nombre, string material)
	{
		this.numero = numero;
		this.Nombre = nombre;
		this.Material = material;
	}
}
