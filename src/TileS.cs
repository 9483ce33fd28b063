/*
 * Recycles a road tile: when it touches the LimitTile trigger it jumps to GameS.nextTilePos, which
 * then advances by one tile width for the next tile.
 */
using UnityEngine;

public class TileS : MonoBehaviour
{

    GameS gameS;

    void Start()
    {
        gameS = GameObject.FindGameObjectWithTag("GM").GetComponent<GameS>();
    }

    //---move to front
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "LimitTile")
        {
            gameObject.transform.localPosition = new Vector3(0, 0, gameS.nextTilePos);
            gameS.nextTilePosAdd();
        }
    }
}
