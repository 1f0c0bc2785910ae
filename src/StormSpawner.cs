/*
 * Spawns copies of source at scattered points around this object after a random delay; the shared
 * selection level sets how many copies and how long to wait between them.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class StormSpawner : MonoBehaviour {
	public Transform source;
	public IEnumerator Start (){
		// Integer Random.Range excludes its maximum, so this first wait lasts 5 to 19 whole
		// seconds.
		yield return new WaitForSeconds (Random.Range (5, 20));
		int initialrocks = 25;
		if (GUISettingss.selectionLevel == 0)
			initialrocks = 25;
		if (GUISettingss.selectionLevel == 1)
			initialrocks = 50;
		if (GUISettingss.selectionLevel == 2)
			initialrocks = 75;
		for (int i = 0; i < initialrocks; i++) {
			var tsource = Instantiate (source, transform.position, Random.rotation);
			tsource.name = "StormSource";
			tsource.gameObject.SetActive (true);
			// Each copy has a random rotation, so pushing it 490 to 499 units along its own up
			// axis puts it in a random direction.
			tsource.position = tsource.position + tsource.up * Random.Range (490, 500);
			if (GUISettingss.selectionLevel == 0)
				yield return new WaitForSeconds (Random.Range (90, 120));
			if (GUISettingss.selectionLevel == 1)
				yield return new WaitForSeconds (Random.Range (60, 90));
			if (GUISettingss.selectionLevel == 2)
				yield return new WaitForSeconds (Random.Range (30, 60));
		}
	}
}
