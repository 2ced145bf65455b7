using UnityEngine;

public class PUNKTY_SCRIPT : MonoBehaviour {
    public int punkty;
    private float sekunda =1f;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
        gameObject.GetComponent<TextMesh>().text = "PUNKTY: " + punkty.ToString();
        // One point per full second; leftover time past zero is discarded when the timer resets.
        sekunda -= Time.deltaTime;
        if (sekunda <= 0)
        {
            punkty += 1;
            sekunda = 1f;
        }
	}
}
