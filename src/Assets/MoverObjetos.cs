/*
 * Sets each obstacle's velocity every frame to the controller's current scroll speed, or stops it
 * once the game is over.
 */
using UnityEngine;

public class MoverObjetos : MonoBehaviour {

	public Rigidbody2D rb2d;

	private void Awake()
	{
		rb2d = GetComponent<Rigidbody2D>();
	}

	private void Update()
	{
        if (Controlador.instancia.GameOver)
        {
            rb2d.velocity = Vector2.zero;
        }
        else
        {
            rb2d.velocity = new Vector2(Controlador.instancia.Velocidad, 0);
        }
    }
}
