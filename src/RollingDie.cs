/*
 * Wraps a physics die with its roll state and animates it along an arched hop from startPosition
 * to endPosition. The constructor fetches the Die component and links it back through rollParent,
 * and rolling, value and text read straight from that component. MoverPrefab is driven repeatedly:
 * a non-zero endPosition starts the hop, and once elapsed time reaches AppScript.dadoMovementSpeed
 * the die lands, physics resumes unless it is blocked, and the targets reset to zero.
 */
using System;
using UnityEngine;

public class RollingDie
{
	public GameObject gameObject;
	public Die die;
	public Dado dado;
	public int posicionBloqueo = -1;
	public bool yaMostrado = true;
	public Vector3 spawnPoint;
	public Vector3 force;
	public Vector3 scale;
	public bool blocked;
	public bool selected;
	public GameObject halo;
	public GameObject texto;
	/// <summary>
	/// Vector3.zero here means no move is pending, and MoverPrefab does nothing while it holds.
	/// </summary>
	public Vector3 endPosition;
	public Vector3 startPosition;
	public Vector3 lastPosition;
	public float dadoMovement = 0f;
	public bool reorden;
	public bool haParado = false;
	
	public RollingDie (GameObject gameObject, Dado dado, Vector3 scale, Vector3 spawnPoint, Vector3 force)
	{
		this.gameObject = gameObject;
		this.dado = dado;
		this.spawnPoint = spawnPoint;
		this.force = force;
		this.scale = scale;
		die = (Die)(this.gameObject.GetComponent(typeof(Die)));
		die.rollParent = this;
		endPosition = Vector3.zero;
		startPosition = Vector3.zero;
		lastPosition = Vector3.zero;
	}

	public bool rolling {
		get { return die.rolling; }
	}
	
	public int value {
		get { return die.value; }
	}
	
	public string text
	{
		get { return die.text; }
	}

	public void MoverPrefab()
	{
		if (endPosition != Vector3.zero) {
			dadoMovement += Time.deltaTime * 1.0f;
			// Clamping to exactly dadoMovementSpeed is what lets the later equality test detect
			// arrival.
			if (dadoMovement > AppScript.dadoMovementSpeed){
				dadoMovement = AppScript.dadoMovementSpeed;
			}

			if(gameObject != null) {
				float distanciatotal = Vector3.Distance(startPosition, endPosition);
				float radio = distanciatotal / 2;
				float progreso = dadoMovement / AppScript.dadoMovementSpeed;

				// This is the distance from the path midpoint. With a distance of 4 and progress
				// 0.75, it is 3 - 2 = 1.
				float distanciaCentro = radio - progreso*distanciatotal;
				if(progreso>0.5f){
					distanciaCentro = progreso*distanciatotal - radio;
				}
				// Arc height is the semicircle ordinate over a diameter equal to the path length.
				// With a distance of 4 and progress 0.25, radio=2 and distanciaCentro=1, so
				// h=sqrt(4-1)≈1.73. At both ends h is 0, and it peaks at radio halfway.
				float h = System.Math.Abs((float)System.Math.Sqrt(radio*radio - distanciaCentro*distanciaCentro));
				gameObject.transform.position = Vector3.Lerp(startPosition, endPosition, dadoMovement / AppScript.dadoMovementSpeed) + new Vector3(0, h, 0);
			}

			if (dadoMovement == AppScript.dadoMovementSpeed) {
				if (!blocked && gameObject != null && gameObject.rigidbody != null) {
					gameObject.rigidbody.isKinematic = false;
					gameObject.rigidbody.WakeUp();
				}
				// During a reorder, lastPosition keeps its earlier value. Otherwise it records
				// where the die came from.
				if (!reorden)
					lastPosition = startPosition;
				
				Utilidades.CrearEfecto("FichaAvance", endPosition);
				
				Sonido.sonarFX(14);
				
				endPosition = Vector3.zero;
				startPosition = Vector3.zero;
				
				reorden = false;
				
				dadoMovement = 0f;
			}
		}

	}

	public void AddRandomForce() {
		// The impulse is 20 upward plus 0 to 20 sideways on x and z, in the die's local frame.
		this.die.rigidbody.AddRelativeForce(new Vector3(UnityEngine.Random.value*20, 20, UnityEngine.Random.value*20), ForceMode.Impulse);
		this.die.transform.Rotate(new Vector3(UnityEngine.Random.value * 360, UnityEngine.Random.value * 360, UnityEngine.Random.value * 360));
		this.die.rigidbody.AddTorque
			(new Vector3(UnityEngine.Random.value, UnityEngine.Random.value, UnityEngine.Random.value), ForceMode.Impulse);
	}
	
	public void ReRoll () {
		// Dice with an empty Nombre or a blocked state are skipped. Otherwise the global
		// nuevaTirada flag is raised.
		if(this.dado.Nombre != string.Empty && !this.blocked) {
			this.yaMostrado=true;
			this.haParado = false;
			this.AddRandomForce();
			Dice.nuevaTirada = true;
		}
	}
}
