/*
 * Passes a replay request on to the Player object, found by name.
 */
using UnityEngine;

public class Replay : MonoBehaviour
{
    public void GameReplay()
    {
        GameObject.Find("Player").GetComponent<Player>().Replay();
    }
}
