// Stand-in for the Unity engine, which cannot run here: the members that the scripts and the example
// call, and Motor, a plain frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
	}

	public struct Vector2
	{
		public float x, y;
		public static Vector2 zero => default;
		public Vector2(float x, float y) => (this.x, this.y) = (x, y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity => default;
		/// <summary>
		/// The angles are stored as given, so Euler(0, 0, -15).eulerAngles.z reads -15 here, while
		/// Unity normalizes it to 345.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
	}

	public class GameObject
	{
		public Transform transform;
		public bool activeSelf = true;
		internal List<Component> componentes = new();
		public GameObject()
		{
			transform = AddComponent<Transform>();
			Motor.nuevos.Add(this);
		}
		public bool activeInHierarchy => activeSelf && (transform.parent?.gameObject.activeInHierarchy ?? true);
		/// <summary>
		/// Only sets the flag; unlike Unity, no OnEnable or OnDisable is called.
		/// </summary>
		public void SetActive(bool valor) => activeSelf = valor;
		public T AddComponent<T>() where T : Component, new()
		{
			var componente = new T { gameObject = this };
			componentes.Add(componente);
			return componente;
		}
		public T GetComponent<T>() => componentes.OfType<T>().FirstOrDefault();
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copia = new GameObject();
			copia.componentes.AddRange(original.componentes.Skip(1).Select(c => (Component)c.MemberwiseClone()));
			copia.componentes.ForEach(c => c.gameObject = copia);
			(copia.transform.position, copia.transform.rotation) = (position, rotation);
			return copia;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;
	}

	public class MonoBehaviour : Component
	{
		internal int fase;
		public void StartCoroutine(IEnumerator rutina) => Motor.Seguir(rutina);
		internal void Enviar(string metodo, params object[] argumentos) =>
			GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, argumentos);
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
	}

	public class BoxCollider2D : Component
	{
		public Vector2 size;
	}

	/// <summary>
	/// Carries no contact data, unlike Unity's Collision2D.
	/// </summary>
	public class Collision2D
	{
	}

	public class Animator : Component
	{
		public string disparado;
		public void SetTrigger(string nombre) => disparado = nombre;
	}

	public class AudioClip
	{
	}

	public class AudioSource : Component
	{
		public float volume;
		public AudioClip clip;
		public bool loop, isPlaying;
		/// <summary>
		/// Only marks the source as playing and makes no sound, unlike Unity.
		/// </summary>
		public void Play() => isPlaying = true;
	}

	public class WaitForSeconds
	{
		internal float segundos;
		public WaitForSeconds(float segundos) => this.segundos = segundos;
	}

	public static class Time
	{
		public static int frameCount;
		/// <summary>
		/// Every frame lasts exactly 0.02 s here, while Unity's deltaTime varies from frame to
		/// frame.
		/// </summary>
		public static float deltaTime => 0.02f;
		public static float time => frameCount * deltaTime;
	}

	public static class Random
	{
		static System.Random azar = new();
		public static float Range(float min, float max) => min + (float)azar.NextDouble() * (max - min);
	}

	public static class Input
	{
		public static bool anyKey, anyKeyDown;
	}

	public enum SystemLanguage
	{
		English, Spanish
	}

	public static class Application
	{
		public static SystemLanguage systemLanguage =>
			CultureInfo.CurrentUICulture.Name.StartsWith("es") ? SystemLanguage.Spanish : SystemLanguage.English;
	}

	public static class PlayerPrefs
	{
		const string archivo = "PlayerPrefs.txt";
		static Dictionary<string, int> valores = File.Exists(archivo)
			? File.ReadAllLines(archivo).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new();
		public static int GetInt(string clave, int defecto) => valores.GetValueOrDefault(clave, defecto);
		public static void SetInt(string clave, int valor) => valores[clave] = valor;
		public static void Save() => File.WriteAllLines(archivo, valores.Select(p => p.Key + "=" + p.Value));
	}

	// Lays out the scenes by name and plays one frame of 1/50 s a call.
	public static class Motor
	{
		public static Dictionary<string, Action> escenas = new();
		public static string escena, siguiente;
		internal static List<GameObject> objetos, nuevos = new();
		static List<(IEnumerator rutina, float hora)> rutinas;
		static HashSet<(BoxCollider2D, BoxCollider2D)> contactos = new();

		public static void Cargar(string nombre)
		{
			(escena, siguiente) = (nombre, null);
			objetos = new();
			nuevos = new();
			rutinas = new();
			escenas[nombre]();
		}

		public static List<T> Activos<T>() => objetos.Where(o => o.activeInHierarchy).SelectMany(o => o.componentes.OfType<T>()).ToList();

		internal static void Seguir(IEnumerator rutina)
		{
			if (rutina.MoveNext())
			{
				rutinas.Add((rutina, Time.time + ((WaitForSeconds)rutina.Current).segundos));
			}
		}

		static void Enviar(string metodo, int fase)
		{
			foreach (var script in Activos<MonoBehaviour>().Where(s => s.fase == fase))
			{
				script.fase = Math.Min(fase + 1, 2);
				script.Enviar(metodo);
			}
		}

		public static void Cuadro(bool tecla)
		{
			(Input.anyKeyDown, Input.anyKey) = (tecla && !Input.anyKey, tecla);
			objetos.AddRange(nuevos);
			nuevos.Clear();
			Enviar("Awake", 0);
			Enviar("Start", 1);
			Enviar("Update", 2);
			Enviar("LateUpdate", 2);
			foreach (var r in rutinas.Where(r => r.hora <= Time.time + 0.001f).ToList())
			{
				rutinas.Remove(r);
				Seguir(r.rutina);
			}
			foreach (var cuerpo in Activos<Rigidbody2D>())
			{
				cuerpo.velocity.y -= 9.81f * cuerpo.gravityScale * Time.deltaTime;
				cuerpo.transform.position.x += cuerpo.velocity.x * Time.deltaTime;
				cuerpo.transform.position.y += cuerpo.velocity.y * Time.deltaTime;
			}
			var cajas = Activos<BoxCollider2D>();
			// Overlapping boxes only produce OnCollisionEnter2D, even when neither box has a
			// Rigidbody2D, and nothing pushes the bodies apart, unlike Unity's physics.
			var ahora = cajas.SelectMany((a, i) => cajas.Skip(i + 1).Where(b => Math.Abs(a.transform.position.x - b.transform.position.x) < (a.size.x + b.size.x) / 2
				&& Math.Abs(a.transform.position.y - b.transform.position.y) < (a.size.y + b.size.y) / 2).Select(b => (a, b))).ToHashSet();
			foreach (var (a, b) in ahora.Except(contactos))
			{
				a.gameObject.componentes.Concat(b.gameObject.componentes).OfType<MonoBehaviour>().ToList().ForEach(s => s.Enviar("OnCollisionEnter2D", new Collision2D()));
			}
			contactos = ahora;
			Time.frameCount++;
			if (siguiente != null)
			{
				Cargar(siguiente);
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string nombre) => Motor.siguiente = nombre;
	}
}
