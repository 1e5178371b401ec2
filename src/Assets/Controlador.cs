/*
 * Holds shared game state reached through the static instancia: it speeds up the scroll each
 * frame, counts distance, and shows current and best scores in Spanish or English. On a loss it
 * saves a new best to PlayerPrefs and allows a scene reload half a second later. Other scripts
 * read GameOver and Velocidad and call AumentarPuntuacion and Perdiste.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Controlador : MonoBehaviour {
    public static Controlador instancia;
    public bool GameOver;
    private bool Ya, Español = true;
    public float Velocidad = -5.0f;
    public Text distanciaText, TextoPerdiste, Reiniciar;
    int DistanciaMax;
    /// <summary>
    /// Starts at -1 so the first spawn shows 0; copiaDistancia keeps a matching string copy that is
    /// raised alongside it.
    /// </summary>
    int Distancia = -1;
    private string copiaDistancia = "-1";
    public void Awake()
    {
        instancia = this;
    }
    // Use this for initialization
    void Start () {
        if (Application.systemLanguage != SystemLanguage.Spanish)
        {
            Español = false;
            TextoPerdiste.text = "Game Over !!!";
            Reiniciar.text = "press any button to retry";
        }
        DistanciaMax = PlayerPrefs.GetInt("Distancia", 0);
        ActualizarPuntos();
    }

    void ActualizarPuntos()
    {
        if (Español)
        {
            distanciaText.text = "Distancia: " + Distancia + " Km\nMejor: " + DistanciaMax + " Km";
        }
        else
        {
            distanciaText.text = "Distances: " + Distancia + " Km\nBest: " + DistanciaMax + " Km";
        }
    }

    // Update is called once per frame
    void Update ()
    {
        if (!GameOver) 
        {
            // Velocity grows more negative by 0.1 per second, so scrolling keeps speeding up until
            // game over.
            Velocidad -= Time.deltaTime / 10;
        }
        if (Ya && GameOver && Input.anyKeyDown) 
        {
            SceneManager.LoadScene("main");
        }
    }
    public void AumentarPuntuacion()
    {
        copiaDistancia = (Convert.ToInt32(copiaDistancia) + 1).ToString();
        Distancia++;
        ActualizarPuntos();
    }

    /// <summary>
    /// Can run on every collision, but only the first call plays the explosion sound. If the
    /// counter and its string copy disagree, both scores are zeroed on screen and nothing is saved.
    /// </summary>
    public void Perdiste()
    {
        if (!GameOver) 
        {
            SistemaSonido.instancia.Explosion();
        }
        GameOver = true;
        if (Distancia == Convert.ToInt32 (copiaDistancia))
        {
            if (Distancia > DistanciaMax)
            {
                DistanciaMax = Distancia;
                PlayerPrefs.SetInt("Distancia", DistanciaMax);
                PlayerPrefs.Save();
            }
            ActualizarPuntos();
        }
        else
        {
            Distancia = 0;
            DistanciaMax = 0;
            ActualizarPuntos();
        }
        StartCoroutine(YaReiniciar());
    }

    IEnumerator YaReiniciar()
    {
        yield return new WaitForSeconds(0.5f);
        TextoPerdiste.gameObject.SetActive(true);
        Ya = true;
    }
}
