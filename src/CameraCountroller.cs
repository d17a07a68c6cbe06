/*
 * Makes the camera follow the player each frame at the player's x and 0.2 above the player's y.
 * The camera's own z is kept. Start also finds the boss by tag and caches the AudioSource and both
 * controllers, but Update uses only the player's position.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
 
public class CameraCountroller : MonoBehaviour{
    GameObject player;
    GameObject boss;
    public AudioClip fieldBGM;
    public AudioClip bossBGM;
    public PlayerController PlayerScript;
    public BossMush_Controller BossScript;
    public AudioSource GameSound;
    bool changeBGM;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Unitychan_Hundgun1_1");
        boss = GameObject.FindGameObjectWithTag("b_Mush");
        GameSound = GetComponent<AudioSource>();
        BossScript = boss.GetComponent<BossMush_Controller>();
        PlayerScript = player.GetComponent<PlayerController>();
    }
 
    // Update is called once per frame
    void Update()
    {
        Vector3 playerPos = player.transform.position;
        // Keeping z holds the camera at its set depth from the 2D scene while x and y follow the
        // player.
        transform.position= new Vector3(playerPos.x , playerPos.y +0.2f, transform.position.z);
        
    }
}
