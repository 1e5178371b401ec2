using System.Globalization;
using System.Linq;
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
		transform?.gameObject.SetActive(helicoptero);
		return transform;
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
}
