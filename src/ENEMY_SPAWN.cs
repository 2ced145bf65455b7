/*
 * Spawns one enemy car every ENEMY_SPAWN_DELAY seconds at y = 6, in one of three randomly chosen
 * lane x positions. The countdown in Update calls SPAWN_ENEMY, which relies on Start having filled
 * the lane table first.
 */
using UnityEngine;

public class ENEMY_SPAWN : MonoBehaviour {

    public GameObject ENEMY_CAR;
    public float ENEMY_SPAWN_DELAY = 1f;
    private float ENEMY_DELAY;
    private float[] PASY_TAB;


    void Start () {
        PASY_TAB = new float[3];
        PASY_TAB[0] = -2.03f;
        PASY_TAB[1] = -0.07f;
        PASY_TAB[2] = 1.93f;
        ENEMY_DELAY = ENEMY_SPAWN_DELAY;
    }

    void Update () {

        ENEMY_DELAY = ENEMY_DELAY - Time.deltaTime;
        if (ENEMY_DELAY <= 0)
        {

            SPAWN_ENEMY();

            // Resets to the full delay, so any amount by which the timer went below zero is
            // dropped.
            ENEMY_DELAY = ENEMY_SPAWN_DELAY;
        }

    }


    private void SPAWN_ENEMY()
    {
        // The int overload of Random.Range excludes its maximum, so this gives 0, 1 or 2.
        int RANDOM = Random.Range(0, PASY_TAB.Length);

        // Lane 0 gets a rotated, faster oncoming car in place of the plain car below.
        if (RANDOM == 0) //nadjezdza od gory
        {

            GameObject TEMP = Instantiate(ENEMY_CAR, new Vector3(PASY_TAB[RANDOM], 6.0f, 0.0f), Quaternion.Euler(new Vector3(0, 0, 180)));
            TEMP.GetComponent<ENEMY_ROUTINE>().direction = 1;
            TEMP.GetComponent<ENEMY_ROUTINE>().CivilCarSpeed = 12f;
        }
        else
            Instantiate(ENEMY_CAR, new Vector3(PASY_TAB[RANDOM], 6.0f, 0.0f), Quaternion.identity);
    }

}
