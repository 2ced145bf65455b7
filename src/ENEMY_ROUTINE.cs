/*
 * Moves a car along its own Y axis each frame and damages the player car on contact: a collision
 * removes crashDamage/5 (8 at the default 40), while a trigger removes the full 40 and destroys
 * this car.
 */
using UnityEngine;


public class ENEMY_ROUTINE : MonoBehaviour {

    public float CivilCarSpeed = 7f, crashDamage = 40f;
    public int direction = -1;

    void Update()
    {

        // Translate works in local space, so a car rotated 180° with direction 1 still moves down
        // the screen.
        transform.Translate(new Vector3(0, direction, 0) * CivilCarSpeed *   Time.deltaTime);

    }

    void OnCollisionEnter2D(Collision2D obj)
    {
        if (obj.gameObject.tag == "PLAYER_CAR")
        {

            obj.gameObject.GetComponent<PLAYER_ROUTINE>().DURABILITY -= crashDamage/5f;
            Debug.Log("ZDERZENIE BOCZNE");
        }
    }

    void OnTriggerEnter2D(Collider2D obj)
    {
        if (obj.gameObject.tag == "PLAYER_CAR")
        {
            obj.gameObject.GetComponent<PLAYER_ROUTINE>().DURABILITY -= crashDamage;
            Debug.Log("ZDERZENIE CZOŁOWE");
            Destroy(gameObject);
        }

        else if(obj.gameObject.tag == "ENEMY_CAR_END"){

            Destroy(gameObject);

            }


    }

}
