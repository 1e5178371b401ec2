/*
 * Runs the title screen: it shows English instructions on non-Spanish systems, and once Enciende
 * is called it fades the engine sound in and loads the main scene on the next key press.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Iniciar : MonoBehaviour
{
    AudioSource sonido;
    bool EncenderMotor;
    public Text txtIniciar;
    public void Awake()
    {
        sonido = GetComponent<AudioSource>();
    }
    public void Start()
    {
		if (Application.systemLanguage != SystemLanguage.Spanish) 
        {
            txtIniciar.text = "hold a button to go up\nand release it to go down";
        }
    }
    public void Enciende()
    {
        EncenderMotor = true;
    }
    private void Update()
    {
        if (EncenderMotor)
        {
            // Rises by 0.1 per second; AudioSource clamps volume at 1.
            sonido.volume += Time.deltaTime / 10;
            txtIniciar.gameObject.SetActive(true);
            if (Input.anyKeyDown)
            {
                SceneManager.LoadScene("main");
            }
        }
    }
}
