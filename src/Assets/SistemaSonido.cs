/*
 * Sound singleton: the engine source plays louder while climbing and quieter otherwise, and on a
 * crash it switches to the non-looping explosion clip.
 */
using UnityEngine;

public class SistemaSonido : MonoBehaviour
{
    public static SistemaSonido instancia;
    public AudioSource miMusica , miSonido;
    public AudioClip explosion;
    public void Awake()
    {
	    instancia = this;
    }
    public void Acelera()
    {
	    miSonido.volume = 1;
    }
    public void DesAcelera()
    {
	    miSonido.volume = 0.5f;
    }
    public void Explosion()
    {
	    miSonido.clip = this.explosion;
	    miSonido.loop = false;
	    miSonido.volume = 0.5f;
	    miSonido.Play();
    }
}
