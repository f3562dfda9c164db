using UnityEngine;
using System.Collections;

/// <summary>
/// Sits on the bike. Each hit on an Enemy or TrafficCar takes 0.2 off the life bar. Five float
/// steps of 0.2 leave a remainder just above 0, so under half a hit counts as empty: the fifth hit
/// on a full bar fails the run.
/// </summary>
public class bikecollision : MonoBehaviour {
	Gameplayer obj;
	// Use this for initialization
	void Start () {
		obj = FindObjectOfType (typeof(Gameplayer)) as Gameplayer;

	}
	
	// Update is called once per frame
	void Update () {

		
	}
	void OnCollisionEnter(Collision col){
		
		if (col.gameObject.tag == "Enemy") {
			Debug.Log("print");
			obj.c+=1;
			if(obj.life.fillAmount <=1 )
			{
				if(obj.life.fillAmount >0)
				{
					obj.life.fillAmount -= 0.2f;
				}
				if(obj.life.fillAmount<0.1f)
				{
					gameObject.GetComponent<BikeControl> ().activeControl = false;
					gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
					StartCoroutine(failed());
				}
			}
		}
		if (col.gameObject.tag == "TrafficCar") {
			Debug.Log("print");
			obj.c+=1;
			if(obj.life.fillAmount <=1 )
			{
				if(obj.life.fillAmount >0)
				{
					obj.life.fillAmount -= 0.2f;
				}
				if(obj.life.fillAmount<0.1f)
				{
					gameObject.GetComponent<BikeControl> ().activeControl = false;
					gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
					StartCoroutine(failed());
				}
			}
		}

	}
	
	void OnTriggerEnter(Collider col){


		// Reaching the spot freezes the bike at once. The fill bar in Gameplayer starts 0.5 s
		// later, when parking() sets score.
		if (col.gameObject.tag == "Trigger") {
			Debug.Log("Log");
			gameObject.GetComponent<BikeControl> ().activeControl = false;
			gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
			obj.endpark.SetActive(true);

			StartCoroutine(parking());
		}
		
	}
	IEnumerator parking(){
		yield return new WaitForSeconds (.5f);
		obj.score = true;
		
	}
	IEnumerator failed()
	{
		yield return new WaitForSeconds (.5f);
		obj.failed.SetActive (true);
		yield return new WaitForSeconds (1.5f);
		// The timer stops 2 s after the fail, 1.5 s after the panel opens.
		Gameplayer.timecheck = true;
		
	}

}
