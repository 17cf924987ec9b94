/*
 * On a Bullet-tagged hit, spawns the smash animation at this target's position and sorting order,
 * adds to TargetsSmashed and destroys the target.
 */
using UnityEngine;

public class Smashed : MonoBehaviour {
	
	public GameObject SmashedAnimation;
	
	void OnTriggerEnter2D(Collider2D thing){
		
		if(thing.tag == "Bullet"){
			GameObject Explosion = Instantiate(SmashedAnimation, gameObject.transform.position, gameObject.transform.rotation) as GameObject;
			Explosion.GetComponent<SpriteRenderer>().sortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
			Globals.TargetsSmashed++;
			Destroy(gameObject);
		}
	}
}
