/*
 * Runs a stationary mushroom enemy with 8 HP. Out of range (more than 4.5 units in x) it only
 * flips facing every 1.5 s. In range it faces the player every frame, shows a warning marker, and
 * spawns mush_Spore at its own position every 3 s. The fatal bullet adds 50 to the score and sets
 * mush_deathKey to 1. Update destroys it about 0.05 s later, and Mush_DeathDirector spawns the
 * particle in that window.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class Mush_Controller : MonoBehaviour{
    int mush_HP=8;
    GameObject player;
    GameObject scoreText;
    GameObject nomal_Mush;
    public GameObject mush_Spore;
    Rigidbody2D rigid2D;
    float mush_move_Delta;
    float mush_attack_Delta;
    float mush_death_Delta;
    float mush_damage_Delta;
    float mush_spore_Delta;
    float mush_knockbackForce = 230;
    int mush_AudioKey;
    int mush_MoveKey;
    int mush_ActionKey;
    public int mush_SporeKey;
    public int mush_hitKey=0;
    public int mush_deathKey;
    public PlayerController player_Script;
    public SpriteRenderer mush_SpriteRender;
    public GameObject exclamation;
    public AudioClip warning_SE;
    public AudioClip damage_SE;
    private AudioSource Mush_audio;
    public int GetMSporeKeys()
    {
        return mush_SporeKey;
    }
     public int mush_GethitKey()
         {
                    return mush_hitKey;
         }
     public int mush_GetdeathKeys()
         {
                    return mush_deathKey;
         }
    void OnCollisionEnter2D(Collision2D collision)
     {
         if(collision.gameObject.tag == "Player"){
            // The contact push is weaker than the other enemies': 230 × 0.2 = 46 against the
            // facing direction.
            rigid2D.AddForce (transform.right * mush_knockbackForce* mush_MoveKey*-0.2f);
         }
     }
    void OnTriggerEnter2D(Collider2D collision)
     {
         if(collision.gameObject.tag == "Bullet"){
             mush_hitKey=1;
             mush_GethitKey();
             Mush_audio.PlayOneShot(damage_SE);
             mush_SpriteRender.color = new Color(1f,0,0,1f);
         mush_HP--;
         // The deathKey guard stops further bullets from adding the 50 points again before
         // destruction.
         if(mush_HP<=0 && mush_deathKey==0){
             mush_deathKey++;
             player_Script.P_Score += 50; 
             scoreText.GetComponent<Text>().text = "Score: " + player_Script.P_Score.ToString();
             mush_GetdeathKeys();
         }
         }
    }
    // Start is called before the first frame update
    void Start()
    {
        mush_ActionKey=1;
        mush_MoveKey=1;
        mush_AudioKey=0;
        // Starting at 3 means the first in-range frame already reaches the 3 s threshold, so a
        // spore appears at once.
        mush_spore_Delta=3;
        rigid2D = GetComponent<Rigidbody2D>();
        Mush_audio = GetComponent<AudioSource>();
        mush_SpriteRender = GetComponent<SpriteRenderer>();
        player = GameObject.Find("Unitychan_Hundgun1_1");
        nomal_Mush= GameObject.FindGameObjectWithTag("n_Mush");
        scoreText=scoreText=GameObject.Find("Score");
        player_Script = player.GetComponent<PlayerController>();
        // Facing later uses x scale = MoveKey × -3, so MoveKey 1 gives -3.
        transform.localScale = new Vector3(3f, 3f, 3f);
    }
 
    // Update is called once per frame
    void Update()
    {
        // This removes the red tint 0.2 s after a bullet hit.
        if (mush_hitKey == 1)
        {
                mush_damage_Delta += Time.deltaTime;
                if (mush_damage_Delta >= 0.2f)
                    {
                        mush_SpriteRender.color = new Color(1f,1f,1f,1f);
                        mush_hitKey = 0;
                        mush_damage_Delta=0;
                    }
        }
        // The 0.05 s delay leaves mush_deathKey at 1 long enough for the death director to react.
        if(mush_deathKey==1){
         mush_death_Delta+= Time.deltaTime;
            if(mush_death_Delta>= 0.05f){
                mush_deathKey=0;
                Destroy(gameObject);
                mush_death_Delta=0;
            }
        }
        // The key is reset each frame, so the spawn check at the end of Update fires only on the
        // frame the timer rolls over.
        mush_SporeKey=0;
        mush_move_Delta+= Time.deltaTime;
        Vector3 playerPos = player.transform.position;
        if (Mathf.Abs(playerPos.x - transform.position.x) <= 4.5f)
        {
            mush_ActionKey=1;
        }
        if (Mathf.Abs(playerPos.x - transform.position.x) > 4.5f)
        {
            mush_ActionKey=0;
        }
        // No walking force is applied here; out of range the mushroom only turns around every 1.5
        // s.
        if(mush_ActionKey==0){
            mush_AudioKey=0;
             if(mush_move_Delta > 1.5f){
                    mush_MoveKey*=-1;
                    transform.localScale = new Vector3(mush_MoveKey*-3f, 3f, 3f);
                    mush_move_Delta=0;
                 }
        }
        if(mush_ActionKey==1)
            {
            mush_AudioKey+=1;
             mush_attack_Delta+= Time.deltaTime;
             // The spore timer advances only while the player is in range, so time out of range
             // does not count toward the next spore.
             mush_spore_Delta+= Time.deltaTime;
                 
                 Vector3 pos=transform.position;
                 var exc = Instantiate(exclamation);
                 exc.transform.position = new Vector3(pos.x+0.3f*mush_MoveKey, pos.y+0.3f, 0);  
                 Destroy(exc.gameObject, 0.03f);
                  // The warning clip plays only on the first frame after the player comes within
                  // 4.5 units.
                  if(mush_AudioKey == 1)
                    {
                      Mush_audio.PlayOneShot(warning_SE);
                    }
                // Example: player x = 1, mushroom x = 3 gives a difference of -2, so MoveKey
                // becomes -1 and x scale 3.
                if(playerPos.x - transform.position.x < 0){
               mush_MoveKey = -1;
           } else if(playerPos.x - transform.position.x > 0){
              mush_MoveKey = 1;
           }else if(playerPos.x - transform.position.x == 0){
               mush_MoveKey = mush_MoveKey;
              }
                  transform.localScale = new Vector3(mush_MoveKey*-3f, 3f, 3f);
             // Every 3 s of in-range time, the spore key becomes 1 for this frame and the timer
             // restarts at 0.
             if(mush_spore_Delta >= 3f){
             mush_SporeKey++;
             GetMSporeKeys();
             mush_spore_Delta=0;
             }
             if(GetMSporeKeys()==1){
                 Vector3 pos_Spore=transform.position;
                 var sp = Instantiate(mush_Spore);
                sp.transform.position = new Vector3(pos_Spore.x, pos_Spore.y, 0);
             }
            }
    }
}
