/*
 * Singleton that survives scene loads and holds each player's class, round, score, tokens, skill
 * flags and saved battle values; Awake clears all six skill arrays.
 */
using UnityEngine;

public class GameHandler : MonoBehaviour {

    public int p1Class,p2Class;
    public int round = 1;
    public int p1Score,p2Score,
                p1Tokens = 1,p2Tokens = 1;

    private float loadTimer;

    public bool[] p1c1Skills = new bool[5];
    public bool[] p1c2Skills = new bool[5];
    public bool[] p1c3Skills = new bool[5];

    public bool[] p2c1Skills = new bool[5];
    public bool[] p2c2Skills = new bool[5];
    public bool[] p2c3Skills = new bool[5];

    public bool isSaved;
    public int s_turn;
    public float s_p1Health,s_p2Health;
    public int s_p1Adren,s_p2Adren;
    public static GameHandler CHHelper;

void Awake()
{
        // The object is made persistent before the duplicate check, so the first instance survives
        // loads and any later copy is destroyed.
        DontDestroyOnLoad(gameObject);
        if(CHHelper == null)
            CHHelper = this;
        if(CHHelper != this)
            DestroyImmediate(gameObject);

        // Five iterations match the length of each skill array.
        for(int i = 0;i < 5;i++)
        {
            this.p1c1Skills[i] = false;
            this.p1c2Skills[i] = false;
            this.p1c3Skills[i] = false;

            this.p2c1Skills[i] = false;
            this.p2c2Skills[i] = false;
            this.p2c3Skills[i] = false;
        }
}

}
