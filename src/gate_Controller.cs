/*
 * At start, finds the "gate01" sprite and the boss controller by tag, then sets the gate color to
 * white with alpha gate_alfa. Update does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class gate_Controller : MonoBehaviour{
    GameObject gate;
    GameObject boss;
    public SpriteRenderer gate_spriteRenderer;
    public BossMush_Controller BossScript;
    float gate_alfa;
    float gate_red=1.0f;
    float gate_green=1.0f;
    float gate_blue=1.0f;
    int gateKey;
    void Start()
    {
        gate = GameObject.Find("gate01");
        boss = GameObject.FindGameObjectWithTag("b_Mush");
        BossScript = boss.GetComponent<BossMush_Controller>();
        gate_spriteRenderer = gate.GetComponent<SpriteRenderer>();
        // gate_alfa is never assigned, so it is 0 and the gate starts fully transparent.
        gate_spriteRenderer.color = new Color(gate_red, gate_green, gate_blue, gate_alfa);
    }
 
    // Update is called once per frame
    void Update()
    {
    }
}
