using UnityEngine;

public class MissileBlink : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Hidden in both Start and Update, so anything else that turns the renderer back on is
        // undone by the next frame.
        renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
        renderer.enabled = false;
	}

}
