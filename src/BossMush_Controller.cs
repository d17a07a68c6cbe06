/*
 * Runs the boss enemy: it patrols while the player is more than 3 units away horizontally, and
 * within that range it shows a warning marker and lunges at the player every 2.5 seconds. Bullet
 * hits tint the sprite red for 0.2 s and take one of 30 HP. The fatal hit adds 300 to the player's
 * score, refreshes the Score text and sets boss_deathKey to 1; Update then destroys the boss about
 * 0.05 s later. Other components poll the public flags each frame: first_damageKey, boss_SporeKey
 * for spore spawning, and boss_deathKey for the death particle.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class BossMush_Controller : MonoBehaviour{
    int boss_HP = 30;
    GameObject player;
    GameObject scoreText;
    Rigidbody2D rigid2D;
    float boss_move_Delta;
    float boss_attack_Delta;
    float boss_death_Delta;
    float boss_damage_Delta;
    float boss_spore_Delta;
    float boss_attackForce = 230;
    float boss_maxAttackSpeed = 70;
    float boss_knockbackForce = 230;
    float boss_maxKnockBackSpeed = 5;
    float boss_walkForce = 10;
    float boss_maxWalkSpeed = .5f;
    int boss_ActionKey;
    int boss_MoveKey;
    int boss_AudioKey;
    public int boss_SporeKey;
    public int boss_hitKey;
    public int boss_deathKey;
    public bool first_damageKey;
    public PlayerController player_Script;
    public SpriteRenderer Boss_SpriteRender;
    public GameObject exclamation;
    public AudioClip warning_SE;
    public AudioClip damage_SE;
    private AudioSource Boss_audio;

    public int GetSporeKeys()
    {
        return boss_SporeKey;
    }
     public int boss_GethitKey()
         {
                    return boss_hitKey;
         }
     public int mush_GetdeathKeys()
         {
                    return boss_deathKey;
         }
     public bool Getfirst_damageKey()
         {
                    return first_damageKey;
         }
    void OnCollisionEnter2D(Collision2D collision)
     {
         if(collision.gameObject.tag == "Player"){
            // Touching the player pushes the boss against its current walk direction with 230 ×
            // 0.6 = 138 units of force.
            rigid2D.AddForce (transform.right * boss_knockbackForce* boss_MoveKey*-0.6f);
         }
     }
    void OnTriggerEnter2D(Collider2D collision)
     {
         if(collision.gameObject.tag == "Bullet"){
             // first_damageKey is set on the first bullet hit and never cleared, so readers see it
             // stay true from then on.
             if(!first_damageKey){
                 first_damageKey=true;
                 Getfirst_damageKey();
             }
             boss_hitKey=1;
             boss_GethitKey();
             Boss_audio.PlayOneShot(damage_SE);
             // Update restores white once boss_damage_Delta reaches 0.2 s.
             Boss_SpriteRender.color = new Color(1f,0,0,1f);
         boss_HP--;
         // The deathKey check means only one hit can award points, even if more bullets land
         // before the object is destroyed.
         if(boss_HP<=0 && boss_deathKey==0){
             boss_deathKey++;
             player_Script.P_Score += 300; 
             scoreText.GetComponent<Text>().text = "Score: " + player_Script.P_Score.ToString();
             mush_GetdeathKeys();
         }
         }
    }
    // Start is called before the first frame update
    void Start()
    {
        // The boss starts with MoveKey 1, so a patrol push or lunge moves it along
        // +transform.right.
        boss_ActionKey=1;
        boss_AudioKey=0;
        boss_MoveKey=1;
        rigid2D = GetComponent<Rigidbody2D>();
        Boss_audio = GetComponent<AudioSource>();
        Boss_SpriteRender = GetComponent<SpriteRenderer>();
        player = GameObject.Find("Unitychan_Hundgun1_1");
        scoreText=scoreText=GameObject.Find("Score");
        player_Script = player.GetComponent<PlayerController>();
        // Facing is set later by x scale = MoveKey × -3.7, so MoveKey 1 gives -3.7 and MoveKey -1
        // gives 3.7.
        transform.localScale = new Vector3(3.7f, 3.7f, 3.7f);
    }
 
    // Update is called once per frame
    void Update()
    {
        if (boss_hitKey == 1)
        {
                boss_damage_Delta += Time.deltaTime;
                if (boss_damage_Delta >= 0.2f)
                    {
                        Boss_SpriteRender.color = new Color(1f,1f,1f,1f);
                        boss_hitKey = 0;
                        boss_damage_Delta=0;
                    }
        }
        // The short delay gives Boss_DeathDirector at least one frame to read boss_deathKey == 1
        // before the object goes.
        if(boss_deathKey==1){
         boss_death_Delta+= Time.deltaTime;
            if(boss_death_Delta>= 0.05f){
                boss_deathKey=0;
                Destroy(gameObject);
                boss_death_Delta=0;
            }
        }
        // The key is cleared every frame, so it stays 1 only from the Update that sets it until
        // the boss's next Update.
        boss_SporeKey=0;
        boss_move_Delta+= Time.deltaTime;
        // The spore timer runs whether or not the player is in range.
        boss_spore_Delta+= Time.deltaTime;
        Vector3 playerPos = player.transform.position;
        // Example: the player at x = 5 and the boss at x = 2.5 gives 2.5 ≤ 3, so the boss enters
        // attack mode.
        if (Mathf.Abs(playerPos.x - transform.position.x) <= 3)
        {
            boss_ActionKey=1;
        }
        if (Mathf.Abs(playerPos.x - transform.position.x) > 3)
        {
            boss_ActionKey=0;
        }
        // Patrol reverses direction every 10 s. It pushes with force 10 only while horizontal
        // speed is under 0.5, which caps the walk speed.
        if(boss_ActionKey==0){
            // Resetting the counter lets the warning sound play again the next time the player
            // comes within range.
            boss_AudioKey=0;
             float RspeedX = Mathf.Abs (rigid2D.velocity.x);
             if(boss_move_Delta > 10f){
                    boss_MoveKey*=-1;
                    transform.localScale = new Vector3(boss_MoveKey*-3.7f, 3.7f, 3.7f);
                    boss_move_Delta=0;
                 }
                 if      (RspeedX < boss_maxWalkSpeed){
                     rigid2D.AddForce (transform.right * boss_walkForce * boss_MoveKey);
                 }
        }
        if(boss_ActionKey==1)
            {
            // The counter goes up once per in-range frame, so the warning clip plays only on the
            // first of those frames.
            boss_AudioKey+=1;
             boss_attack_Delta+= Time.deltaTime;
                 float speedX = Mathf.Abs (rigid2D.velocity.x);
                 Vector3 pos=transform.position;
                 // A new marker is made every in-range frame and removed after 0.03 s. It sits 0.3
                 // units ahead in the facing direction and 0.3 units up.
                 var exc = Instantiate(exclamation);
                 exc.transform.position = new Vector3(pos.x+0.3f*boss_MoveKey, pos.y+0.3f, 0);  
                 Destroy(exc.gameObject, 0.03f);
                  if(boss_AudioKey == 1)
                    {
                      Boss_audio.PlayOneShot(warning_SE);
                    }
                 // The attack timer keeps its value while the player is out of range, so a lunge
                 // can fire on the first frame back in range. Example: player x = 5, boss x = 3
                 // gives MoveKey 1, x scale -3.7 and a 230 push toward +x, if current speed is
                 // under 70.
                 if(boss_attack_Delta >= 2.5f){
                     if(playerPos.x - transform.position.x < 0){
               boss_MoveKey = -1;
           } else if(playerPos.x - transform.position.x > 0){
              boss_MoveKey = 1;
           }else if(playerPos.x - transform.position.x == 0){
               boss_MoveKey = boss_MoveKey;
              }
                  transform.localScale = new Vector3(boss_MoveKey*-3.7f, 3.7f, 3.7f);
                     if (speedX < boss_maxAttackSpeed)
             {
                 rigid2D.AddForce (transform.right * boss_attackForce * boss_MoveKey);
             }
             boss_attack_Delta=0;
                 }
            }
        // Every 4 s the spore key becomes 1, and BossSporeGenerator spawns a spore from it.
        if(boss_spore_Delta >= 4f){
            boss_SporeKey++;
            GetSporeKeys();
            boss_spore_Delta=0;
        }
    }
}
