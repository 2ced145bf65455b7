/*
 * Steers the player car sideways from the Horizontal input axis, clamping x to the road, and
 * starts DURABILITY at MAX_DURABILITY so other scripts can reduce it.
 */
using UnityEngine;

public class PLAYER_ROUTINE : MonoBehaviour {

    public float DURABILITY, MAX_DURABILITY = 300, PlayerHorizontalSpeed=2f;
    private Vector3 carPosition;

	void Start () {
        carPosition = gameObject.transform.position;
        DURABILITY = this.MAX_DURABILITY;
	}
	void Update () {

        carPosition.x += (Input.GetAxis("Horizontal") * PlayerHorizontalSpeed * Time.deltaTime);
        carPosition.x = Mathf.Clamp(carPosition.x, -2.43f, 2.36f);
        gameObject.transform.position = carPosition;
	}
}
