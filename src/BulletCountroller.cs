/*
 * Moves one fired bullet: at start it reads the facing stored by BulletGenerator, flips its sprite
 * and pushes itself that way, then removes itself after 0.31 seconds or on touching anything not
 * tagged Player.
 */
using UnityEngine;

public class BulletCountroller : MonoBehaviour{   //発射した弾の挙動を制御するスクリプト

    float bulletForce = 450.0f;//    弾を推進させる力
    Rigidbody2D rigid2D;

    public BulletGenerator bulletScript;

    int bulletKey;

    void OnTriggerEnter2D(Collider2D collision){
        if(collision.gameObject.tag != "Player"){ //衝突した相手が主人公だったら反応しない
            Destroy(gameObject);   //主人公以外の相手との衝突で消滅
        }
    }

    void Start(){
        rigid2D = GetComponent<Rigidbody2D>();  //弾スクリプトのRigidbody2D取得
        GameObject bulletGenerator = GameObject.Find("BulletGenerator");  //弾発生オブジェクトのスクリプトを取得
        bulletScript = bulletGenerator.GetComponent<BulletGenerator>();

        //プレイヤーが向いている方向に合わせて、発射する弾も同様の方向にする
        if ( Input.GetKeyDown (KeyCode.Z) ) {
            bulletScript.GetpCountroller();  //他スクリプトのメソッドを呼び出し
            // bulletKey is 1 or -1, so facing left gives a scale of (-0.4, 0.4, 0.4) and a push of
            // 450 along -transform.right.
            bulletKey = bulletScript.GetpCountroller();
            transform.localScale = new Vector3( bulletKey * 0.4f , 0.4f, 0.4f ); //プレイヤー（向き）に合わせて弾の画像の向きを変更

            rigid2D.AddForce(transform.right*bulletForce*bulletKey); //変更後の向きに弾を推進させる

            Destroy(gameObject, 0.31f);  //弾を0.31秒で消滅
        }
    }
    
    void Update(){
    }
}
