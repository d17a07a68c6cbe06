/*
 * Drives the title screen from the state held by pointer_controller: change_Key 1 loads GameScene,
 * info_Key 1 fades in the first rule image, and info_Key 2 swaps it for the second. Backspace
 * hides the images and sets info_Key and fade_Key back to 0. fade_Key 0 is what makes
 * pointer_controller and UI_Fade_Controller show the cursor and menu text again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartScreenDirector : MonoBehaviour{  //スタート画面を制御するスクリプト

/*
変更先を後から書き換えなくても良いように、それぞれの名をオブジェクト元から参照して、
変数に入れる
*/
        GameObject pointer;
        GameObject UI_Text;
        GameObject rule1;
        GameObject rule2;

        public SpriteRenderer rule1_spriteRenderer;
        public SpriteRenderer rule2_spriteRenderer;
        public pointer_controller pointerScript;
        public UI_Fade_Controller UI_FadeScript;

        int page_Key;

       //ルールの色情報
        float rule1_red = 1.0f, rule1_green = 1.0f , rule1_blue = 1.0f , rule1_alfa;
        /// <summary>
        /// Both alpha values start at 0, so the rule images begin invisible once their colour is
        /// set.
        /// </summary>
        float rule2_red = 1.0f, rule2_green = 1.0f , rule2_blue = 1.0f , rule2_alfa;

        /// <summary>
        /// Only rule1's colour is set at start; rule2 keeps its scene colour until info_Key reaches
        /// 2.
        /// </summary>
        void Start(){
            pointer = GameObject.Find("pointer");
            rule1 = GameObject.Find("game_rule1");
            rule2 = GameObject.Find("game_rule2");
            UI_Text = GameObject.FindGameObjectWithTag("UI_txt");
            
            rule1_spriteRenderer = rule1.GetComponent<SpriteRenderer>();  //SpriteRendererのGetComponent
            rule2_spriteRenderer = rule2.GetComponent<SpriteRenderer>();

            pointerScript = pointer.GetComponent<pointer_controller>();  //pointerスクリプトのGetComponent
            UI_FadeScript = UI_Text.GetComponent<UI_Fade_Controller>();

            /*ルールの初期化*/
            rule1_spriteRenderer.color = new Color(rule1_red, rule1_green, rule1_blue, rule1_alfa);
        }

    void Update(){

/*
 各条件式で、それぞれ指定した番号の場合に遷移するようになっている
 */
        if(pointerScript.Get_change_Key() == 1){  //ゲーム画面へ移行する処理
            SceneManager.LoadScene("GameScene");
        }
        /*操作説明*/
        if(pointerScript.Get_info_Key() >= 1){
            if(pointerScript.info_Key == 1){
                // Alpha rises 0.08 per frame with no cap, so the image is fully opaque after 13
                // frames (1.04), at a speed tied to the frame rate.
                rule1_alfa += 0.08f;  //ルールをだんだん表示させる
                rule1_spriteRenderer.color = new Color(rule1_red, rule1_green, rule1_blue, rule1_alfa);

                if(Input.GetKeyDown(KeyCode.Backspace)){  //バックキーが押されたら戻す
                    rule1_alfa = 0f;
                    rule1_spriteRenderer.color = new Color(rule1_red, rule1_green, rule1_blue, rule1_alfa);

                    pointerScript.info_Key = 0;
                    pointerScript.fade_Key = 0;
                }
            }

            // rule1 is forced back to transparent on every frame of page 2.
            if(pointerScript.info_Key == 2){
                rule1_alfa = 0f;
                rule1_spriteRenderer.color = new Color(rule1_red, rule1_green, rule1_blue, rule1_alfa);
                rule2_alfa += 0.08f;  //ルールをだんだん表示させる
                rule2_spriteRenderer.color = new Color(rule2_red, rule2_green, rule2_blue, rule2_alfa);
            
                if(Input.GetKeyDown(KeyCode.Backspace)){  //バックキーが押されたら戻す
                    rule2_alfa = 0f;
                    rule2_spriteRenderer.color = new Color(rule2_red, rule2_green, rule2_blue, rule2_alfa);
                
                    pointerScript.info_Key = 0;
                    pointerScript.fade_Key = 0;
                }
            }
            // Runs for any info_Key of 1 or more, in the same frame as the inner checks. At 3 or
            // more, reached by further Enter presses, this is the only branch left.
            if(Input.GetKeyDown(KeyCode.Backspace)){  //間違って右画像が出たとき用にもう一個条件式を追加
                    rule2_alfa = 0f;
                    rule2_spriteRenderer.color = new Color(rule2_red, rule2_green, rule2_blue, rule2_alfa);
                
                    pointerScript.info_Key = 0;
                    pointerScript.fade_Key = 0;
            }
        }
    }
}
