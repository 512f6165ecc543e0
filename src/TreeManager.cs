using UnityEngine;

public class TreeManager : MonoBehaviour
{
    public int spawnLimit;
    public SpawnCoconuts[] spawners;
    
    // Use this for initialization
    void Start () 
	{
        // Reaches only this object and its children, while spawners are gathered from the whole
        // scene.
        gameObject.BroadcastMessage(Literals.SetSpawnLimit, spawnLimit);
        spawners = FindObjectsOfType(typeof(SpawnCoconuts)) as SpawnCoconuts[];
    }
    
    // Update is called once per frame
    void Update () 
	{
	}

    public int CountCoconuts()
    {
        // Assumes every spawner reaches spawnLimit. For example, 4 spawners with a limit of 5 give
        // 20.
        return spawners.Length * spawnLimit;
    }
}
