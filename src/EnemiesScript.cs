/*
 * Holds an enemy's movement speed as a plain field.
 */
using UnityEngine;

public class EnemiesScript : MonoBehaviour
{
    public float movSpeed;
}
