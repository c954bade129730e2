/*
 * Drives MiPosicion, lantern and Escena.Main through the UnityEngine classes by setting
 * Input.Pulsadas and GUI.Clic per frame, then reads results from object positions, captured
 * console output and PlayerPrefs.txt. The constructor clears that static state before each test,
 * because xUnit makes a new instance for every test. Helpers build objects at a position, capture
 * console output, run one Update-then-OnGUI frame and compare positions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// One class: the engine stand-in's keys, click and PlayerPrefs.txt are shared state.
/// </summary>
public class PruebasEscena
{
	public PruebasEscena()
	{
		// File.Delete does nothing when the file is absent, so each test starts with empty
		// PlayerPrefs and HasKey sees only its own writes.
		File.Delete("PlayerPrefs.txt");
		Input.Pulsadas.Clear();
		GUI.Clic = null;
	}

	private static GameObject En(float x, float y, float z)
	{
		GameObject objeto = new GameObject();
		objeto.transform.position = new Vector3 { x = x, y = y, z = z };
		return objeto;
	}

	private static string Salida(Action accion)
	{
		TextWriter antes = Console.Out;
		StringWriter escrito = new StringWriter();
		Console.SetOut(escrito);
		try
		{
			accion();
		}
		finally
		{
			// Restoring in finally keeps later output on the real console even when the action
			// throws.
			Console.SetOut(antes);
		}
		return escrito.ToString();
	}

	private static void Cuadro(MiPosicion posicion, params KeyCode[] teclas)
	{
		// Replacing the set drops the previous frame's keys; GUI.Clic is not reset here, so a
		// click set beforehand applies to this frame.
		Input.Pulsadas = new HashSet<KeyCode>(teclas);
		posicion.Update();
		posicion.OnGUI();
	}

	private static void Igual(float x, float y, float z, GameObject objeto)
	{
		// Comparing tuples reports all three coordinates in one failure, with exact float
		// equality.
		Assert.Equal((x, y, z), (objeto.transform.position.x, objeto.transform.position.y, objeto.transform.position.z));
	}

	[Fact]
	public void LaEscenaGuardaCargaYApagaLaLuz()
	{
		TextReader entradaAntes = Console.In;
		Console.SetIn(new StringReader("mover 1 2 3\nG\nmover 5 5 5\nC\nF\n"));
		string[] lineas;
		try
		{
			// Trim drops the final newline so Split yields no empty last entry; Main prints its
			// "Jugador" line last in each frame, so lineas[^1] is the report for the final F
			// frame.
			lineas = Salida(() => Escena.Main(new string[0])).Trim().Split('\n');
		}
		finally
		{
			Console.SetIn(entradaAntes);
		}
		Assert.Contains("Posicion guardada", lineas);
		Assert.Contains("Posicion cargada", lineas);
		Assert.Equal("Jugador: 1, 2, 3 | Luz activa: True", lineas[^5]);
		Assert.Equal("Jugador: 1, 2, 3 | Luz activa: False", lineas[^1]);
	}

	[Fact]
	public void GuardarYCargarOtroObjeto()
	{
		MiPosicion posicion = Escena.NuevaPosicion(En(1, 2, 3));
		posicion.ObjetoCargar = En(9, 9, 9);
		posicion.Guardar();
		posicion.Cargar();
		Igual(1, 2, 3, posicion.ObjetoCargar);
	}

	[Fact]
	public void CargarAlInicioSoloSiEstaActivo()
	{
		Escena.NuevaPosicion(En(1, 2, 3)).Guardar();
		MiPosicion sin = Escena.NuevaPosicion(En(7, 7, 7));
		sin.CargarAlInicio = false;
		sin.Start();
		Igual(7, 7, 7, sin.ObjetoCargar);
		MiPosicion con = Escena.NuevaPosicion(En(7, 7, 7));
		con.Start();
		Igual(1, 2, 3, con.ObjetoCargar);
	}

	[Fact]
	public void BorrarQuitaLaPosicion()
	{
		MiPosicion posicion = Escena.NuevaPosicion(En(1, 2, 3));
		posicion.Guardar();
		posicion.Borrar();
		posicion.ObjetoCargar = En(7, 7, 7);
		posicion.Cargar();
		Igual(7, 7, 7, posicion.ObjetoCargar);
	}

	[Theory]
	[InlineData(MiPosicion.MisBotones.P.ArribaIzquierda, 10, 10)]
	[InlineData(MiPosicion.MisBotones.P.ArribaDerecha, 690, 10)]
	[InlineData(MiPosicion.MisBotones.P.AbajoIzquierda, 10, 540)]
	[InlineData(MiPosicion.MisBotones.P.AbajoDerecha, 690, 540)]
	public void ElBotonGuardarEstaEnSuEsquina(MiPosicion.MisBotones.P esquina, float x, float y)
	{
		MiPosicion posicion = Escena.NuevaPosicion(En(1, 2, 3));
		posicion.Botones.Posicion = esquina;
		// GUI.Button hits when x >= rect.x and x < rect.x + width, so for AbajoDerecha the click
		// at 691,541 lands one unit inside a button whose corner is 690,540.
		GUI.Clic = new Vector3 { x = x + 1, y = y + 1 };
		Cuadro(posicion);
		Assert.True(PlayerPrefs.HasKey("Z"));
	}

	[Fact]
	public void SinGuardarNoHayBotonCargar()
	{
		MiPosicion posicion = Escena.NuevaPosicion(En(1, 2, 3));
		GUI.Clic = new Vector3 { x = 700, y = 80 };
		string salida = Salida(() => Cuadro(posicion));
		// GUI.Button prints every button it draws, so a missing "Cargar" label means that button
		// was not drawn.
		Assert.DoesNotContain("Cargar", salida);
	}

	[Fact]
	public void ElTecladoEstaApagadoHastaQueSeActiva()
	{
		MiPosicion apagado = Escena.NuevaPosicion(En(1, 2, 3));
		// A fresh MiTeclado leaves UsarTeclado at false, unlike the one NuevaPosicion sets.
		apagado.Teclado = new MiPosicion.MiTeclado();
		Cuadro(apagado, KeyCode.G);
		Assert.False(PlayerPrefs.HasKey("X"));
		MiPosicion encendido = Escena.NuevaPosicion(En(1, 2, 3));
		encendido.CargarAlInicio = false;
		Assert.Contains("Pulsa la tecla: G para guardar tu posicion", Salida(encendido.Start));
	}

	[Fact]
	public void UsarEsElUltimoConAwake()
	{
		MiPosicion primero = Escena.NuevaPosicion(En(0, 0, 0));
		MiPosicion segundo = Escena.NuevaPosicion(En(0, 0, 0));
		primero.Awake();
		segundo.Awake();
		// Usar is static, so whichever Awake ran last decides it.
		Assert.Same(segundo, MiPosicion.Usar);
	}

	[Fact]
	public void LaLinternaCambiaConF()
	{
		lantern linterna = new lantern();
		linterna.objeto = new GameObject();
		// Pulsadas is not cleared between the two Update calls, so F counts as pressed both times
		// and the light toggles off and back on.
		Input.Pulsadas.Add(KeyCode.F);
		linterna.Update();
		Assert.False(linterna.objeto.activeSelf);
		linterna.Update();
		Assert.True(linterna.objeto.activeSelf);
		Input.Pulsadas = new HashSet<KeyCode> { KeyCode.G };
		linterna.Update();
		Assert.True(linterna.objeto.activeSelf);
	}

	[Fact]
	public void SinGuardarCargarYBorrarAvisanYNoCambianNada()
	{
		MiPosicion posicion = Escena.NuevaPosicion(En(4, 5, 6));
		Assert.Contains("No puedo Cargar mi posicion por que falta Guardar", Salida(posicion.Cargar));
		Assert.Contains("No puedo Borrar mi posicion por que falta Guardar", Salida(posicion.Borrar));
		Igual(4, 5, 6, posicion.ObjetoCargar);
	}

	[Fact]
	public void UnGuardadoParcialNoCuentaYBorrarLoDeja()
	{
		// Only X and Y exist, with no Z, so this is a partial save.
		PlayerPrefs.SetFloat("X", 1);
		PlayerPrefs.SetFloat("Y", 2);
		MiPosicion posicion = Escena.NuevaPosicion(En(4, 5, 6));
		posicion.Cargar();
		Igual(4, 5, 6, posicion.ObjetoCargar);
		posicion.Borrar();
		Assert.True(PlayerPrefs.HasKey("X") && PlayerPrefs.HasKey("Y"));
	}

	[Fact]
	public void ConGYCALaVezSoloGuarda()
	{
		MiPosicion posicion = Escena.NuevaPosicion(En(1, 2, 3));
		posicion.Guardar();
		posicion.ObjetoGuardar.transform.position = new Vector3 { x = 5, y = 5, z = 5 };
		posicion.ObjetoCargar = En(9, 9, 9);
		// G and C pressed in the same frame.
		Cuadro(posicion, KeyCode.G, KeyCode.C);
		Igual(9, 9, 9, posicion.ObjetoCargar);
		Assert.Equal(5f, PlayerPrefs.GetFloat("X"));
	}
}
