/*
 * Polls the boss controller each frame and spawns a boss_Spore prefab at the boss's position
 * whenever the spore key reads 1. Start looks up the boss object by name and keeps its
 * BossMush_Controller.
 */
using UnityEngine;
 
public class BossSporeGenerator : MonoBehaviour{
    GameObject boss_Mush;
    Rigidbody2D rigid2D;
    public GameObject boss_Spore;
    public BossMush_Controller bossScript;
    public int b_Mush_Spore;
    // Start is called before the first frame update
    void Start()
    {
        rigid2D = GetComponent<Rigidbody2D>();
        boss_Mush = GameObject.Find("boss_mushroom_move1");
        bossScript = boss_Mush.GetComponent<BossMush_Controller>();
        bossScript.GetSporeKeys();
        b_Mush_Spore = bossScript.GetSporeKeys();
    }
    // Update is called once per frame
    void Update()
    {
        bossScript.GetSporeKeys();
        b_Mush_Spore = bossScript.GetSporeKeys();
        // The boss sets the key to 1 in one Update and clears it in the next. With a fixed update
        // order, exactly one Update of this component sees it, so one spore is made per 4 s cycle.
        if(bossScript.GetSporeKeys()==1){
            Vector3 boss_pos=boss_Mush.transform.position;
            var sp = Instantiate(boss_Spore);
            sp.transform.position = new Vector3(boss_pos.x, boss_pos.y, 0);
        }
    }
}
