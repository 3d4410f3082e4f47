/*
 * Moves the object around a closed loop of four target objects at the speed read from the
 * EnemiesScript on the same object. Start caches that component, picks the first target and
 * detaches every descendant except those named SingleEngine, so they no longer follow the body.
 * Each frame, Update steps toward the current target. Once within 0.2 units, it switches to the
 * next target, wrapping from the fourth back to the first.
 */
using System.Collections.Generic;
using UnityEngine;

public class Sprayer : MonoBehaviour
{
    public GameObject movToPointPrefab;

    public GameObject movToPointPrefab2;

    public GameObject movToPointPrefab3;

    public GameObject movToPointPrefab4;

    [SerializeField]
    private GameObject movToPoint;

    private EnemiesScript enemyStats;

    private bool movToPointBool = true;

    private void Start()
    {
        enemyStats = GetComponent<EnemiesScript>();
        movToPoint = movToPointPrefab;
        // The whole descendant list is built before any reparenting, so detaching children cannot
        // disturb the walk. Children of a SingleEngine object are still detached.
        foreach (Transform child in GetAllChildrenList(transform))
        {
            if (child.name != "SingleEngine")
            {
                child.SetParent(null);
            }
        }
    }

    /// <summary>
    /// Depth-first order: each child is followed directly by all of its own descendants.
    /// </summary>
    private List<Transform> GetAllChildrenList(Transform parent)
    {
        List<Transform> list = new List<Transform>();
        foreach (Transform item in parent)
        {
            list.Add(item);
            list.AddRange(GetAllChildrenList(item));
        }

        return list;
    }

    private void Update()
    {
        if (movToPoint == movToPointPrefab)
        {
            // Normalizing the offset makes each step movSpeed times deltaTime whatever the
            // distance. For example, a speed of 5 at 0.02 s per frame moves 0.1 units.
            transform.position += (movToPointPrefab.transform.position - transform.position).normalized * Time.deltaTime * enemyStats.movSpeed;
            if ((movToPointPrefab.transform.position - transform.position).magnitude <= 0.2f)
            {
                movToPoint = movToPointPrefab2;
            }
        }
        else if (movToPoint == movToPointPrefab2)
        {
            transform.position += (movToPointPrefab2.transform.position - transform.position).normalized * Time.deltaTime * enemyStats.movSpeed;
            if ((movToPointPrefab2.transform.position - transform.position).magnitude <= 0.2f)
            {
                movToPoint = movToPointPrefab3;
            }
        }
        else if (movToPoint == movToPointPrefab3)
        {
            transform.position += (movToPointPrefab3.transform.position - transform.position).normalized * Time.deltaTime * enemyStats.movSpeed;
            if ((movToPointPrefab3.transform.position - transform.position).magnitude <= 0.2f)
            {
                movToPoint = movToPointPrefab4;
            }
        }
        else if (movToPoint == movToPointPrefab4)
        {
            transform.position += (movToPointPrefab4.transform.position - transform.position).normalized * Time.deltaTime * enemyStats.movSpeed;
            if ((movToPointPrefab4.transform.position - transform.position).magnitude <= 0.2f)
            {
                movToPoint = movToPointPrefab;
            }
        }
    }
}
