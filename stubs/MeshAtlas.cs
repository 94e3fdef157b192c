// Stand-in for MeshAtlas, a sprite from an atlas drawn on a 3D mesh: it keeps the sprite's name.
// Not the package itself; see README.
using UnityEngine;

public class MeshAtlas : MonoBehaviour
{
	public string spriteName = "";
}
