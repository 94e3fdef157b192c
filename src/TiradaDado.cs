/// <summary>
/// The face one die showed in a roll, and how lucky that face was.
/// </summary>
public class TiradaDado
{
	public int Resultado;
	public float Suerte;
}
