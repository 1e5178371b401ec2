/*
 * Recycles a pool of five obstacles: every spawn interval the next one jumps to the right edge at
 * a random height, the index wraps, the interval shrinks and the score rises; spawning halts on
 * game over.
 */
using UnityEngine;

public class AparecerObjetos : MonoBehaviour
{
	public GameObject[] obstaculosPrefab;
	private GameObject[] columns;
	private float timeSinceLastSpawned;
	private int currentColumn = 0;
	private int columnPoolSize=5;
	public float columnMax = 2.5f;
	public float columnMin = -2.5f;
	public float spawnXPos = 10.0f;
	private Vector2 objectPoolPosition = new Vector2(-12.0f, 0.0f);
	private float spawnRate = 2.0f;

	private void Start()
	{
		columns = new GameObject[columnPoolSize];

		for(int i = 0; i < columnPoolSize; i ++)
		{
			// obstaculosPrefab must hold at least five prefabs, one for each pool slot.
			columns[i] = Instantiate(obstaculosPrefab[i], objectPoolPosition, Quaternion.identity);
		}
		// Starting at the full interval makes the first spawn happen on the first Update.
		timeSinceLastSpawned = spawnRate;
	}


	private void Update()
	{
		timeSinceLastSpawned += Time.deltaTime;
		if (!Controlador.instancia.GameOver && timeSinceLastSpawned >= spawnRate) 
		{
			timeSinceLastSpawned = 0;
			float spawnYPos = Random.Range(columnMin, columnMax);

			columns[currentColumn].transform.position = new Vector2(spawnXPos, spawnYPos);

			currentColumn++;
			if(currentColumn == columnPoolSize)
			{
				currentColumn = 0;
			}

			// dificultad higher
			if (spawnRate > 1f && Time.deltaTime < 0.1f) 
			{
				// At 60 fps each spawn trims about 0.05 s, so the interval can dip slightly below
				// 1 s.
				spawnRate -= Time.deltaTime*3;
			}
			Controlador.instancia.AumentarPuntuacion();
		}

	}
}
