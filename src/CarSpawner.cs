/*
 * Spawns a random car prefab at this position on a timer and hands it this spawner's path to
 * follow.
 */
using UnityEngine;
using PathCreation;
using PathCreation.Examples;

public class CarSpawner : MonoBehaviour
{
    public float spawnRate;
    public GameObject[] carPrefabs;
    public PathCreator pathCreator;
    private float spawnRateTimer;

    // Update is called once per frame
    private void Update()
    {
        spawnRateTimer += Time.deltaTime;

        // The first gap is the inspector's spawnRate; after each spawn the timer resets and the
        // next gap is random between 0.6 and 1.6 seconds.
        if(spawnRateTimer >= spawnRate)
        {
            GameObject car = Instantiate(carPrefabs[Random.Range(0, carPrefabs.Length)], transform.position, Quaternion.identity);

            car.GetComponent<PathFollower>().pathCreator = pathCreator;

            spawnRateTimer = 0;
            spawnRate = Random.Range(0.6f, 1.6f);
        }
    }
}
