/*
 * Awards coins when an object tagged Player enters this trigger: a Coin_100 object adds 10 and a
 * Coin_500 object adds 100 to LevelComplete's static level coin count, then destroys itself.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour {
	public bool isCollected;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void Collected()
	{
		isCollected = false;
	}

	void OnTriggerEnter( Collider col )
	{
		if (col.gameObject.tag == "Player" && gameObject.name == "Coin_100" && !isCollected) {
			LevelComplete.new_total_Coins += 10;
			Destroy (gameObject, 0);
			isCollected=true;
			Invoke("Collected",1f);
		}

		if (col.gameObject.tag == "Player" && gameObject.name == "Coin_500" && !isCollected) {
			LevelComplete.new_total_Coins += 100;
			Destroy (gameObject, 0);
			isCollected=true;
			Invoke("Collected",1f);
		}
	}
}
