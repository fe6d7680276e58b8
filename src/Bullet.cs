using UnityEngine;

/// <summary>
/// Thrown knife: a hit on a monster lowers its MobHealth by 1 and removes the knife.
/// </summary>
public class Bullet : MonoBehaviour {

	void OnCollisionEnter2D(Collision2D collision){

		if(collision.gameObject.tag=="monster"){
			collision.gameObject.GetComponent<MonsterMoving>().MobHealth-=1;
			Destroy(gameObject);
		}

		if(collision.gameObject.tag=="monster2"){
			collision.gameObject.GetComponent<MonsterMoving2>().MobHealth-=1;
			Destroy(gameObject);
		}
	}
}
