/*
 * Once no child objects remain, asks the WaveSpawner found at Start to spawn a wave for its level,
 * then destroys itself.
 */
using UnityEngine;

public class Wave : MonoBehaviour
{
    public int level = 1;
    private WaveSpawner waveSpawner;

    private void Start()
    {
        waveSpawner = FindAnyObjectByType<WaveSpawner>();
    }

    private void Update()
    {
        if (transform.childCount == 0)
        {
            waveSpawner.SpawnNewWave(level);
            Destroy(gameObject);
            level += 1;
        }
    }
}
