using UnityEngine;

public class BillBoard : MonoBehaviour {

    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // Copies the camera's rotation so the sprite stays parallel to the view.
        transform.rotation = Camera.main.transform.rotation;
    }
}
