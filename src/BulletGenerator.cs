/*
 * Spawns bullets for the player. On each Z press it copies the player's facing from
 * PlayerController into pCountroller. Then, if more than 0.1 seconds have passed since the last
 * spawn and weaponCtrl is not reloading, it creates a bullet from the prefab just above the
 * player. Each new bullet reads pCountroller in its own Start to choose its direction.
 */
using UnityEngine;

public class BulletGenerator : MonoBehaviour{  //弾を生成するスクリプト

    public GameObject bulletPrefab;
    public PlayerController anotherScript;
    public weaponCtrl weaponScript;
    public int pCountroller = 1;     //現在の向き保管用  右：１ , 左：－１

    GameObject player;
    GameObject weaponText;
    Rigidbody2D rigid2D;

    /// <summary>
    /// Grows every frame and is reset only when a bullet spawns, so the 0.1-second gap counts from
    /// the last spawn, not from the last press.
    /// </summary>
    public float bullet_Delta;  //弾の発射間隔計測用

    public int GetpCountroller() {
        return pCountroller;
    }

    void Start(){
        rigid2D = GetComponent<Rigidbody2D>();

        player = GameObject.Find("Unitychan_Hundgun1_1");  //弾発生オブジェクトからプレイヤーオブジェクトを取得
        weaponText = GameObject.Find("Weapon");  //武器を取得

        //プレイヤーオブジェクト、武器のスクリプトを参照
        anotherScript = player.GetComponent<PlayerController>();
        weaponScript = weaponText.GetComponent<weaponCtrl>();
    }

    void Update(){
        bullet_Delta += Time.deltaTime;
        if(Input.GetKeyDown(KeyCode.Z)){
            anotherScript.GetplayerKey();  //他スクリプトのメソッドを呼び出し
            if (anotherScript.GetplayerKey() == 1){            // playerKeyが1（右方向）の時  pCountroller =  1 , （左方向）ならば -1
                pCountroller = 1;
                GetpCountroller();
            }
            else if (anotherScript.GetplayerKey() == -1){
                pCountroller = -1;
                GetpCountroller();
            }
            else{
                // Any value other than 1 or -1 keeps the previous facing.
                pCountroller = pCountroller;
                GetpCountroller();
            }

            if(bullet_Delta > 0.1f && weaponScript.reloadKey == false){
                Vector3 pPosition = player.transform.position;   //プレイヤーから弾発射の起点までの座標を取得

                GameObject bullet =  Instantiate(bulletPrefab);   //弾オブジェクトをプレハブで生成
                bullet.transform.position = new Vector3(pPosition.x, pPosition.y + 0.08f, 0);   //弾発射の座標を指定

                bullet_Delta = 0;
            }
        }
    }
}
