using UnityEngine;



public class PLAYER_DURABILITY : MonoBehaviour {

	public GameObject playerCarPrefab, spawn; //jezeli odwolujesz sie do prefaba, musi byc GameObject
	
    public TextMesh DURABILITY_LABEL;
    public GameObject PLAYER_CAR_OBJ;

    public GameObject partner;

    void Start () {
        PLAYER_CAR_OBJ = Instantiate(playerCarPrefab, spawn.transform.position, Quaternion.identity); // inicjalizacja spawna u gracza
    }
	
	// Update is called once per frame
	void Update () {

        // On zero or less durability the car is replaced by a fresh prefab instance and the score
        // in partner resets.
        if (PLAYER_CAR_OBJ.GetComponent<PLAYER_ROUTINE>().DURABILITY <= 0) // restart
        {
            Destroy(PLAYER_CAR_OBJ);
            PLAYER_CAR_OBJ = Instantiate(playerCarPrefab, spawn.transform.position, Quaternion.identity); // inicjalizacja spawna u gracza
            partner.GetComponent<PUNKTY_SCRIPT>().punkty = 0;
        }
            

        // Refreshed every frame, after any respawn, so the label reads the live car.
        DURABILITY_LABEL.text = "POJAZD: " + PLAYER_CAR_OBJ.GetComponent<PLAYER_ROUTINE>().DURABILITY + "/" + PLAYER_CAR_OBJ.GetComponent<PLAYER_ROUTINE>().MAX_DURABILITY;
    }
}
