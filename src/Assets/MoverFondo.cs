/*
 * Scrolls the background one unit slower than the obstacles, wraps it from x -20 back to 20, and
 * stops it when the game ends.
 */
using UnityEngine;

public class MoverFondo : MonoBehaviour {

    Rigidbody2D rb2d;

    public void Awake()
    {
        rb2d = GetComponent<Rigidbody2D>();
    }
    public void Update()
    {
        if (!Controlador.instancia.GameOver)
        {
            if (transform.position.x <= -20)
            {
                transform.position = new Vector3(20, 0, 0);
            }
            rb2d.velocity = new Vector2(Controlador.instancia.Velocidad + 1, 0);
        }
        else
        {
            rb2d.velocity = Vector2.zero;
        }
    }
}
