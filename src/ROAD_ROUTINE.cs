/*
 * Scrolls the road texture vertically, with an offset equal to elapsed time times SCROLLING.
 */
using UnityEngine;

public class ROAD_ROUTINE : MonoBehaviour {

    public float SCROLLING;
    private Vector2 ROAD_VECTOR; 

	void Update () {

        ROAD_VECTOR = new Vector2(0,Time.time * SCROLLING);

        GetComponent<Renderer>().material.mainTextureOffset = ROAD_VECTOR;
	}
}
