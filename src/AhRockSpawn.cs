/*
 * Holds a group of rock objects and switches them all on or off together, skipping null entries in
 * every loop. Enabling the spawner hides them all. Attack activates every entry, so each AhRock
 * respawns through its own OnEnable, and TurnOff hides them again.
 */
using UnityEngine;

public class AhRockSpawn : MonoBehaviour {


    public GameObject[] all_objects = new GameObject[1];


    private void OnEnable()
    {
        foreach(GameObject all_object in all_objects)
        {
            if(all_object != null)
            all_object.SetActive(false);
        }
    }

    public void Attack()
    {
        foreach (GameObject all_object in all_objects)
        {
            if (all_object != null)
                all_object.SetActive(true);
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
