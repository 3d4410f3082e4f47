using UnityEngine;

public class WaveSpawner : MonoBehaviour
{
    public GameObject[] waves;

    // Levels count from 1, so the wave after level n is waves[n].
    public void SpawnNewWave(int level)
    {
        if (level < waves.Length)
        {
            waves[level].GetComponent<Wave>().level = level + 1;
            waves[level].SetActive(true);
        }
    }
}
