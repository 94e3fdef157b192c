// Stand-in for the dice package: the list of dice on the table and a die whose physics is a plain
// stand-in. It is compiled with the game's scripts, since a die points back at its RollingDie.
// Not the package itself; see README.
using System.Collections;
using UnityEngine;

public class Dice : MonoBehaviour
{
	/// <summary>The dice on the table, in the order they were put there.</summary>
	public static ArrayList allDice = new ArrayList();
	/// <summary>Raised when a die is thrown.</summary>
	public static bool nuevaTirada;
}

/// <summary>
/// A die that is given a force rolls while its body moves, then settles on a face from
/// Random.Range(1, 7).
/// </summary>
public class Die : MonoBehaviour
{
	public RollingDie rollParent;
	public int value = 1;
	public string text = "1";
	bool girando;

	public bool rolling
	{
		get { return girando || (rigidbody != null && rigidbody.velocity != Vector3.zero); }
	}

	void Update()
	{
		if (rigidbody.velocity != Vector3.zero)
		{
			girando = true;
		}
		else if (girando)
		{
			girando = false;
			value = Random.Range(1, 7);
			text = value.ToString();
		}
	}
}
