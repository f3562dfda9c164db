using UnityEngine;

/// <summary>
/// Records finished levels: the stars of each and which levels are unlocked.
/// </summary>
public class LevelManger {
	public static LevelManger ins = new LevelManger ();

	public void LevelCompleted(int stars){
		int level = PlayerPrefs.GetInt ("CurrentLevel");
		PlayerPrefs.SetInt ("Level" + level + "Stars", stars);
		PlayerPrefs.SetInt ("Level" + (level + 1) + "Unlocked", 1);
		PlayerPrefs.Save ();
	}
}
