using UnityEngine;
using UnityEngine.UI;
public class GetScore : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // This copies the FloorNum text once at Start, so the score shown is whatever that text
        // held when this object was created.
        GetComponent<Text>().text = GameObject.Find("FloorNum").GetComponent<Text>().text;
    }

}
