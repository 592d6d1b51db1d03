using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class shooting : MonoBehaviour
{
    public Transform firingPoint;
    public GameObject bullet;
    private bool shooter = false;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void FixedUpdate() {
        //left click = 0, right click is 1, etc etc
        if (Input.GetMouseButton(0)) {
            // The flag keeps a single coroutine running, so holding the button never stacks shots.
            if (!shooter){
                StartCoroutine(ShotDelay());
            }
        }
    }
    /// <summary>
    /// Waits delay before and after each shot, so the fire rate is one shot per 0.2 seconds.
    /// </summary>
    IEnumerator ShotDelay()
    {
        shooter = true;
        //wait for delay duration
        yield return new WaitForSeconds(delay);
        //shoot
        Shoot();
        yield return new WaitForSeconds(delay);
        shooter = false;
    }

    void Shoot() { 
        GameObject bul = Instantiate(bullet, firingPoint.position, firingPoint.rotation);
        // Impulse applies the whole force once along the firing point's up axis.
        bul.GetComponent<Rigidbody2D>().AddForce(firingPoint.up * bulletForce, ForceMode2D.Impulse);
    }

    float bulletForce = .005f;
    float delay = .1f;
}
