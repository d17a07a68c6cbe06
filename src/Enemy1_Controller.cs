/*
 * Runs a small walking enemy with the same pattern as the boss but faster and weaker: 8 HP, patrol
 * turns every 2.5 s, lunges every 1.5 s, and a 0.3 s red hit flash. The fatal bullet adds 100 to
 * the score and sets e1_deathKey to 1. Update destroys the enemy about 0.05 s later, and
 * E1_DeathDirector uses that window to spawn its particle.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class Enemy1_Controller : MonoBehaviour{
    int e1_HP = 8;
    GameObject player;
    Rigidbody2D rigid2D;
    float e1_move_Delta;
    float e1_attack_Delta;
    float e1_attackForce = 230; //攻撃
    float e1_knockbackForce = 230;
    float e1_maxAttackSpeed = 70; //攻撃
    float e1_walkForce = 10;
    float e1_maxWalkSpeed = .5f;
    float e1_damage_Delta;
    float e1_death_Delta;
    int e1_ActionKey;
    int e1_MoveKey;
    int e1_AudioKey;
    public int e1_hitKey;
    public int e1_deathKey;
    GameObject scoreText;
    public PlayerController player_Script;
    public SpriteRenderer e1_SpriteRender;
    public GameObject exclamation;
    public AudioClip warning_SE;
    public AudioClip damage_SE;
    private AudioSource E1_audio;
    
     public int e1_GethitKey()
         {
                    return e1_hitKey;
         }
     public int e1_GetdeathKeys()
         {
                    return e1_deathKey;
         }
    void OnCollisionEnter2D(Collision2D collision)
     {
         if(collision.gameObject.tag == "Player"){
            // Touching the player pushes the enemy against its walk direction with 230 × 0.6 = 138
            // units of force.
            rigid2D.AddForce (transform.right * e1_knockbackForce* e1_MoveKey*-0.6f);
         }
     }
    void OnTriggerEnter2D(Collider2D collision)
     {
         if(collision.gameObject.tag == "Bullet"){
             e1_hitKey=1;
             e1_GethitKey();
             E1_audio.PlayOneShot(damage_SE);
             e1_SpriteRender.color = new Color(1f,0,0,1f);
         e1_HP--;
         // The deathKey guard means only one bullet awards the 100 points.
         if(e1_HP<=0 && e1_deathKey==0){
           e1_deathKey++;
           player_Script.P_Score += 100; 
           scoreText.GetComponent<Text>().text = "Score: " + player_Script.P_Score.ToString();
           e1_GetdeathKeys();
         }
         }
    }
    // Start is called before the first frame update
    void Start()
    {
        e1_ActionKey=1;
        e1_MoveKey=1;
        e1_AudioKey=0;
        rigid2D = GetComponent<Rigidbody2D>();
        E1_audio = GetComponent<AudioSource>();
        e1_SpriteRender = GetComponent<SpriteRenderer>();
        player = GameObject.Find("Unitychan_Hundgun1_1");
        scoreText=GameObject.Find("Score");
        // Facing later uses x scale = MoveKey × -1.5, so MoveKey 1 gives -1.5.
        transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        player_Script = player.GetComponent<PlayerController>();
    }
 
    // Update is called once per frame
    void Update()
    {
       // This clears the red tint 0.3 s after the last hit.
       if (e1_hitKey == 1)
        {
                e1_damage_Delta += Time.deltaTime;
                if (e1_damage_Delta >= 0.3f)
                    {
                        e1_SpriteRender.color = new Color(1f,1f,1f,1f);
                        e1_hitKey = 0;
                        e1_damage_Delta=0;
                    }
        }
        // The object is destroyed once 0.05 s have passed after death, which leaves the death key
        // readable in between.
        if(e1_deathKey==1){
         e1_death_Delta+= Time.deltaTime;
            if(e1_death_Delta>= 0.05f){
                e1_deathKey=0;
                Destroy(gameObject);
                e1_death_Delta=0;
            }
        }
        e1_move_Delta+= Time.deltaTime;
        Vector3 playerPos = player.transform.position;
        // The enemy is in attack mode while the horizontal distance to the player is at most 3
        // units.
        if (Mathf.Abs(playerPos.x - transform.position.x) <= 3)
        {
            e1_ActionKey=1;
        }
        if (Mathf.Abs(playerPos.x - transform.position.x) > 3)
        {
            e1_ActionKey=0;
        }
        // Patrol: direction reverses every 2.5 s. The walk push of 10 is applied only while
        // horizontal speed is below 0.5.
        if(e1_ActionKey==0){
            e1_AudioKey=0;
             float RspeedX = Mathf.Abs (rigid2D.velocity.x);
             if(e1_move_Delta > 2.5f){
                    e1_MoveKey*=-1;
                    transform.localScale = new Vector3(e1_MoveKey*-1.5f, 1.5f, 1.5f);
                    e1_move_Delta=0;
                 }
                 if      (RspeedX < e1_maxWalkSpeed){
                     rigid2D.AddForce (transform.right * e1_walkForce * e1_MoveKey);
                 }
        }
        if(e1_ActionKey==1)
            {
            // The warning clip plays only on the first in-range frame. Leaving range resets the
            // counter.
            e1_AudioKey+=1;
             e1_attack_Delta+= Time.deltaTime;
                 float speedX = Mathf.Abs (rigid2D.velocity.x);
                 Vector3 pos=transform.position;
                 // A marker is made every in-range frame and lasts 0.03 s, offset 0.3 forward and
                 // 0.3 up.
                 var exc = Instantiate(exclamation);
                 exc.transform.position = new Vector3(pos.x+0.3f*e1_MoveKey, pos.y+0.3f, 0);  
                 Destroy(exc.gameObject, 0.03f);
                  if(e1_AudioKey == 1)
                    {
                      E1_audio.PlayOneShot(warning_SE);
                    }
                 // Every 1.5 s in range, the enemy turns toward the player and pushes with 230 if
                 // its speed is below 70. Equal x keeps the current direction.
                 if(e1_attack_Delta >= 1.5f){
                     if(playerPos.x - transform.position.x < 0){
               e1_MoveKey = -1;
           } else if(playerPos.x - transform.position.x > 0){
              e1_MoveKey = 1;
           }else if(playerPos.x - transform.position.x == 0){
               e1_MoveKey = e1_MoveKey;
              }
                  transform.localScale = new Vector3(e1_MoveKey*-1.5f, 1.5f, 1.5f);
                     if (speedX < e1_maxAttackSpeed)
             {
                 rigid2D.AddForce (transform.right * e1_attackForce * e1_MoveKey);
             }
             e1_attack_Delta=0;
                 }
            }
    }
}
