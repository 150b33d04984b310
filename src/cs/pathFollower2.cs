/*
 * Moves the object at a fixed speed along a looping list of waypoints, turning to face each
 * target. Colliding with a Player-tagged object stops it and sets the Animator's is_death flag,
 * and char_walk restores both 15 seconds later.
 */
using UnityEngine;

public class pathFollower2 : MonoBehaviour
{
    public Transform[] path;

    [HideInInspector]
    public float speed;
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

        
        transform.position = Vector3.MoveTowards(transform.position, path[currentPoint].position, Time.deltaTime * speed);
        transform.LookAt(path[currentPoint]);

        // The distance is measured before the move, so the index advances the frame after the
        // object comes within 0.5 units, then wraps to 0 past the last waypoint.
        if (distanceToWaypoint.magnitude < reachDistance)
        {
            currentPoint++;
        }
        if (currentPoint >= path.Length)
        {
            currentPoint = 0;
        }
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Player")
        {
            speed = 0;
            Invoke("char_walk", 15f);
            gameObject.GetComponent<Animator>().SetBool("is_death", true);
        }
    }

    void char_walk()
    {
        gameObject.GetComponent<Animator>().SetBool("is_death", false);
        speed = 0.5f;
    }
}
