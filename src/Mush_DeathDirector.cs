/*
 * Creates a death particle for the Mush_Controller on its root object. On each frame its death key
 * reads 1, it instantiates DeathParticle at the root's x/y with z = 0. The root, the Rigidbody2D
 * and the controller are all looked up again each frame.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class Mush_DeathDirector : MonoBehaviour {
    private GameObject _parent;
    private Rigidbody2D rigid2D;
    public GameObject DeathParticle;
    public GameObject e1_Death;
    public Enemy1_Controller e1_Script;
    public GameObject n_Mush_Death;
    public Mush_Controller n_mushScript;
    public GameObject b_Mush_Death;
    public BossMush_Controller b_mushScript;
    // Use this for initialization　//ゲーム開始時に1回だけ呼ばれる
    void Start()
    {
        rigid2D = GetComponent<Rigidbody2D>();
        _parent = this.transform.root.gameObject;
        n_mushScript=_parent.GetComponent<Mush_Controller>();
        n_mushScript.mush_GetdeathKeys();
    }
    // Update is called once per frame //毎フレームごとに1回だけ呼ばれる
    void Update()
    {
      n_mushScript.mush_GetdeathKeys();
      // Because the lookups are redone every frame, the director follows whatever root object it
      // is under at that moment.
      rigid2D = GetComponent<Rigidbody2D>();
      _parent = this.transform.root.gameObject;
      n_mushScript=_parent.GetComponent<Mush_Controller>();
      // The key stays 1 for about 0.05 s before the mushroom is destroyed, so particles can be
      // made on several frames.
      if(n_mushScript.mush_GetdeathKeys()==1){
      Vector3 mush_pos=_parent.transform.position;
      var pc = Instantiate(DeathParticle);
           pc.transform.position = new Vector3(mush_pos.x,mush_pos.y,0);
      }
    }
}
