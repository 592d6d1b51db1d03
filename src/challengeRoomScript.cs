using UnityEngine;

public class challengeRoomScript : MonoBehaviour
{
    public GameObject[] spawners;
   
    // Start is called before the first frame update
    void Start()
    {
        spawners = GameObject.FindGameObjectsWithTag("Spawner");
    }

    // Update is called once per frame
    void Update()
    {
        //autoquit if escape is pressed
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    void FixedUpdate()
    {
       
        print(getTotalEnemies());
        
        // Tops the room back up by one enemy per physics step until at least four are alive.
        if (getTotalEnemies() < 4)
        {
            // Assumes at least one object tagged Spawner exists; an empty array makes Range return
            // 0 and the index fails.
            spawners[UnityEngine.Random.Range(0, spawners.Length)].GetComponent<spawnerScript>().spawn();
        }



      
    
    }
    int getTotalEnemies(){
         int tot = 0;
        for(int i =0; i<spawners.Length; i++){
            // Destroyed enemies must be pruned first, or dead entries would still be counted.
            spawners[i].GetComponent<spawnerScript>().clearNull();
            tot += spawners[i].GetComponent<spawnerScript>().getEnemyCount();
        }
        return tot;
    }
}
