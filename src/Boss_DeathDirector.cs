/*
 * Spawns the boss's death particle. It finds the BossMush_Controller on its root object, then on
 * every frame the death key reads 1 it creates DeathParticle at the root's x/y with z = 0.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class Boss_DeathDirector : MonoBehaviour {
    private GameObject _parent;
    private Rigidbody2D rigid2D;
    public GameObject DeathParticle;
    public GameObject b_Mush_Death;
    public BossMush_Controller b_mushScript;
 
    void Start()
    {
        rigid2D = GetComponent<Rigidbody2D>();
        // transform.root is the top-most ancestor, so this component must sit inside the boss's
        // hierarchy.
        _parent = this.transform.root.gameObject;
        b_mushScript=_parent.GetComponent<BossMush_Controller>();
        b_mushScript.mush_GetdeathKeys();
    }
    void Update()
    {
      b_mushScript.mush_GetdeathKeys();
      // The key stays 1 for about 0.05 s before the boss is destroyed, so a particle can be made
      // on each frame in that window.
      if(b_mushScript.mush_GetdeathKeys()==1){
      Vector3 boss_pos=_parent.transform.position;
      var pc = Instantiate(DeathParticle);
           pc.transform.position = new Vector3(boss_pos.x,boss_pos.y,0);
      }
    }
}
