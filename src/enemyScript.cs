/*
 * Chases the player along a path from the Seeker. updatePath asks for a route to the player every
 * half second when the last search is done. donePath keeps error-free results and resets to the
 * first waypoint, and FixedUpdate moves toward that waypoint. Touching layer 6 destroys the enemy.
 */
using UnityEngine;
using Pathfinding;

public class enemyScript : MonoBehaviour
{

    float speed = 3f;
    float nextWaypointDist = 1f;

    Path path;
    int currWaypoint = 0;

    Seeker seeker;
    public Rigidbody2D rb;
    Rigidbody2D playerRB;

    Vector2 movement;
    Vector2 player;


    // Start is called before the first frame update
    void Start()
    {
        playerRB = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>();
        seeker = GetComponent<Seeker>();
        rb = GetComponent<Rigidbody2D>();
        InvokeRepeating("updatePath", 0f, .5f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void updatePath() {
        if (seeker.IsDone()) {
            seeker.StartPath(rb.position, playerRB.position, donePath);
        }
    }


    void donePath(Path p) {
        if (!p.error) {
            path = p;
            currWaypoint = 0;
        }
    }
    void FixedUpdate() {
        if (path == null)
        {
            return;
        }

        // Past the last waypoint the enemy stands still until the next path arrives.
        if (currWaypoint >= path.vectorPath.Count) {
            
            return;
        }
        else {

            Vector2 dir = ((Vector2)path.vectorPath[currWaypoint] - rb.position).normalized;
            Vector2 forcedir = dir * speed * Time.fixedDeltaTime;
            rb.MovePosition(rb.position + forcedir);

            float dis = Vector2.Distance(rb.position, path.vectorPath[currWaypoint]);

            // Within 1 unit of the waypoint, the next call aims at the following one.
            if (dis < nextWaypointDist) {
                currWaypoint++;
            }

        }



 
    }

     private void OnCollisionEnter2D(Collision2D collision) {
        if (collision.gameObject.layer == 6) {
         Destroy(gameObject);
        }
    }
}
