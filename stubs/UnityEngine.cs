// Stand-in for the game engine, which is a host program and is not rebuilt here: only the members
// that src/ and Escena.cs call. Escena.cs plays the engine's part and sets Input and GUI each frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class MonoBehaviour
	{
	}

	public class GameObject
	{
		public Transform transform = new Transform();
		public bool activeSelf = true;

		public virtual void SetActive(bool valor)
		{
			activeSelf = valor;
		}
	}

	public class Transform
	{
		public Vector3 position;
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public enum KeyCode
	{
		B,
		C,
		F,
		G
	}

	public static class Debug
	{
		public static void Log(object mensaje)
		{
			Console.WriteLine(mensaje);
		}
	}

	public static class Input
	{
		/// <summary>
		/// The keys that went down in this frame, set by the host.
		/// </summary>
		public static HashSet<KeyCode> Pulsadas = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode tecla)
		{
			return Pulsadas.Contains(tecla);
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 600;
	}

	public static class GUI
	{
		/// <summary>
		/// The screen point clicked in this frame (x, y), set by the host; null for no click.
		/// </summary>
		public static Vector3? Clic;

		public static bool Button(Rect rect, string texto)
		{
			Console.WriteLine("[" + texto + "] " + rect.x + "," + rect.y + " " + rect.width + "x" + rect.height);
			return Clic is Vector3 punto && punto.x >= rect.x && punto.x < rect.x + rect.width && punto.y >= rect.y && punto.y < rect.y + rect.height;
		}
	}

	/// <summary>
	/// Kept in PlayerPrefs.txt in the working folder, one "key=value" line each, written on each
	/// change.
	/// </summary>
	public static class PlayerPrefs
	{
		private const string Archivo = "PlayerPrefs.txt";

		private static Dictionary<string, float> Leer()
		{
			Dictionary<string, float> valores = new Dictionary<string, float>();
			if (File.Exists(Archivo))
			{
				foreach (string linea in File.ReadAllLines(Archivo))
				{
					string[] partes = linea.Split('=');
					valores[partes[0]] = float.Parse(partes[1], CultureInfo.InvariantCulture);
				}
			}
			return valores;
		}

		private static void Escribir(Dictionary<string, float> valores)
		{
			File.WriteAllLines(Archivo, valores.Select(par => par.Key + "=" + par.Value.ToString(CultureInfo.InvariantCulture)));
		}

		public static bool HasKey(string clave)
		{
			return Leer().ContainsKey(clave);
		}

		public static float GetFloat(string clave)
		{
			Leer().TryGetValue(clave, out float valor);
			return valor;
		}

		public static void SetFloat(string clave, float valor)
		{
			Dictionary<string, float> valores = Leer();
			valores[clave] = valor;
			Escribir(valores);
		}

		public static void DeleteKey(string clave)
		{
			Dictionary<string, float> valores = Leer();
			valores.Remove(clave);
			Escribir(valores);
		}
	}
}
