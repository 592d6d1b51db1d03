/*
 * Spawns copies of walkerP at this object's position and keeps them in walkers, so callers count
 * live enemies by calling clearNull before getEnemyCount.
 */
using System.Collections.Generic;
using UnityEngine;

public class spawnerScript : MonoBehaviour
{
    public GameObject walkerP;

    public List<GameObject> walkers;
    // Start is called before the first frame update
    void Start()
    {
        walkers = new List<GameObject>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void FixedUpdate() {
    }

    public void spawn(){
        walkers.Add(Instantiate(walkerP, transform.position, transform.rotation));     
    }

    public int getEnemyCount(){
        return walkers.Count;
    }
    
    public void clearNull(){
        for(int i =0; i<walkers.Count; i++){
            if(walkers[i] == null){

                walkers.RemoveAt(i);
                // Stepping back re-checks the index that the next item shifted into after
                // RemoveAt.
                i--;

            }
        }
    }
}
