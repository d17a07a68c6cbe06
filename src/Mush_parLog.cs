/*
 * Receives particle collisions through an empty handler, so they have no effect.
 */
using UnityEngine;
 
public class Mush_parLog : MonoBehaviour {
	
	GameObject player;
	
  
    void OnParticleCollision(GameObject obj)
    {
       
    }
}
