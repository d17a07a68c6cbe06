/*
 * Runs the player character each frame: jumping, the shot animation and sound, reloading the
 * weaponCtrl ammo, facing and running, then the clear and death sequences. Collisions with tagged
 * enemies and the boss take HP through HPBarCtrl, and fairy triggers add score and heal. Many
 * public fields are state shared with other scripts: playerKey feeds bullet direction, P_hitKey
 * and P_damage_Delta drive the red hit flash together with ParticleDamage, action_Key blocks input
 * and damage once the game is ending, and bar_Key moves the bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour{  //主人公の挙動を制御するスクリプト
    GameObject gamedirector;
    GameObject fariy;
    GameObject boss;
    GameObject scoreText;
    GameObject weaponText;

    public HPBarCtrl P_HpScript;
    public Fariy_Controller F_Script;
    public BossMush_Controller BossScript;
    public weaponCtrl weaponScript;

    float jumpForce = 200.0f;  //主人公のジャンプ力
    float runForce = 80.0f;    //主人公の走る力
    float maxRunSpeed = 40.0f; //主人公の走る速度の制限

    /// <summary>
    /// Only 1 or -1 is assigned in this class; it is the sign of the run force and of the x scale,
    /// and BulletGenerator copies it to aim bullets.
    /// </summary>
    public int playerKey = 1;     //主人公の現在の向き取得用  右 : 1  左: -1
                                   //主人公のスクリプトにだけ違う値を入れる
    Rigidbody2D rigid2D;
    public SpriteRenderer P_SpriteRender;
    Animator animator;
    public AudioSource PlayerSound;

    public AudioClip gun_SE;
    public AudioClip damage_SE;
    public AudioClip get_SE;
    public AudioClip clear_SE;
    public AudioClip died_SE;
    public AudioClip reload_SE;

    public int P_Score;
    /// <summary>
    /// Copied from P_Score during the clear and death sequences; being static, it is not tied to
    /// this object, so ResultScore can read it through GetScore.
    /// </summary>
    public static int Result_Score;

    /// <summary>
    /// Seconds since the hit flag was set; it is counted here and reset to 0 after 0.5 seconds,
    /// either here or in ParticleDamage.
    /// </summary>
    public float P_damage_Delta;  //主人公が受けるダメージまでの時間を管理
    public float P_action_Delta;  //主人公アクション中の時間を管理
    float reload_Delta;           //リロード時間を管理

    /// <summary>
    /// Rises by 1 for every 5 seconds spent at 0 HP.
    /// </summary>
    public int P_dieKey;  //主人公死亡処理を測定
    public int P_clearKey; //ゲームクリア処理の測定
    public int f_DeleteKey;  //妖精切り離し用
    public int P_hitKey;  //主人公がダメージを受けたか
    /// <summary>
    /// 0 in normal play; set to 1 once the boss is dead or HP reaches 0, which stops jumping,
    /// shooting, reloading, running and new damage.
    /// </summary>
    public int action_Key; //主人公がアクション中かどうか
    /// <summary>
    /// Shared by both endings, so only the clear or death clip that plays first is ever heard.
    /// </summary>
    bool sound_Key;
    /// <summary>
    /// Set true once the player's x reaches 72.69; moveBar reads it to slide the bar down.
    /// </summary>
    public bool bar_Key;

    //主人公の向きを取得するクラス
    public int GetplayerKey() {
        return playerKey;
    }

    //主人公がダメージを受けたか取得するクラス
    public int P_GethitKey() {
        return P_hitKey;
    }

    //主人公が死亡したか取得するクラス
    public int GetdieKey() {
        return P_dieKey;
    }

    //ゲームをクリアしたか取得するクラス
    public int GetclearKey() {
        return P_clearKey;
    }

    //何点で終了したか取得するクラス
    public static int GetScore() {
        return Result_Score;
    }

    void Start(){
        gamedirector = GameObject.Find("GameDirector");
        fariy = GameObject.Find("Fariy");
        scoreText = GameObject.Find("Score");
        boss = GameObject.FindGameObjectWithTag("b_Mush");
        weaponText = GameObject.Find("Weapon");

        P_HpScript = gamedirector.GetComponent<HPBarCtrl>();
        P_SpriteRender = GetComponent<SpriteRenderer>();
        BossScript = boss.GetComponent<BossMush_Controller>();

        rigid2D = GetComponent< Rigidbody2D >();  //主人公のRigidbody2D取得
        animator = GetComponent<Animator>();
        PlayerSound = GetComponent<AudioSource>();
        weaponScript = weaponText.GetComponent<weaponCtrl>();
    }

    /*プレイヤーが衝突した時の処理*/
    void OnCollisionEnter2D(Collision2D collision){
        /* 通常の敵オブジェクトに衝突したら */
        if (collision.gameObject.tag  ==  "Enemy1") {
            // Enemy1 and n_Mush cost 2 HP through Decrease_Enemy, and b_Mush costs 4 through
            // Decrease_Boss.
            P_hitKey = 1;
            P_GethitKey();
            // The hit flag is set even at 0 HP, but sound, red flash and damage need HP above 0 and
            // no clear or death action under way.
            if(P_HpScript.Player_Hp > 0 && action_Key == 0){ //HPが0以上
                PlayerSound.PlayOneShot(damage_SE);
                P_SpriteRender.color = new Color(1, 0, 0, 1);  //敵にぶつかったら、プレイヤーは赤く光る
                P_HpScript.Decrease_Enemy();  //敵にぶつかったら、体力が2減少
            }
        }
        /*　中型のボスオブジェクトに衝突したら */
        else if (collision.gameObject.tag == "n_Mush"){
            P_hitKey = 1;
            P_GethitKey();
            if(P_HpScript.Player_Hp > 0 && action_Key == 0) //HPが0以上
            {
                PlayerSound.PlayOneShot(damage_SE);
                P_SpriteRender.color = new Color(1, 0, 0, 1);//敵にぶつかったら、プレイヤーは赤く光る
                P_HpScript.Decrease_Enemy();	//敵にぶつかったら、体力が2減少
            }
        }
        /* ラスボスのオブジェクトに衝突したら */
        else if (collision.gameObject.tag == "b_Mush"){
            P_hitKey = 1;
            P_GethitKey();
            if (P_HpScript.Player_Hp > 0 && action_Key == 0) //HPが0以上
            {
                PlayerSound.PlayOneShot(damage_SE);
                P_SpriteRender.color = new Color(1, 0, 0, 1);//敵にぶつかったら、プレイヤーは赤くなる
                P_HpScript.Decrease_Boss();//ボスにぶつかったら、体力が4減少
            }
        }
    }

    void OnTriggerEnter2D(Collider2D collision){
        /* 妖精に接触したら */
        if (collision.gameObject.tag == "Fairy"){
            // Each fairy gives 10 points. Healing adds 3 and clamps at 30, so 28.5 becomes 31.5
            // and then 30, while at full HP the heal block is skipped.
            PlayerSound.PlayOneShot(get_SE);

            P_Score += 10;
            //デバッグ表示
            scoreText.GetComponent<Text>().text = "Score: " + P_Score.ToString();

            if (P_HpScript.Player_Hp < 30.0f ){ //HPが30.0以下の時、3加算
                P_HpScript.Player_Hp += 3.0f;
                if (P_HpScript.Player_Hp > 30.0f){ //HP回復処理の結果、30以上になったら30固定値にして、オーバーフローを防ぐ
                    P_HpScript.Player_Hp = 30.0f;
                }
                P_HpScript._slider.value = P_HpScript.Player_Hp; //HPバーの値を増減
            }
        }
    }

    void Update(){
        //バーの解放処理
        if (transform.position.x >= 72.69){
            bar_Key = true;
        }


        //プレイヤーが衝突し、ダメージを受けた時のhit判定
        if (P_hitKey == 1){
            // Counts only while the flag is set, so the red tint ends 0.5 seconds after the flag
            // was first set; later hits during the flash do not restart the count.
            P_damage_Delta += Time.deltaTime;//0.5秒数える
            if (P_damage_Delta >= 0.5){ //0.5秒経過したら
                P_SpriteRender.color = new Color(1,1,1,1);  //プレイヤーの色を戻す
                P_hitKey = 0;
                P_damage_Delta = 0;
            }
        }


        //ジャンプ処理
        if ( Input.GetKeyDown (KeyCode.UpArrow) && rigid2D.velocity.y == 0 && action_Key == 0){  //上キーが押されて、地面にいる、主人公がアクション中ではない
            animator.SetTrigger( "JumpTrigger" );  //アニメーションに遷移
            rigid2D.AddForce( transform.up * jumpForce );  //ジャンプする力を印加
            animator.speed = 1.0f;  //アニメーションのスピードをデフォルトに
        }


        //攻撃処理
        if ( Input.GetKeyDown(KeyCode.Z) && action_Key == 0 && weaponScript.reloadKey == false){  //Zが押されて、主人公がアクション中ではない、リロード中ではない
            // Only the animation and sound are played here; bullets and ammo are handled by
            // BulletGenerator and weaponCtrl, which watch the Z key themselves.
            animator.SetTrigger( "ShotTrigger" );  //攻撃アニメーションに遷移
            PlayerSound.PlayOneShot(gun_SE);
            animator.speed = 1.0f;  //アニメーションのスピードをデフォルトに
        }


        //リロード処理
        reload_Delta += Time.deltaTime;
        // The reload sound plays on every X press, but the refill needs at least 1 second since
        // the last refill or since the scene began. Pressing X at 0.6 seconds plays the sound
        // without refilling.
        if (Input.GetKeyDown(KeyCode.X) && action_Key == 0){  //Xが押されて、主人公がアクション中ではない
            PlayerSound.PlayOneShot(reload_SE);
            if (reload_Delta >= 1.0f){  //前回のリロードから1秒以上経過していればリロードする

                // Clearing reloadKey lets this class and BulletGenerator fire again.
                weaponScript.reloadKey = false;
                weaponScript.bulletNum = 15;  //残弾15に戻して、リロードが完了する
                reload_Delta = 0;
            }
        }


        //プレイヤーの向きを変える処理
        if ( Input.GetKey( KeyCode.RightArrow ) ){  //右キーが押されたら右向きにする
            playerKey = 1;
        }
        // Checked after the right key, so holding both arrow keys leaves the player facing left.
        if ( Input.GetKey( KeyCode.LeftArrow ) ){   //左キーが押されたら左向きにする
            playerKey = -1;
        }


        //走るアニメーションに遷移
        animator.SetTrigger("RunTrigger");

        //走る処理
        if (action_Key == 0){  //主人公がアクション中ではない
            if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.LeftArrow)){  //右キーか左キーが押された

                /* 移動速度をmaxRunSpeed以下に制限
                Mathf.Abs()は引数を絶対値として返すメソッド
                例：１の場合は１。－１の場合は１ */
                if ( Mathf.Abs(rigid2D.velocity.x) < maxRunSpeed){
                    // The 40 limit only stops further force; velocity itself is not clamped, so
                    // one last push can carry speed a little past it.
                    rigid2D.AddForce( transform.right * playerKey * runForce);  //引数の方向へ移動
                }
                if(playerKey != 0){
                    transform.localScale = new Vector3(playerKey, 1, 1);  //プレイヤーの向きを変える処理
                }
            }
        }


        /*主人公のアクション*/
        //ボスが討伐された時
        if (BossScript.boss_deathKey == 1){  //ボスが死亡したとき主人公のアクション中にする
            action_Key = 1;
        }
        // HP above 0 separates the clear sequence from the death sequence below.
        if (action_Key == 1 && P_HpScript.Player_Hp > 0){  //主人公のアクション中、HPが0よりも大きい（ボスが死亡した場合にだけ該当
            P_action_Delta += Time.deltaTime;
            if (P_action_Delta >= 1.0){  //1秒後に
                // From 1 second on, the trigger and the score copy repeat every frame.
                animator.SetTrigger("ClearTrigger");  //勝利アクションへ遷移

                /*この処理は繰り返し呼び出されるため、SEを一度だけ再生するようにsound_Keyを判定に使用*/
                Result_Score = P_Score;
                GetScore();
                GetclearKey();
                if (!sound_Key){  //（勝利SEが止まっている）場合に
                    PlayerSound.volume = 0.5f;  //音量を0.5に
                    PlayerSound.PlayOneShot(clear_SE);  //ボス討伐SE再生
                    sound_Key = true;  //ここに一度きりしか入らないようにする
                }
            }

            if (P_action_Delta >= 9.0){  //9秒後に
                // Resetting the timer restarts the 1- and 9-second waits, while P_clearKey stays
                // 1.
                P_clearKey =  1;
                P_action_Delta = 0;
            }
        }

        //主人公が死亡したとき
        if (P_HpScript.Player_Hp <= 0){  //HPが0以下になったら主人公のアクション中にする
            // Runs every frame while HP is 0, setting the die trigger and copying the score each
            // time.
            action_Key = 1;
            P_action_Delta += Time.deltaTime;
            animator.SetTrigger("DieTrigger");  //死亡アクションへ遷移

            /*この処理は繰り返し呼び出されるため、SEを一度だけ再生するようにsound_Keyを判定に使用*/
            Result_Score = P_Score;
            GetScore();
            GetdieKey();
            if (!sound_Key){
                PlayerSound.volume = 0.8f;  //小さめの音
                PlayerSound.PlayOneShot(died_SE);  //主人公死亡SE再生
                sound_Key = true;
            }

            // Example: 12 seconds at 0 HP give P_dieKey 2, with 2 seconds already counted toward
            // the next step.
            if (P_action_Delta >= 5.0){ 
                P_dieKey++;
                P_action_Delta = 0;
            }
        }
        GetplayerKey();
    }
}
