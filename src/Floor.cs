using UnityEngine;
public class Floor : MonoBehaviour
{
    [SerializeField] private float speed = 2;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(0, speed*Time.deltaTime, 0);
        if(transform.position.y > 3)
        {
            // Destroy is deferred to the end of the frame, so the parent lookup on the next line
            // still works and each floor leaving the top spawns exactly one replacement.
            Destroy(gameObject);
            transform.parent.GetComponent<FloorManager>().SpawnFloor();
        }
    }
}
