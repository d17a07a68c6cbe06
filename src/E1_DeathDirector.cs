/*
 * Creates a death particle for the Enemy1_Controller on its root object. It does this on each
 * frame that the enemy's death key reads 1, at the enemy's x/y with z = 0.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class E1_DeathDirector : MonoBehaviour {
    private GameObject _parent;
    private Rigidbody2D rigid2D;
    public GameObject DeathParticle;
    public GameObject e1_Death;
    public Enemy1_Controller e1_Script;
    public BossMush_Controller b_mushScript;
    // Use this for initialization　//ゲーム開始時に1回だけ呼ばれる
    void Start()
    {
        rigid2D = GetComponent<Rigidbody2D>();
        _parent = this.transform.root.gameObject;
        e1_Script=_parent.GetComponent<Enemy1_Controller>();
        e1_Script.e1_GetdeathKeys();
    }
    // Update is called once per frame //毎フレームごとに1回だけ呼ばれる
    void Update()
    {
      e1_Script.e1_GetdeathKeys();
      // The death key is 1 for about 0.05 s before the enemy is destroyed, so this can fire on
      // several frames. Each new particle replaces the reference in e1_Death.
      if(e1_Script.e1_GetdeathKeys()==1){
        Vector3 e1_pos=_parent.transform.position;
        e1_Death= Instantiate(DeathParticle);
           e1_Death.transform.position = new Vector3(e1_pos.x,e1_pos.y,0);
      }
    }
}
