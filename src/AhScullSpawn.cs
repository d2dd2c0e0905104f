/*
 * Hands out five pooled skull objects from a single spawn point. Attack enables the first inactive
 * slot in order 0 to 4 and moves it to spawnpoint. It also disables the next slot in the ring, so
 * the following Attack finds that slot free. Slot 4 wraps around to slot 0.
 */
using UnityEngine;

public class AhScullSpawn : MonoBehaviour {


    public Transform spawnpoint;
    public GameObject[] all_objects = new GameObject[5];


    private void OnEnable()
    {
        foreach (GameObject all_object in all_objects)
        {
            if (all_object != null)
                all_object.SetActive(false);
        }
    }

    /// <summary>
    /// Reads indexes 0 to 4 directly, so the array needs at least five non-null entries, even
    /// though the loops skip nulls. If all five are active, nothing spawns.
    /// </summary>
    public void Attack()
    {
       if(all_objects[0].activeInHierarchy == false)
        {
            all_objects[0].SetActive(true);
            all_objects[1].SetActive(false);
            // The skull's OnEnable has already set its launch push and timer when it is moved
            // here; the move does not reset them.
            all_objects[0].transform.position = spawnpoint.position;
        }
       else if(all_objects[1].activeInHierarchy == false)
        {
            all_objects[1].SetActive(true);
            all_objects[2].SetActive(false);
            all_objects[1].transform.position = spawnpoint.position;
        }
       else if (all_objects[2].activeInHierarchy == false)
        {
            all_objects[2].SetActive(true);
            all_objects[3].SetActive(false);
            all_objects[2].transform.position = spawnpoint.position;
        }
       else if(all_objects[3].activeInHierarchy == false)
        {
            all_objects[3].SetActive(true);
            all_objects[4].SetActive(false);
            all_objects[3].transform.position = spawnpoint.position;
        }
       else if(all_objects[4].activeInHierarchy == false)
        {
            all_objects[4].SetActive(true);
            // Disabling slot 0 closes the ring: after five attacks the sixth one reuses slot 0 and
            // disables slot 1.
            all_objects[0].SetActive(false);
            all_objects[4].transform.position = spawnpoint.position;
        }

    }

    public void TurnOff()
    {
        foreach (GameObject all_object in all_objects)
        {
            if (all_object != null)
                all_object.SetActive(false);
        }
    }
}
