/*
 * Creates floor copies as children of this object, placing each at height -6 and a random x from
 * -3.8 to 3.8.
 */
using UnityEngine;

public class FloorManager : MonoBehaviour
{
    public GameObject[] floorPrefabs;
    public void SpawnFloor()
    {
        GameObject floor;
        // The integer overload yields 0 to 4, so about one spawn in five uses the second prefab.
        if (Random.Range(0, 5) >= 4)
        {
            floor = Instantiate(floorPrefabs[1], transform);
        }
        else
        {
            floor = Instantiate(floorPrefabs[0], transform);
        }
        floor.transform.position = new Vector3(Random.Range(-3.8f, 3.8f), -6, 0);
    }
}
