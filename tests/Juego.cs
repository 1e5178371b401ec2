/*
 * Drives the example's scenes frame by frame through Motor and checks the title text, flight,
 * obstacles and background, distance text, crash and retry, and the saved best distance. The
 * static constructor registers the scenes once for all tests. Each test loads its scene through
 * Escena, which sets the UI culture first, so the language chosen from Application.systemLanguage
 * fits the expected text. Tests share the static Motor state and the PlayerPrefs values, so every
 * test reloads a scene, and the tests that read the best distance set it before loading.
 */
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.Motor;

public class Juego
{
	static Juego() => Programa.Escenas();

	static void Jugar(int cuadros, bool tecla = false)
	{
		for (int i = 0; i < cuadros; i++)
		{
			Cuadro(tecla);
		}
	}

	static string Textos() => string.Join("|", Activos<Text>().Select(t => t.text));

	static Transform Escena(string nombre = "main", bool helicoptero = true, string cultura = "en-US")
	{
		CultureInfo.CurrentUICulture = new CultureInfo(cultura);
		Cargar(nombre);
		Jugar(2);
		var transform = Activos<Helicoptero>().FirstOrDefault()?.transform;
		// A deactivated helicopter drops out of Activos, so it gets no Update, physics or
		// collisions, and the test cannot end in a crash.
		transform?.gameObject.SetActive(helicoptero);
		return transform;
	}

	static void Chocar()
	{
		// With no key held the helicopter falls until GameOver. The cap of 99 frames, about 2 s,
		// ends the loop even if no crash happens.
		for (int i = 0; i < 99 && !Controlador.instancia.GameOver; i++)
		{
			Jugar(1);
		}
	}

	[Fact]
	public void PantallaDeTitulo()
	{
		Escena("inicio");
		Assert.Equal("hold a button to go up\nand release it to go down", Textos());
		Assert.True(Activos<AudioSource>()[0].volume > 0);
		Jugar(1, true);
		Assert.Equal("main", escena);
	}

	[Fact]
	public void Vuelo()
	{
		var helicoptero = Escena();
		var sonido = SistemaSonido.instancia.miSonido;
		// Holding a key for 30 frames (0.6 s) should lift the helicopter above 0.5 with a tilt of
		// 15 and raise the sound volume to 1.
		Jugar(30, true);
		Assert.Equal((true, 15f, 1f), (helicoptero.position.y > 0.5f, helicoptero.rotation.eulerAngles.z, sonido.volume));
		Jugar(35);
		Assert.Equal((true, -15f, 0.5f), (helicoptero.GetComponent<Rigidbody2D>().velocity.y < -1, helicoptero.rotation.eulerAngles.z, sonido.volume));
	}

	[Fact]
	public void ObstaculosYFondo()
	{
		Escena("main", false);
		var obstaculos = Activos<MoverObjetos>();
		var fondo = Activos<MoverFondo>()[0];
		// Placing the background at -20 checks that a single frame carries it back past x 19.9.
		fondo.transform.position.x = -20;
		Jugar(1);
		var posicion = obstaculos[0].transform.position;
		// A squared y of at most 6.25 means the obstacle appears with y between -2.5 and 2.5.
		Assert.True(posicion.x > 9.7f && posicion.y * posicion.y <= 6.25f && fondo.transform.position.x > 19.9f);
		var velocidad = Controlador.instancia.Velocidad;
		Assert.Equal((velocidad, velocidad + 1), (obstaculos[0].rb2d.velocity.x, fondo.GetComponent<Rigidbody2D>().velocity.x));
		Jugar(96);
		Assert.True(obstaculos[1].transform.position.x > 9 && Controlador.instancia.Velocidad < -5.1f);
	}

	[Fact]
	public void Distancia()
	{
		PlayerPrefs.SetInt("Distancia", 4);
		Escena("main", false, "es-ES");
		Jugar(97);
		// 97 frames at 0.02 s (about 1.94 s) should show 1 Km. The best of 4 comes from the
		// PlayerPrefs value set before the scene was loaded.
		Assert.Equal("Distancia: 1 Km\nMejor: 4 Km", Textos());
		Escena();
		Assert.Equal("Distances: 0 Km\nBest: 4 Km", Textos());
	}

	[Fact]
	public void ChoqueYReintento()
	{
		var helicoptero = Escena();
		var objetos = Activos<Transform>().Count;
		Chocar();
		Jugar(24);
		var sonido = SistemaSonido.instancia;
		Assert.Equal("SeRompio", helicoptero.GetComponent<Animator>().disparado);
		// The two extra transforms are the explosion copies made from the two prefab templates.
		Assert.Equal(objetos + 2, Activos<Transform>().Count);
		Assert.True(sonido.miSonido.clip == sonido.explosion && !sonido.miSonido.loop && sonido.miSonido.isPlaying);
		Assert.All(Activos<Rigidbody2D>(), cuerpo => Assert.Equal(0, cuerpo.velocity.x));
		Assert.DoesNotContain("Game Over", Textos());
		Jugar(1);
		Assert.Contains("Game Over", Textos());
		Jugar(1, true);
		Jugar(1);
		Assert.False(Controlador.instancia.GameOver);
	}

	[Fact]
	public void MejorDistancia()
	{
		PlayerPrefs.SetInt("Distancia", 0);
		Escena();
		Controlador.instancia.AumentarPuntuacion();
		Chocar();
		Escena();
		Assert.Equal("Distances: 0 Km\nBest: 1 Km", Textos());
		Chocar();
		Escena();
		// Distancia is a non-public instance field, so reflection sets it to 5 on the current
		// controller before the crash.
		typeof(Controlador).GetField("Distancia", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Controlador.instancia, 5);
		Chocar();
		Assert.Equal(("Distances: 0 Km\nBest: 0 Km", 1), (Textos(), PlayerPrefs.GetInt("Distancia", 0)));
	}
}
