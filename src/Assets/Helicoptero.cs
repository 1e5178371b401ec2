/*
 * Flies the helicopter from held input and ends the game on impact. While it is intact, holding
 * any key lifts it with a growing speed and a nose-up tilt, and releasing drops the upward speed
 * and tilts it down. Any collision breaks it for good.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Helicoptero : MonoBehaviour {

    public GameObject ExplosionPrefab1, ExplosionPrefab2;
    private GameObject EP1, EP2;

    Rigidbody2D rb2d;
    Animator anim;
    float upForce, Giro;
    bool estaRoto;
    public void Awake()
    {
        rb2d = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
    }
    // Update is called once per frame
    public void LateUpdate () {
        if (!estaRoto) 
        {
			if (Input.anyKey) 
            {
                SistemaSonido.instancia.Acelera();
				rb2d.velocity = new Vector2 (0, upForce);
				// Lift rises by 0.15 per frame to a cap of 6.5, so it takes about 44 frames to
				// reach full speed.
				upForce += 0.15f;
				if (upForce > 6.5f) 
                {
					upForce = 6.5f;
				}
				transform.rotation = Quaternion.Euler (0, 0, Giro);
				Giro += 1.5f;
				if(Giro>15)
				{
					Giro = 15;
				}
			}
            else 
            {
                SistemaSonido.instancia.DesAcelera();
				upForce = 0;
				transform.rotation = Quaternion.Euler (0, 0, Giro);
				Giro--;
				if(Giro<-15)
				{
					Giro = -15;
				}
			}
		}
    }

    public void OnCollisionEnter2D(Collision2D collision)
    {
        // Animation and explosions happen once; later collisions still call Perdiste and stop the
        // body.
        if (!estaRoto) 
        {
            anim.SetTrigger("SeRompio");
            EP1 = Instantiate(ExplosionPrefab2, transform.position, Quaternion.identity);
            EP2 = Instantiate(ExplosionPrefab1, transform.position, Quaternion.identity);
        }
        estaRoto = true;
        Controlador.instancia.Perdiste();
        rb2d.velocity = Vector2.zero;
    }
}
