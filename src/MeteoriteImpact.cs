/*
 * Turns each meteorite hit into a crater, a hit effect and a pickup. The hit must come from one of
 * three named meteorites with nonzero relative speed. Old craters within 4 units of the contact
 * point are removed before CreateCrater adds a new one, so the new crater is never caught by that
 * sweep.
 */
using UnityEngine;

[System.Serializable]
public class MeteoriteImpact : MonoBehaviour
{
	public Transform crater1, crater2, crater3, HitFX;
	
	public virtual void OnCollisionEnter ( Collision collision  )
	{
		if(collision.gameObject.name == "Meteorite1" || collision.gameObject.name == "Meteorite2" || collision.gameObject.name == "Meteorite3" )
		{
		  if ( collision.relativeVelocity.magnitude > 0.0f)
		  {
			// Only the first contact point is used for both the sweep and the crater.
			var collposition = collision.contacts[0].point;
			
			var nearbyObjects = Physics.OverlapSphere (collposition, 4);
			for (var i = 0; i < nearbyObjects.Length; i++) {
				if (nearbyObjects[i].name == "Crater") Destroy(nearbyObjects[i].gameObject);		
		    }
		  	
			var t = CreateCrater(collposition, collision.gameObject.name);
			
			var hitparticle = Instantiate(HitFX);
		    hitparticle.gameObject.SetActive(true);
		    hitparticle.position = collision.transform.position;
			
			// Destroy takes effect at the end of the frame, so the meteorite's name and position
			// are still readable below.
			Destroy (collision.gameObject);
		
		 	 Vector3 relativeP = t.position - transform.position;
				
			 	var distance = Vector3.Distance( t.position, transform.position );
				
				// This sets the crater's distance from this object's centre to exactly 24, e.g. a
				// crater 20 units out has its offset scaled by 24/20 = 1.2.
				relativeP *= 24/distance;

			 	t.position = transform.position + relativeP;
			
			if(collision.gameObject.name == "Meteorite1") ObjectsGenerator.createCoin (collision.transform.position, true);
			if(collision.gameObject.name == "Meteorite2") ObjectsGenerator.createDiamond (collision.transform.position, true);
			if(collision.gameObject.name == "Meteorite3") ObjectsGenerator.createSpike (collision.transform.position, true);
		  
		  }
		}
	}

	public virtual Transform  CreateCrater ( Vector3 collposition , object tname  )
	{
		Transform t = null;
		// The caller only passes one of these three names, so t is always assigned before use.
		if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(tname, "Meteorite1")) t = Instantiate(crater1);
		if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(tname, "Meteorite2")) t = Instantiate(crater2);
		if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(tname, "Meteorite3")) t = Instantiate(crater3);
		        
		        t.gameObject.SetActive(true);
		        
		        
		        t.parent = transform;
		        
				t.localScale = t.localScale *150;
				
				// This name is what later sweeps in OnCollisionEnter and in other triggers look
				// for.
				t.name = "Crater";
				
				t.position = collposition;
				
				var relativeP = transform.position - t.position;
     	
	 		    // Turns the crater's up axis to point away from this object's centre.
	 		    t.rotation = Quaternion.FromToRotation(Vector3.up, - relativeP);
				
				
				
				
		GetComponent<AudioSource>().volume = GUISettingss.volumeFX;
		GetComponent<AudioSource>().Play();
		
			foreach(ParticleEmitter emitter in t.GetComponentsInChildren( typeof(ParticleEmitter) ) )
			{
     			emitter.emit = true;
			}
           
		       return t;
	}
}
