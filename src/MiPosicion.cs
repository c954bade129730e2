/*
 * Saves the world position of one object into PlayerPrefs under the keys X, Y and Z, and later
 * moves a second object to that saved position or deletes the saved keys. Each of these three
 * actions can be triggered by on-screen buttons, by configurable keys, or, for loading,
 * automatically at Start. Update works out each frame where the buttons go, from the chosen screen
 * corner, button size and margin, and stores the results in six pixel fields. OnGUI then draws the
 * buttons at those stored coordinates. The load and delete buttons appear only while all three
 * keys exist.
 */
using System;
using UnityEngine;

[Serializable]
public class MiPosicion : MonoBehaviour
{
	[NonSerialized]
	public static MiPosicion Usar;
	public GameObject ObjetoGuardar;
	public GameObject ObjetoCargar;
	public bool CargarAlInicio;
	public MisBotones Botones;
	public MiTeclado Teclado;
	/// <summary>
	/// A1/B1, A2/B2 and A3/B3 hold the x and y pixel positions of the save, load and delete
	/// buttons. Update writes them and OnGUI reads them; until Update runs with buttons shown, they
	/// stay zero.
	/// </summary>
	private int A1;
	private int B1;
	private int A2;
	private int B2;
	private int A3;
	private int B3;

	public MiPosicion() => CargarAlInicio = true;

	public virtual void Awake()
	{
		Usar = this;
	}

	public virtual void Start()
	{
		if (CargarAlInicio)
		{
			Cargar();
		}
		if (Teclado.UsarTeclado)
		{
			Debug.Log("Pulsa la tecla: " + Teclado.TeclaGuardar + " para guardar tu posicion");
			Debug.Log("Pulsa la tecla: " + Teclado.TeclaCargar + " para cargar tu posicion");
			Debug.Log("Pulsa la tecla: " + Teclado.TeclaBorrar + " para borrar tu posicion");
		}
	}

	public virtual void Update()
	{
		if (Botones.MostrarBotones)
		{
			if (Botones.Posicion == MisBotones.P.ArribaIzquierda)
			{
				// With the defaults (margin 10, height 50), the top corners stack the buttons
				// downward at y = 10, 70 and 130.
				A1 = Botones.Distancia;
				B1 = Botones.Distancia;
				A2 = Botones.Distancia;
				B2 = Botones.Distancia * 2 + Botones.Altura;
				A3 = Botones.Distancia;
				B3 = Botones.Distancia * 3 + Botones.Altura * 2;
			}
			else if (Botones.Posicion == MisBotones.P.ArribaDerecha)
			{
				// Right-aligned x leaves one margin to the right edge; for example, with a width
				// of 100 on a 1920-pixel screen, x = 1810.
				A1 = Screen.width - Botones.Anchura - Botones.Distancia;
				B1 = Botones.Distancia;
				A2 = Screen.width - Botones.Anchura - Botones.Distancia;
				B2 = Botones.Distancia * 2 + Botones.Altura;
				A3 = Screen.width - Botones.Anchura - Botones.Distancia;
				B3 = Botones.Distancia * 3 + Botones.Altura * 2;
			}
			else if (Botones.Posicion == MisBotones.P.AbajoIzquierda)
			{
				A1 = Botones.Distancia;
				// Bottom corners stack upward from the bottom edge; for example, on a 1080-pixel
				// screen with the defaults, y = 1020, 960 and 900.
				B1 = Screen.height - Botones.Altura - Botones.Distancia;
				A2 = Botones.Distancia;
				B2 = Screen.height - Botones.Altura * 2 - Botones.Distancia * 2;
				A3 = Botones.Distancia;
				B3 = Screen.height - Botones.Altura * 3 - Botones.Distancia * 3;
			}
			else
			{
				// Reached for AbajoDerecha, the only remaining enum value.
				A1 = Screen.width - Botones.Anchura - Botones.Distancia;
				B1 = Screen.height - Botones.Altura - Botones.Distancia;
				A2 = Screen.width - Botones.Anchura - Botones.Distancia;
				B2 = Screen.height - Botones.Altura * 2 - Botones.Distancia * 2;
				A3 = Screen.width - Botones.Anchura - Botones.Distancia;
				B3 = Screen.height - Botones.Altura * 3 - Botones.Distancia * 3;
			}
		}
		if (Teclado.UsarTeclado)
		{
			// The else-if chain handles at most one key per frame, with save taking priority over
			// load, and load over delete.
			if (Input.GetKeyDown(Teclado.TeclaGuardar))
			{
				Guardar();
			}
			else if (Input.GetKeyDown(Teclado.TeclaCargar))
			{
				Cargar();
			}
			else if (Input.GetKeyDown(Teclado.TeclaBorrar))
			{
				Borrar();
			}
		}
	}

	public virtual void OnGUI()
	{
		if (Botones.MostrarBotones)
		{
			if (GUI.Button(new Rect(A1, B1, Botones.Anchura, Botones.Altura), Botones.TextoGuardar))
			{
				Guardar();
			}
			// The load and delete buttons are hidden until all three coordinates have been saved.
			if (PlayerPrefs.HasKey("X") && PlayerPrefs.HasKey("Y") && PlayerPrefs.HasKey("Z"))
			{
				if (GUI.Button(new Rect(A2, B2, Botones.Anchura, Botones.Altura), Botones.TextoCargar))
				{
					Cargar();
				}
				if (GUI.Button(new Rect(A3, B3, Botones.Anchura, Botones.Altura), Botones.TextoBorrar))
				{
					Borrar();
				}
			}
		}
	}

	public virtual void Guardar()
	{
		// Overwrites any earlier save. It reads ObjetoGuardar, which may be a different object
		// from the ObjetoCargar that Cargar moves.
		PlayerPrefs.SetFloat("X", ObjetoGuardar.transform.position.x);
		PlayerPrefs.SetFloat("Y", ObjetoGuardar.transform.position.y);
		PlayerPrefs.SetFloat("Z", ObjetoGuardar.transform.position.z);
		Debug.Log("Posicion guardada");
	}

	public virtual void Cargar()
	{
		if (PlayerPrefs.HasKey("X") && PlayerPrefs.HasKey("Y") && PlayerPrefs.HasKey("Z"))
		{
			ObjetoCargar.transform.position = new Vector3 { x = PlayerPrefs.GetFloat("X"), y = PlayerPrefs.GetFloat("Y"), z = PlayerPrefs.GetFloat("Z") };
			Debug.Log("Posicion cargada");
		}
		else
		{
			Debug.Log("No puedo Cargar mi posicion por que falta Guardar");
		}
	}

	public virtual void Borrar()
	{
		// Deletion happens only when all three keys exist; otherwise nothing is removed and a
		// message is logged.
		if (PlayerPrefs.HasKey("X") && PlayerPrefs.HasKey("Y") && PlayerPrefs.HasKey("Z"))
		{
			PlayerPrefs.DeleteKey("X");
			PlayerPrefs.DeleteKey("Y");
			PlayerPrefs.DeleteKey("Z");
			Debug.Log("Posicion borrada");
		}
		else
		{
			Debug.Log("No puedo Borrar mi posicion por que falta Guardar");
		}
	}

	[Serializable]
	public class MisBotones
	{
		public bool MostrarBotones;
		public P Posicion;
		public int Anchura;
		public int Altura;
		public int Distancia;
		public string TextoGuardar;
		public string TextoCargar;
		public string TextoBorrar;

		public MisBotones()
		{
			MostrarBotones = true;
			Posicion = P.ArribaDerecha;
			Anchura = 100;
			Altura = 50;
			Distancia = 10;
			TextoGuardar = "Guardar";
			TextoCargar = "Cargar";
			TextoBorrar = "Borrar";
		}

		[Serializable]
		public enum P
		{
			ArribaIzquierda,
			ArribaDerecha,
			AbajoIzquierda,
			AbajoDerecha
		}
	}

	[Serializable]
	public class MiTeclado
	{
		public bool UsarTeclado;
		public KeyCode TeclaGuardar;
		public KeyCode TeclaCargar;
		public KeyCode TeclaBorrar;

		/// <summary>
		/// UsarTeclado is not set here, so it stays false and keyboard control is off unless it is
		/// enabled elsewhere.
		/// </summary>
		public MiTeclado()
		{
			TeclaGuardar = KeyCode.G;
			TeclaCargar = KeyCode.C;
			TeclaBorrar = KeyCode.B;
		}
	}
}
