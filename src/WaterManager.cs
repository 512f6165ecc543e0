/*
 * When a collider tagged as a coconut enters this trigger, passes that coconut to the
 * SpawnCoconuts on its recorded spawner, which destroys it.
 */
using UnityEngine;

public class WaterManager : MonoBehaviour
{

    void OnTriggerEnter(Collider collider)
    {
        string tag = collider.gameObject.tag;
        if (Literals.Coconut == tag)
        {
            CoconutBehaviour coconut = collider.gameObject.GetComponent<CoconutBehaviour>();
            Transform spawner = coconut.spawner;
            spawner.gameObject.GetComponent<SpawnCoconuts>().DestroyCoconutInWater(collider.gameObject);
        }
    }

    // Update is called once per frame
    void Update () 
    {
    }
}
