using System;
using UnityEngine;

//Clase que gobierna el panel de puntuaciones.
public class PHud
{
	public int id; //Id Jugador
	public GameObject Panel; //Objeto Panel
	public GameObject Barra; //Objeto Barra
	public GameObject Datos; //Objeto Puntuacion
	public GameObject Nombre; //Objeto Nombre
	public GameObject Porcentaje; //Objeto Porcentaje
	public GameObject Turno; //Objeto Turno
	public Vector3 endPosition; //Hud Move
	public Vector3 startPosition; //HUD Move
	public float hudMovement = 0;
	
	/// <summary>
	/// Looks up the scene objects by id, e.g. id 2 gives "P2", "P2Barra", "P2Datos", "P2Name",
	/// "P2Porc" and "P2Turno". The turn marker starts hidden.
	/// </summary>
	public PHud (int id)
	{
		this.id = id;
		try {
			Panel = GameObject.Find ("P" + id);
			Barra = GameObject.Find ("P" + id + "Barra");
			Datos = GameObject.Find ("P" + id + "Datos");
			Nombre = GameObject.Find ("P" + id + "Name");
			Porcentaje = GameObject.Find ("P" + id + "Porc");
			Turno = GameObject.Find ("P" + id + "Turno");				
			NGUITools.SetActive (Turno, false);
			
		} catch (Exception e) {
			AppScript.Excepcion = e.Message;
		}
	}
	
	//Actualiza el tablero de puntuaciones.
	public void Actualizar (Vector3 pos, string nombre, float porc, int total)
	{
		TextMesh txtNombre;
		TextMesh txtPorc;
		TextMesh txtPunt;

		if (Datos.GetComponent<TextMesh> () != null) {
			txtPunt = Datos.GetComponent<TextMesh> ();
			txtPunt.text = total + " " + Localization.Localize ("Puntos");
		}
		
		//Tanto por ciento.
		if (Porcentaje.GetComponent<TextMesh> () != null) {
			txtPorc = Porcentaje.GetComponent<TextMesh> ();
			// The format keeps two decimals, e.g. 5 becomes "5.00%".
			txtPorc.text = porc.ToString ("##0.00") + "%";
		}
		
		//Nombre jugador.
		if (Nombre.GetComponent<TextMesh> () != null) {
			txtNombre = Nombre.GetComponent<TextMesh> ();
			// Names are cut to 12 characters to fit the panel.
			if (nombre.Length > 12) {
				txtNombre.text = nombre.Substring (0, 12);
			} else {
				txtNombre.text = nombre;
			}			
		}

		//Barra progreso.
		float size;
		float pos_izq;

		// The bar grows from a fixed left edge. At 100% the width is 0.15 and x is 1.75; at 50%
		// the width is 0.075 and x is 1.375.
		size = porc * 0.15f / 100;
		pos_izq = porc * 0.75f / 100;
		// A zero percentage gives a tiny width instead of a zero scale.
		if (size == 0) 
			size = 0.0001f;

		Barra.transform.localScale = new Vector3 (size, 0.1f, 0.02f);
		Barra.transform.localPosition = new Vector3 (pos_izq + 1, 0f, -0.775f);
		
		// The turn marker is left unchanged while Turno is -1.
		if (AppScript.partida.Turno > -1) {
			if (id == AppScript.partida.JugadorActual.Id)
				NGUITools.SetActive (Turno, true);
			else
				NGUITools.SetActive (Turno, false);
		}
	}
	
	//Elimina el HUD
	public void Eliminar ()
	{
		// The panel is moved far off-screen rather than destroyed, so it can be reused.
		Panel.transform.position = new Vector3 (-100f, -100f, -100f);
	}
	
	//Anima la caida de HUD
	public void MoverHud ()
	{
		// A zero endPosition means no move is in progress.
		if (endPosition != Vector3.zero) {
			hudMovement += Time.deltaTime * 1f;
			
			// The move lasts dadoMovementSpeed seconds, and progress is clamped to that value.
			if (hudMovement > AppScript.dadoMovementSpeed)
				hudMovement = AppScript.dadoMovementSpeed;
			if (Panel != null) {								
				float distance = Vector3.Distance (startPosition, endPosition);
				// Adds a semicircular lift on top of the straight line. The lift is 0 at both ends and
				// half the distance at the midpoint. For example, with a distance of 4 and progreso
				// 0.25: distanciaCentro = 1, so plus = sqrt(4 - 1) ≈ 1.73.
				float radio = distance / 2;
				float progreso = hudMovement / AppScript.dadoMovementSpeed;
				float distanciaCentro = (radio) - (progreso * distance);
				if (progreso > 0.5f) {
					distanciaCentro = (progreso * distance) - radio;
				}
				float plus = Math.Abs ((float)Math.Sqrt (radio * radio - distanciaCentro * distanciaCentro));
				Panel.transform.position = Vector3.Lerp (startPosition, endPosition, hudMovement / AppScript.dadoMovementSpeed) + new Vector3 (0, plus, 0);																	
			}

			// The exact comparison holds because of the clamp above. The fields are then reset so
			// the move stops.
			if (hudMovement == AppScript.dadoMovementSpeed) {			
				endPosition = Vector3.zero;
				startPosition = Vector3.zero;
				hudMovement = 0;
			}					
		}
	}
}
