using UnityEngine;

/// <summary>
/// Pulses the sprite's alpha between 0 and 1 while play is set. Each frame moves alpha by segundos,
/// so with 0.01 a full fade in and out takes about 200 frames.
/// </summary>
public class MarkAction : MonoBehaviour
{
	public float time;
	public bool ShadeIn;
	public bool play;
	public UISprite imagen;
	public float segundos = 0.01f;
	public Vector3 position = Vector3.zero;

	// Update is called once per frame
	private void Update ()
	{
		if (imagen != null && play) {	
			time += Time.deltaTime;
			// Reaching either bound reverses the direction, so alpha overshoots a bound by at most
			// one step.
			if (imagen.alpha >= 1f) {
				ShadeIn = false;
			}
			if (imagen.alpha <= 0f) {
				ShadeIn = true;
			}
			if (ShadeIn) {
				imagen.alpha += segundos;
			} else {
				imagen.alpha -= segundos;
			}			
		}
	}
	
	void Start ()
	{
		//Busca si existe el UISprite en este objeto y si lo tiene lo utilizaremos posteriormente.
		if (transform.gameObject.GetComponent<UISprite> () != null) {
			imagen = transform.gameObject.GetComponent<UISprite> ();
		}
	}
	
}
