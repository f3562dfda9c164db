/*
 * Places the player's selected bike at the start point of the current level when the scene starts.
 * Start reads the saved level number and finds the Gameplayer in the scene. It then moves the
 * Transform in that object's bikes1 array, at the index held in inappurchase.count, onto the
 * matching entry of carstartpos, and turns it for most levels. Update is empty, so the bike keeps
 * this pose until physics or control scripts move it.
 */
using UnityEngine;
using UnityEngine.UI;

public class bikeparking : MonoBehaviour {
	Gameplayer obj;
	/// <summary>
	/// Start points in level order: level n uses element n-1, so the array needs at least as many
	/// entries as the highest level played, or the lookup throws.
	/// </summary>
	public GameObject[] carstartpos;
	// Use this for initialization

	public int argu;

	void Start () {
		// FindObjectOfType returns null when no Gameplayer is in the scene, and the first
		// placement line would then throw.
		obj = FindObjectOfType (typeof(Gameplayer)) as Gameplayer;
		// The level number comes from the same CurrentLevel key that Gameplayer reads. A missing
		// key makes GetInt return 0, and any value outside 1 to 30 matches no branch, leaving the
		// bike where the scene put it.
		argu = PlayerPrefs.GetInt ("CurrentLevel");
		
		Debug.Log (argu);

		if (argu == 1) {
			// Level 1 only moves the bike, so it keeps the heading it had in the scene, as do
			// levels 7, 9, 11, 13, 14, 19, 23, 25 and 30.
			obj.bikes1[inappurchase.count].transform.position = carstartpos[0].transform.position;
		}
		if (argu == 2) {
			obj.bikes1[inappurchase.count].transform.position = carstartpos[1].transform.position;
			// Rotate turns the bike about its own up axis relative to its current heading rather
			// than setting an absolute heading; levels 2 to 5, 16, 26 and 28 turn it half round.
			obj.bikes1[inappurchase.count].transform.Rotate(0,180,0);
		}
		if (argu == 3) {
			obj.bikes1[inappurchase.count].transform.position = carstartpos[2].transform.position;
			obj.bikes1[inappurchase.count].transform.Rotate(0,180,0);

		}
		if (argu == 4) {
			obj.bikes1[inappurchase.count].transform.position = carstartpos[3].transform.position;
			obj.bikes1[inappurchase.count].transform.Rotate(0,180,0);

		}
		if (argu == 5) {
			obj.bikes1[inappurchase.count].transform.position = carstartpos[4].transform.position;
			obj.bikes1[inappurchase.count].transform.Rotate(0,180,0);

		}
		if (argu == 6) {
			obj.bikes1[inappurchase.count].transform.position = carstartpos[5].transform.position;
			// A yaw of -90 is used for levels 6, 8, 10, 18, 21, 22, 27 and 29, and +90 for levels
			// 12, 15, 17, 20 and 24.
			obj.bikes1[inappurchase.count].transform.Rotate(0,-90,0);
			
		}
		if (argu == 7) {
			obj.bikes1[inappurchase.count].transform.position = carstartpos[6].transform.position;
			
		}
		if (argu == 8) {
			obj.bikes1[inappurchase.count].transform.position = carstartpos[7].transform.position;
			obj.bikes1[inappurchase.count].transform.Rotate(0, -90, 0);
			
		}
		if (argu == 9) {
			obj.bikes1[inappurchase.count].transform.position = carstartpos[8].transform.position;
			
		}
		if (argu == 10) {
			obj.bikes1[inappurchase.count].transform.position = carstartpos[9].transform.position;
			obj.bikes1[inappurchase.count].transform.Rotate(0, -90, 0);
			
		}
		if (argu == 11) {
			obj.bikes1[inappurchase.count].transform.position = carstartpos[10].transform.position;
			
		}
		if (argu == 12) {
			obj.bikes1[inappurchase.count].transform.position = carstartpos[11].transform.position;
			obj.bikes1[inappurchase.count].transform.Rotate(0, 90, 0);
			
		}
		if (argu == 13) {
			obj.bikes1[inappurchase.count].transform.position = carstartpos[12].transform.position;
			
		}
		if (argu == 14) {
			obj.bikes1[inappurchase.count].transform.position = carstartpos[13].transform.position;
			
		}
		if (argu == 15) {
			obj.bikes1[inappurchase.count].transform.position = carstartpos[14].transform.position;
			obj.bikes1[inappurchase.count].transform.Rotate(0, 90, 0);
			
		}
		if (argu == 16) {
			obj.bikes1[inappurchase.count].transform.position = carstartpos[15].transform.position;
			obj.bikes1[inappurchase.count].transform.Rotate(0, 180, 0);
			
		}
		if (argu == 17) {
			obj.bikes1[inappurchase.count].transform.position = carstartpos[16].transform.position;
			obj.bikes1[inappurchase.count].transform.Rotate(0, 90, 0);
			
		}
		if (argu == 18) {
			obj.bikes1[inappurchase.count].transform.position = carstartpos[17].transform.position;
			obj.bikes1[inappurchase.count].transform.Rotate(0, -90, 0);
			
		}
		if (argu == 19) {
			obj.bikes1[inappurchase.count].transform.position = carstartpos[18].transform.position;
			
		}
		if (argu == 20) {
			obj.bikes1[inappurchase.count].transform.position = carstartpos[19].transform.position;
			obj.bikes1[inappurchase.count].transform.Rotate(0, 90, 0);
			
		}
		if (argu == 21) {
			obj.bikes1[inappurchase.count].transform.position = carstartpos[20].transform.position;
			obj.bikes1[inappurchase.count].transform.Rotate(0, -90, 0);
			
		}
		if (argu == 22) {
			obj.bikes1[inappurchase.count].transform.position = carstartpos[21].transform.position;
			obj.bikes1[inappurchase.count].transform.Rotate(0, -90, 0);
			
		}
		if (argu == 23) {
			obj.bikes1[inappurchase.count].transform.position = carstartpos[22].transform.position;
			
		}
		if (argu == 24) {
			obj.bikes1[inappurchase.count].transform.position = carstartpos[23].transform.position;
			obj.bikes1[inappurchase.count].transform.Rotate(0, 90, 0);
			
		}
		if (argu == 25) {
			obj.bikes1[inappurchase.count].transform.position = carstartpos[24].transform.position;
			
		}
		if (argu == 26) {
			obj.bikes1[inappurchase.count].transform.position = carstartpos[25].transform.position;
			obj.bikes1[inappurchase.count].transform.Rotate(0, 180, 0);
			
		}
		if (argu == 27) {
			obj.bikes1[inappurchase.count].transform.position = carstartpos[26].transform.position;
			obj.bikes1[inappurchase.count].transform.Rotate(0, -90, 0);
			
		}
		if (argu == 28) {
			obj.bikes1[inappurchase.count].transform.position = carstartpos[27].transform.position;
			obj.bikes1[inappurchase.count].transform.Rotate(0, 180, 0);
			
		}
		if (argu == 29) {
			obj.bikes1[inappurchase.count].transform.position = carstartpos[28].transform.position;
			obj.bikes1[inappurchase.count].transform.Rotate(0, -90, 0);
			
		}
		if (argu == 30) {
			obj.bikes1[inappurchase.count].transform.position = carstartpos[29].transform.position;
			
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
