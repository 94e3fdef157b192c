using UnityEngine;

/// <summary>
/// Where the scores float up over the table: holds the scene's HUDText, set in the scene.
/// </summary>
public class Puntuaciones : MonoBehaviour
{
	public HUDText mText;
}
