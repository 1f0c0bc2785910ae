/*
 * Clones the scene's coin, diamond and spike templates where asked. Start stores this component in
 * the static generator, so the create methods need that Start to have run first. Each clone keeps
 * its template's rotation, is renamed Coin, Diamond or Spike, and is set active or not as asked.
 */
using UnityEngine;

[System.Serializable]
public class ObjectsGenerator : MonoBehaviour
{
	public Transform coin;
	public Transform diamond;
	public Transform spike;

	// The scene's generator, which the static create methods use.
	[System.NonSerialized]
	public static ObjectsGenerator generator;

	public virtual void Start ()
	{
		generator = this;
	}

	public static void createCoin ( Vector3 position, bool active )
	{
		create(generator.coin, "Coin", position, active);
	}

	public static void createDiamond ( Vector3 position, bool active )
	{
		create(generator.diamond, "Diamond", position, active);
	}

	public static void createSpike ( Vector3 position, bool active )
	{
		create(generator.spike, "Spike", position, active);
	}

	static void create ( Transform template, string name, Vector3 position, bool active )
	{
		var t = Instantiate(template, position, template.rotation);
		t.name = name;
		t.gameObject.SetActive(active);
	}
}
