/*
 * Patrols back and forth between two target objects at the speed from the EnemiesScript on the
 * same object. Start caches components and detaches every descendant except those named Engine.
 * Update moves toward one target until within 0.2 units, then flips movToPointBool to head for the
 * other.
 */
using System.Collections.Generic;
using UnityEngine;

public class Tank : MonoBehaviour
{
    public GameObject movToPointPrefab;

    public GameObject movToPointPrefab2;

    private int movToPoint = -10;

    private int movToPoint2 = 10;

    private bool movToPointBool = true;

    private EnemiesScript enemyStats;

    private Rigidbody2D _rb;

    private void Start()
    {
        _rb = GetComponent<Rigidbody2D>();
        enemyStats = GetComponent<EnemiesScript>();
        // Descendants are gathered before reparenting, so detaching does not change the list being
        // walked.
        foreach (Transform child in GetAllChildrenList(transform))
        {
            if (child.name != "Engine")
            {
                child.SetParent(null);
            }
        }
    }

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
        // True heads for movToPointPrefab and false for movToPointPrefab2. Because it starts true,
        // the first leg goes to movToPointPrefab.
        if (movToPointBool)
        {
            transform.position += (movToPointPrefab.transform.position - transform.position).normalized * Time.deltaTime * enemyStats.movSpeed;
            if ((movToPointPrefab.transform.position - transform.position).magnitude <= 0.2f)
            {
                movToPointBool = false;
            }
        }
        else
        {
            transform.position += (movToPointPrefab2.transform.position - transform.position).normalized * Time.deltaTime * enemyStats.movSpeed;
            if ((movToPointPrefab2.transform.position - transform.position).magnitude <= 0.2f)
            {
                movToPointBool = true;
            }
        }
    }
}
