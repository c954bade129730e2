using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part for one MiPosicion and one lantern, one frame for each line
/// of standard input.
/// </summary>
public class Escena
{
	public static void Main(string[] args)
	{
		GameObject jugador = new GameObject();
		GameObject luz = new GameObject();
		MiPosicion posicion = NuevaPosicion(jugador);
		if (args.Length > 0)
		{
			posicion.Botones.Posicion = Enum.Parse<MiPosicion.MisBotones.P>(args[0]);
		}
		lantern linterna = new lantern();
		linterna.objeto = luz;
		posicion.Awake();
		posicion.Start();
		linterna.Start();
		string linea;
		while ((linea = Console.ReadLine()) != null)
		{
			string[] partes = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			Input.Pulsadas.Clear();
			GUI.Clic = null;
			if (partes.Length == 4 && partes[0] == "mover")
			{
				jugador.transform.position = new Vector3 { x = Numero(partes[1]), y = Numero(partes[2]), z = Numero(partes[3]) };
			}
			else if (partes.Length == 3 && partes[0] == "clic")
			{
				GUI.Clic = new Vector3 { x = Numero(partes[1]), y = Numero(partes[2]) };
			}
			else if (partes.Length == 1 && Enum.TryParse(partes[0], out KeyCode tecla))
			{
				Input.Pulsadas.Add(tecla);
			}
			posicion.Update();
			linterna.Update();
			posicion.OnGUI();
			Vector3 lugar = jugador.transform.position;
			Console.WriteLine("Jugador: " + lugar.x + ", " + lugar.y + ", " + lugar.z + " | Luz activa: " + luz.activeSelf);
		}
	}

	/// <summary>
	/// Fills a MiPosicion as the engine's inspector would: one object both saved and loaded, the
	/// default buttons, and the keys on.
	/// </summary>
	public static MiPosicion NuevaPosicion(GameObject jugador)
	{
		MiPosicion posicion = new MiPosicion();
		posicion.ObjetoGuardar = jugador;
		posicion.ObjetoCargar = jugador;
		posicion.Botones = new MiPosicion.MisBotones();
		posicion.Teclado = new MiPosicion.MiTeclado();
		posicion.Teclado.UsarTeclado = true;
		return posicion;
	}

	private static float Numero(string texto)
	{
		return float.Parse(texto, CultureInfo.InvariantCulture);
	}
}
