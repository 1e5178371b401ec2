// The engine's part: lays out the scenes in code and plays them.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static UnityEngine.Motor;

public static class Programa
{
	/// <summary>
	/// Builds an object that the GameObject constructor has already queued in Motor.nuevos. A
	/// prefab is taken back out of that queue, so it never joins the frame loop and only serves as
	/// a template for Instantiate. A collider is added only for a positive width, and a Rigidbody2D
	/// only when gravedad is 0 or more, so the default -1 leaves the object without a body.
	/// </summary>
	static GameObject Objeto(float x = 0, float y = 0, float ancho = 0, float alto = 0, float gravedad = -1, bool prefab = false)
	{
		var objeto = new GameObject();
		if (prefab)
		{
			nuevos.Remove(objeto);
		}
		objeto.transform.position = new Vector2(x, y);
		if (ancho > 0)
		{
			objeto.AddComponent<BoxCollider2D>().size = new Vector2(ancho, alto);
		}
		if (gravedad >= 0)
		{
			objeto.AddComponent<Rigidbody2D>().gravityScale = gravedad;
		}
		return objeto;
	}

	static Text Texto(string texto, bool visible)
	{
		var componente = Objeto().AddComponent<Text>();
		componente.text = texto;
		// A text made with visible false stays hidden until a script activates it.
		componente.gameObject.SetActive(visible);
		return componente;
	}

	public static void Escenas()
	{
		escenas["inicio"] = () =>
		{
			var iniciar = Objeto().AddComponent<Iniciar>();
			iniciar.gameObject.AddComponent<AudioSource>();
			iniciar.txtIniciar = Texto("mantén pulsado un botón para subir\ny suéltalo para bajar", false);
			iniciar.Enciende();
		};
		escenas["main"] = () =>
		{
			var controlador = Objeto().AddComponent<Controlador>();
			controlador.distanciaText = Texto("", true);
			controlador.TextoPerdiste = Texto("¡¡¡Perdiste!!!", false);
			controlador.Reiniciar = Texto("pulsa cualquier botón para reintentar", true);
			// activeInHierarchy also checks the parent, so the retry line shows only while the
			// lose text is active, even though its own flag is true.
			controlador.Reiniciar.transform.parent = controlador.TextoPerdiste.transform;
			var sonido = Objeto().AddComponent<SistemaSonido>();
			sonido.miMusica = sonido.gameObject.AddComponent<AudioSource>();
			sonido.miSonido = sonido.gameObject.AddComponent<AudioSource>();
			sonido.explosion = new AudioClip();
			sonido.miSonido.loop = true;
			var helicoptero = Objeto(-5, 0, 1, 0.5f, 1);
			helicoptero.AddComponent<Animator>();
			var script = helicoptero.AddComponent<Helicoptero>();
			script.ExplosionPrefab1 = Objeto(prefab: true);
			script.ExplosionPrefab2 = Objeto(prefab: true);
			// Floor and ceiling are 40 by 1 boxes at y -5 and 5 with no body, so physics never
			// moves them.
			Objeto(0, -5, 40, 1);
			Objeto(0, 5, 40, 1);
			// Five obstacle templates of heights 1.5 to 3.5, each a prefab with a box and a
			// zero-gravity body.
			Objeto().AddComponent<AparecerObjetos>().obstaculosPrefab = new[] { 1.5f, 2, 2.5f, 3, 3.5f }
				.Select(alto => Objeto(0, 0, 1, alto, 0, true).AddComponent<MoverObjetos>().gameObject).ToArray();
			Objeto(0, 0, 0, 0, 0).AddComponent<MoverFondo>();
			Objeto(20, 0, 0, 0, 0).AddComponent<MoverFondo>();
		};
	}

	public static void Main()
	{
		Escenas();
		Cargar("inicio");
		string antes = null;
		// Each non-whitespace character plays one frame until Console.Read returns -1 at end of
		// input; '.' means no key is held, and any other character means a key is held.
		for (int tecla; (tecla = Console.Read()) >= 0;)
		{
			if (!char.IsWhiteSpace((char)tecla))
			{
				Cuadro(tecla != '.');
				var textos = string.Join(" | ", Activos<Text>().Select(t => t.text.Replace('\n', ' ')));
				// Prints only when the shown texts change, or every 25 frames (half a second at
				// 0.02 s per frame).
				if (textos != antes || Time.frameCount % 25 == 0)
				{
					Console.WriteLine($"{Time.time:0.00} s {escena}: {textos}" + string.Concat(Activos<Helicoptero>()
						.Select(h => $" | altura {h.transform.position.y:0.00}, giro {h.transform.rotation.eulerAngles.z}")));
				}
				antes = textos;
			}
		}
	}
}
