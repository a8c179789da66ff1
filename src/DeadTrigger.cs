using UnityEngine;

public class DeadTrigger : MonoBehaviour {
	public bool trigger;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter( Collider col )
	{
		// This latches on the first Player contact, and nothing here sets it back to false.
		if (col.gameObject.tag == "Player" && !trigger) {
			trigger = true;
		}
	}
}
