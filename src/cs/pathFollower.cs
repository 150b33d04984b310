/*
 * Steers the object's NavMeshAgent through the path waypoints in a repeating loop, facing the
 * current target each frame, and zeroes the shared static speed once the level reports completion.
 */
using UnityEngine;

public class pathFollower : MonoBehaviour
{
    public Transform[] path;

    [HideInInspector]
    public static float speed;
    [HideInInspector]
    private int currentPoint = 0;
    [HideInInspector]
    public float reachDistance = 0.5f;

    private bool is_gunshoot;

    // Use this for initialization
    void Start()
    {
        speed = 0.5f;
    }

    // Update is called once per frame
    void Update()
    {

        Vector3 distanceToWaypoint = path[currentPoint].position - transform.position;

        UnityEngine.AI.NavMeshAgent agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        agent.destination = path[currentPoint].position;
        transform.LookAt(path[currentPoint]);

        // With reachDistance 0.5, a gap of 0.4 advances to the next point; past the last index it
        // wraps to 0.
        if (distanceToWaypoint.magnitude < reachDistance)
        {
            currentPoint++;
        }
        if (currentPoint >= path.Length)
        {
            currentPoint = 0;
        }

        if (n_level_handeling.level_handeling.is_complete)
        {
            speed = 0f;
        }
    }
}
