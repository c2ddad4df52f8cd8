using UnityEngine;
using static GameHandler;

/// <summary>
/// Runs one match as a turn state machine (tap battle, player 1, player 2, KO, overview). It holds
/// health and adrenaline for both players and drives the UI from them every frame.
/// </summary>
public class GM : MonoBehaviour
{
    //Each player has to have a health, class, and adrenaline.
    public float p1Health = 0.001f;
    public float p2Health = 0.001f;
    public int p1Class = 1;
    public int p2Class = 1;
    public int p1Adrenaline, p2Adrenaline;
    public TapBattleState tapState;//Used to get the state of tap battle.

    public bool drawGUI;//Used to draw the UI.
    public bool drawPlayerUI;
    public bool roundBegin;//is it the beginning of the round?
    public GameObject[] playerNames = new GameObject[2];

    /*
     * Note: Game will run on 1 basis, 
     * 0 = tap battle
     * 1 = player 01, 
     * 2 = player 02, 
     * 3 = round is over (KO), 
     * 4 = overview cutscene
     */
    public int turn = 3; //Who's turn is it?

    private GameObject adrenalineBar;//reference for the bar
    private GameObject[] healthBars = new GameObject[2];//reference for health bar.

    private GameObject UI;//UI reference
    private GameObject playerUI;//UI reference
    public Material mainSkybox;//add the sky box.
    public float overViewTimer;//for each overview round.

    //Reference for all materials
    public Material[] classSkins = new Material[6];
    private GameObject[] playerReference = new GameObject[2];
    public int previousTurn;//what turn it was.
    private int hit;//damage
    private int adrenGain;//variable to track adrenaline gain
    private bool attackLock; // bool to check to see if attack animtion and damage have been completed.
    private GameObject hmTmp;//for the hit marker
    public GameObject hitMarker;
    public GameObject criticalHit;
    public bool showCrit;
    private float critTimer;
    public AudioClip critSound;
    private bool fireCritSound;
    private bool adrenLock;
    private int winner;
    public GameObject gainhealthParticles;
    public GameObject loseHealthParticles;
    public GameObject roundLabel;
    public GameObject koLabel;
    public GameObject p1ScoreLabel;
    public GameObject p2ScoreLabel;
    public GameObject bonusTokenLabel;
    private float koTimer;

    //Tap Battle Logic
    private int p1Taps, p2Taps;//holds the taps of P1 and P2
    private float tapTimer = 3.0f;//for the countdown
    private int victor;//Who started off?


    //For starting, ... and skybox.
    private GameObject GameCamera;
    private float skyboxTimer;
    private float skyboxTimer2;

    //Reference for Tap Battle logic.
    private GameObject[] tcScores = new GameObject[2];//scores of P1
    private GameObject tcTime;//time
    private GameObject tcReady;//ready
    private GameObject tcGo;//go
    private GameObject tcFinish;//finish
    private GameObject[] tcWait = new GameObject[2];//waiting
    private GameObject[] tcTap = new GameObject[2];//tap tap tap
    private GameObject tcVictor;//Who's gotta go first.
    private GameObject tcSpace;//Space to continute
    private GameObject[] tcHeaders = new GameObject[2];//tag for headers

    //For the UI buttons to toggle.
    private GameObject[] uiButtons = new GameObject[4];

    /// <summary>
    /// Wake is called before start.
    /// </summary>
    void Awake()
    {
        //For saving state, if true.
        if (CHHelper.isSaved)
        {
            // Awake runs before Start, so the saved values are read here before Start clears them.
            turn = CHHelper.s_turn;
            p1Health = CHHelper.s_p1Health;
            p2Health = CHHelper.s_p2Health;
            p1Adrenaline = CHHelper.s_p1Adren;
            p2Adrenaline = CHHelper.s_p2Adren;
        }

    }

    /// <summary>
    /// Save's the game.
    /// </summary>
    public void Save()
    {
        // Only turn, health and adrenaline are saved, the same five values Awake restores.
        CHHelper.isSaved = true;
        CHHelper.s_turn = turn;
        CHHelper.s_p1Health = p1Health;
        CHHelper.s_p2Health = p2Health;
        CHHelper.s_p1Adren = p1Adrenaline;
        CHHelper.s_p2Adren = p2Adrenaline;
    }

    /// <summary>
    /// Use this for initialization
    /// </summary>
    void Start()
    {
        //Start off with a tap battle.
        tapState = TapBattleState.WAITING;

        //Grab the UI objects 
        UI = GameObject.FindGameObjectWithTag("UI");
        GameCamera = GameObject.FindGameObjectWithTag("MainCamera");

        //Grab references of the players - animators and others.
        playerReference[0] = GameObject.FindGameObjectWithTag("Player01");
        playerReference[1] = GameObject.FindGameObjectWithTag("Player02");

        //For the health bar references.
        healthBars[0] = GameObject.FindGameObjectWithTag("p1HealthBar");
        healthBars[1] = GameObject.FindGameObjectWithTag("p2HealthBar");

        //Adrenaline bar
        adrenalineBar = GameObject.FindGameObjectWithTag("ABar");

        //All of the Tap Battle references
        tcScores[0] = GameObject.FindGameObjectWithTag("TCScoreP1");
        tcScores[1] = GameObject.FindGameObjectWithTag("TCScoreP2");
        tcTime = GameObject.FindGameObjectWithTag("TCTime");
        tcWait[0] = GameObject.FindGameObjectWithTag("TCWaitP1");
        tcWait[1] = GameObject.FindGameObjectWithTag("TCWaitP2");
        tcTap[0] = GameObject.FindGameObjectWithTag("TCTapP1");
        tcTap[1] = GameObject.FindGameObjectWithTag("TCTapP2");
        tcReady = GameObject.FindGameObjectWithTag("TCReady");
        tcGo = GameObject.FindGameObjectWithTag("TCGo");
        tcFinish = GameObject.FindGameObjectWithTag("TCFinish");
        tcVictor = GameObject.FindGameObjectWithTag("TCVictor");
        tcSpace = GameObject.FindGameObjectWithTag("TCSpace");
        // All headers are returned, and at least two are needed because indexes 0 and 1 are used
        // throughout.
        tcHeaders = GameObject.FindGameObjectsWithTag("TBHeader"); //find all headers

        //pull the UI
        playerUI = GameObject.FindGameObjectWithTag("PlayerUI");

        //UI references for toggling displays.
        uiButtons[0] = GameObject.Find("BASIC");
        uiButtons[1] = GameObject.Find("GREATER");
        uiButtons[2] = GameObject.Find("ULTIMATE");
        uiButtons[3] = GameObject.Find("HEAL");

        //Deactivate all of tap battle.
        tcScores[0].SetActive(false);
        tcScores[1].SetActive(false);
        tcTime.SetActive(false);
        tcWait[0].SetActive(false);
        tcWait[1].SetActive(false);
        tcTap[0].SetActive(false);
        tcTap[1].SetActive(false);
        tcReady.SetActive(false);
        tcGo.SetActive(false);
        tcFinish.SetActive(false);
        tcVictor.SetActive(false);
        tcSpace.SetActive(false);
        tcHeaders[0].SetActive(false);
        tcHeaders[1].SetActive(false);

        //Check to see if there is a saved game. If true, then load and 
        //start where they left off.
        if (CHHelper.isSaved)
        {
            // The save is consumed once. Clearing it here means a later load of this scene starts
            // fresh unless Save() is called again.
            CHHelper.isSaved = false;

            //reset the save if we are going with the default!
            CHHelper.s_turn = 0;
            CHHelper.s_p1Health = 0.0f;
            CHHelper.s_p2Health = 0.0f;
            CHHelper.s_p1Adren = 0;
            CHHelper.s_p2Adren = 0;
            drawGUI = true;//draw the player's UI
            drawPlayerUI = true;//draw the player's UI        
        }


    }

    /// <summary>
    /// Update is called once per frame
    /// </summary>
    void Update()
    {
        //Used for updating the classes!
        try
        {
            // Classes are re-read every frame, so Attack and classUpdate always use the current
            // selection.
            p1Class = CHHelper.p1Class;
            p2Class = CHHelper.p2Class;
        }
        catch
        {
            Debug.LogWarning("Class handler has not been recieved");
        }


        //Draw the UI?
        if (drawGUI)
        {
            UI.SetActive(true);
        } else
        {
            UI.SetActive(false);
        }

        //Draw player UI
        if (drawPlayerUI)
        {
            playerUI.SetActive(true);
        } else
        {
            playerUI.SetActive(false);
        }
        //Switch to determine the turn for who's going.
        switch (turn)
        {
            case 0://tap battle
                TapBattle();
                drawPlayerUI = false;
            break;
            case 1://Player01  turn
                GameCamera.GetComponent<CameraLerp>().cameralocation = CameraLocations.PLAYER01;
                changeSkybox(0);
                drawPlayerUI = true;
            break;
            case 2://Player02  turn
                GameCamera.GetComponent<CameraLerp>().cameralocation = CameraLocations.PLAYER02;
                changeSkybox(0);
                drawPlayerUI = true;
            break;
            case 3://KO - the round is over.
                //koTimer starts and we are doing death labels.
                if (koTimer <= 4)
                {
                    GameCamera.GetComponent<CameraLerp>().cameralocation = CameraLocations.OVERVEIW;
                }
                koLabel.SetActive(true);//draw the ko label.
                koTimer += Time.deltaTime;

                //If KO timer reached 4 seconds.
                if (koTimer >= 4)
                {
                    //change back to tap battle.
                    koLabel.SetActive(false);
                    // This is called every frame from 4 s on, which advances the fade toward the
                    // tap-battle sky.
                    changeSkybox(1);
                    drawGUI = false;
                    GameCamera.GetComponent<CameraLerp>().cameralocation = CameraLocations.TAPBATTLE;

                    //Length of the reveal
                    if (koTimer >= 8)
                    {
                        //add back the tokens!
                        CHHelper.p1Tokens++;
                        CHHelper.p2Tokens++;
                        //Increment Round
                        CHHelper.round++;

                        if (winner == 1)
                        {
                            CHHelper.p1Score++;
                            //to prevent some weird save issues, we reset it.
                            CHHelper.isSaved = false;
                            CHHelper.s_turn = 0;
                            CHHelper.s_p1Health = 0.0f;
                            CHHelper.s_p2Health = 0.0f;
                            CHHelper.s_p1Adren = 0;
                            CHHelper.s_p2Adren = 0;
                            // The save fields above were cleared first so the next GM.Awake does
                            // not restore this finished match.
                            Application.LoadLevel(3);//P1 wins
                            
                        }

                        if (winner == 2)
                        {
                            CHHelper.p2Score++;
                            //to prevent some weird save issues, we reset it.
                            CHHelper.isSaved = false;
                            CHHelper.s_turn = 0;
                            CHHelper.s_p1Health = 0.0f;
                            CHHelper.s_p2Health = 0.0f;
                            CHHelper.s_p1Adren = 0;
                            CHHelper.s_p2Adren = 0;
                            Application.LoadLevel(4);//P2 wins
                        }
                        
                    }
                }
            break;
            case 4://overview screeen
                
                GameCamera.GetComponent<CameraLerp>().cameralocation = CameraLocations.OVERVEIW;
                drawPlayerUI = false;

                overViewTimer += Time.deltaTime;

                //timer panned -  do the crit stuff
                if (overViewTimer >= 2)
                {
                    // The crit banner stays up 1.5 s from the 2 s mark, and fireCritSound makes
                    // the sound play once.
                    if (showCrit)
                    {
                        criticalHit.SetActive(true);//Make sound 
                        if (!fireCritSound)
                        {
                            fireCritSound = true;
                            this.audio.PlayOneShot(critSound);
                        }
                        critTimer += Time.deltaTime;
                        if (critTimer >= 1.5f)
                        {
                            criticalHit.SetActive(false);
                            critTimer = 0.0f;
                            fireCritSound = false;
                            showCrit = false;
                        }
                    }
                    //Do the attack.
                    if (!attackLock)
                    {
                        //PLAYER 1 TURN
                        if (previousTurn == 1)
                        {
                            //Attack the enemy
                            if (hit >= 0)
                            {
                                p2Health -= hit;

                                // Zero damage shows a blue MISS marker instead of red, with no
                                // particles.
                                if (hit != 0)
                                {
                                    //particles
                                    Instantiate(loseHealthParticles, playerReference[1].transform.position, Quaternion.identity);

                                    //hitmarker
                                    hmTmp = Instantiate(hitMarker, playerReference[1].transform.position, Quaternion.identity) as GameObject;
                                    hmTmp.GetComponentInChildren<TextMesh>().color = Color.red;
                                    hmTmp.GetComponentInChildren<TextMesh>().text = "-" + hit.ToString();
                                }
                                if (hit == 0)
                                {
                                    hmTmp = Instantiate(hitMarker, playerReference[1].transform.position, Quaternion.identity) as GameObject;
                                    hmTmp.GetComponentInChildren<TextMesh>().color = Color.blue;
                                    hmTmp.GetComponentInChildren<TextMesh>().text = "MISS!";
                                }
                            }

                            //Heal!
                            if (hit < 0)
                            {
                                hit = Mathf.Abs(hit);

                                // The heal is capped at 100: at 90 health a heal of 15 gives 100,
                                // not 105.
                                if ((hit + p1Health) > 100)
                                {
                                    //Cap reached!
                                    p1Health = 100.0f;
                                }
                                else
                                {
                                    p1Health += hit;
                                }

                                //particles 
                                Instantiate(gainhealthParticles, playerReference[0].transform.position, Quaternion.identity);


                                //hitmarker
                                hmTmp = Instantiate(hitMarker, playerReference[0].transform.position, Quaternion.identity) as GameObject;
                                hmTmp.GetComponentInChildren<TextMesh>().color = Color.green;
                                hmTmp.GetComponentInChildren<TextMesh>().text = "+" + hit.ToString();
                            }


                            // attackLock keeps the hit from being applied again on every later
                            // frame of this overview. It is cleared only when the turn passes at 5
                            // seconds.
                            attackLock = true;
                        }

                        //PLAYER 2 turn
                        if (previousTurn == 2)
                        {
                            //Attack the enemy.
                            if (hit >= 0)
                            {
                                p1Health -= hit;

                                if (hit != 0)
                                {
                                    //particles
                                    Instantiate(loseHealthParticles, playerReference[0].transform.position, Quaternion.identity);

                                    //hitMarker
                                    hmTmp = Instantiate(hitMarker, playerReference[0].transform.position, Quaternion.identity) as GameObject;
                                    hmTmp.GetComponentInChildren<TextMesh>().color = Color.red;
                                    hmTmp.GetComponentInChildren<TextMesh>().text = "-" + hit.ToString();
                                }
                                if (hit == 0)
                                {
                                    hmTmp = Instantiate(hitMarker, playerReference[0].transform.position, Quaternion.identity) as GameObject;
                                    hmTmp.GetComponentInChildren<TextMesh>().color = Color.blue;
                                    hmTmp.GetComponentInChildren<TextMesh>().text = "MISS!";
                                }
                            }
                            
                            //Heal!
                            if (hit < 0)
                            {
                                hit = Mathf.Abs(hit);

                                if ((hit + p2Health) > 100)
                                {
                                    //Cap is reached
                                    p2Health = 100.0f;
                                }
                                else
                                {
                                    p2Health += hit;
                                }

                                //Particles
                                Instantiate(gainhealthParticles, playerReference[1].transform.position, Quaternion.identity);

                                //hitmarker 
                                hmTmp = Instantiate(hitMarker, playerReference[1].transform.position, Quaternion.identity) as GameObject;
                                hmTmp.GetComponentInChildren<TextMesh>().color = Color.green;
                                hmTmp.GetComponentInChildren<TextMesh>().text = "+" + hit.ToString();

                            }

                            attackLock = true;
                        }

                    }

                    //adrenaline Gain
                    if (overViewTimer >= 3 && !adrenLock)
                    {

                        // Set first so the gain and its marker happen once per overview, after the
                        // hit at 2 seconds and before the turn change at 5.
                        adrenLock = true;

                        if (previousTurn == 1)
                        {

                            //hit marker
                            hmTmp = Instantiate(hitMarker, playerReference[0].transform.position, Quaternion.identity) as GameObject;
                            hmTmp.GetComponentInChildren<TextMesh>().color = Color.yellow;
                            hmTmp.GetComponentInChildren<TextMesh>().text = "+" + adrenGain.ToString();


                            // Adrenaline is capped at 100: 90 plus a gain of 20 gives 100.
                            if ((adrenGain + p1Adrenaline) > 100)
                            {
                                //Cap is reached
                                p1Adrenaline = 100;
                            }
                            else
                            {
                                p1Adrenaline += adrenGain;
                            }

                        }
                        if (previousTurn == 2)
                        {
                            //hit marker
                            hmTmp = Instantiate(hitMarker, playerReference[1].transform.position, Quaternion.identity) as GameObject;
                            hmTmp.GetComponentInChildren<TextMesh>().color = Color.yellow;
                            hmTmp.GetComponentInChildren<TextMesh>().text = "+" + adrenGain.ToString();

                            if ((adrenGain + p2Adrenaline) > 100)
                            {
                                //Cap is reached
                                p2Adrenaline = 100;
                            }
                            else
                            {
                                p2Adrenaline += adrenGain;
                            }
                        }
                    }

                    //the reveal is done - 5 seconds
                    if (overViewTimer >= 5)
                    {
                        if (previousTurn == 1)
                        {
                            turn = 2;
                        }
                        if (previousTurn == 2)
                        {
                            turn = 1;
                        }
                        //reset the stuffs
                        overViewTimer = 0.0f;
                        attackLock = false;
                        adrenLock = false;
                    }
                }
                
            break;
            default://improper input - error message
                Debug.Log("Error! GM.cs main switch is out of bounds!"); 
            break;
        }

        classUpdate();//class update

        scoreKeeper();//score keeping

        //quit
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();    
        }

        // Health() also runs the round-begin fill, so health only climbs while the UI is drawn and
        // active.
        if (drawGUI && UI.activeInHierarchy)
        {
            Health();//modify the bars
            TurnIndicator();
            Adrenaline();
            ControlLock();//Hide buttons when you don't have enough stamina
            tokenCheck(); //See if you have a token, if so light up the token.
        }
    }

    #region HPAttack

    /// <summary>
    /// Takes in  the attacking player and uses skills in calc to calc damage.
    /// </summary>
    /// <param name="attackingPlayer"> Determines who's doing the attack: player 1: character 1, etc.</param>
    /// <param name="isDamaging"> Determines whether or not the attack has a healing affect, or damage.<see cref="isDamaging"/></param>
    /// <param name="attackCode"> Determines the attack code that is determined and connects to certain variables in the skill data. Also takes account for switching.</param>
    /// <param name="playerClass"> Determines the attacking players' class. (modified as of Jan. 05)</param>
    public void Attack(int attackingPlayer, bool isDamaging, int attackCode, int playerClass)
    {
        //Attacking Player 01
        if (attackingPlayer == 1)
        {
            // The skill set is chosen by p1Class, which Update copies from CHHelper every frame.
            // With a class outside 1 to 3, hit and adrenGain keep their values from the previous
            // attack.
            switch (p1Class)
            {
                case 1:
                    // The overview reads hit as damage when positive, as a miss at 0 and as a heal
                    // to the attacker when negative.
                    hit = this.gameObject.GetComponent<Calculation>().CalcDMG(p1Class, GameHandler.CHHelper.p1c1Skills, attackCode);
                    adrenGain = this.gameObject.GetComponent<Calculation>().AdrenalineCalc(p1Class, GameHandler.CHHelper.p1c1Skills);
                    break;
                case 2:
                    hit = this.gameObject.GetComponent<Calculation>().CalcDMG(p1Class, GameHandler.CHHelper.p1c2Skills, attackCode);
                    adrenGain = this.gameObject.GetComponent<Calculation>().AdrenalineCalc(p1Class, GameHandler.CHHelper.p1c2Skills);
                    break;
                case 3:
                    hit = this.gameObject.GetComponent<Calculation>().CalcDMG(p1Class, GameHandler.CHHelper.p1c3Skills, attackCode);
                    adrenGain = this.gameObject.GetComponent<Calculation>().AdrenalineCalc(p1Class, GameHandler.CHHelper.p1c3Skills);
                    break;
            }
            // Costs match the ControlLock thresholds (50, 100, 25), and BASIC is free. ControlLock
            // disables each button while the player has less than its cost.
            switch (attackCode)//change stamina
            {
                case 2:
                    p1Adrenaline -= 50;//greater
                    break;
                case 3:
                    p1Adrenaline -= 100;//ultimate
                    break;
                case 4:
                    p1Adrenaline -= 25;//heal
                    break;
            }
        }

        //Attacking player 02
        if (attackingPlayer == 2)
        {
            switch (p2Class)
            {
                case 1:
                    hit = this.gameObject.GetComponent<Calculation>().CalcDMG(p2Class, GameHandler.CHHelper.p2c1Skills, attackCode);
                    adrenGain = this.gameObject.GetComponent<Calculation>().AdrenalineCalc(p2Class, GameHandler.CHHelper.p2c1Skills);
                    break;
                case 2:
                    hit = this.gameObject.GetComponent<Calculation>().CalcDMG(p2Class, GameHandler.CHHelper.p2c2Skills, attackCode);
                    adrenGain = this.gameObject.GetComponent<Calculation>().AdrenalineCalc(p2Class, GameHandler.CHHelper.p2c2Skills);
                    break;
                case 3:
                    hit = this.gameObject.GetComponent<Calculation>().CalcDMG(p2Class, GameHandler.CHHelper.p2c3Skills, attackCode);
                    adrenGain = this.gameObject.GetComponent<Calculation>().AdrenalineCalc(p2Class, GameHandler.CHHelper.p2c3Skills);
                    break;
            }
            switch (attackCode)//change stamina
            {
                case 2:
                    p2Adrenaline -= 50;//greater
                    break;
                case 3:
                    p2Adrenaline -= 100;//ultimate
                    break;
                case 4:
                    p2Adrenaline -= 25;//heal
                    break;
            }
        }

    }
    #endregion

    #region UI Changes
   
    /// <summary>
    /// Modifys the adrenaline bar on a per player basis every 
    /// GameLoop.
    /// </summary>
    void Adrenaline()
    {
        switch (turn)
        {
            case 1:
                // Dividing by 100.0f keeps this float division. 40 adrenaline gives a scale of
                // 0.4, whereas an int division would give 0 for anything under 100.
                adrenalineBar.transform.localScale = new Vector3(p1Adrenaline / 100.0f, 1.0f, 1.0f);
            break;
            case 2:
            adrenalineBar.transform.localScale = new Vector3(p2Adrenaline / 100.0f, 1.0f, 1.0f);
            break;
            //no one is in the match
            default:
            adrenalineBar.transform.localScale = new Vector3(0, 1.0f, 1.0f);
            break;
        }
    }

    /// <summary>
    /// Shows the bonus tokens of the player whose turn it is.
    /// </summary>
    void tokenCheck()
    {
        if (turn == 1)
        {
            bonusTokenLabel.GetComponent<UILabel>().text = "+" + CHHelper.p1Tokens.ToString();

            if (CHHelper.p1Tokens >= 1)
            {
                // PingPong moves the green channel 0 to 1 and back every 2 seconds, so the label
                // flashes between magenta and white while a token is held.
                bonusTokenLabel.GetComponent<UILabel>().color = new Color(1.0f, Mathf.PingPong(Time.time, 1), 1.0f);
            }
            else
            {
                bonusTokenLabel.GetComponent<UILabel>().color = Color.yellow;
            }
        }
        if (turn == 2)
        {
            bonusTokenLabel.GetComponent<UILabel>().text = "+" + CHHelper.p2Tokens.ToString();

            if (CHHelper.p2Tokens >= 1)
            {
                bonusTokenLabel.GetComponent<UILabel>().color = new Color(1.0f, Mathf.PingPong(Time.time, 1), 1.0f);
            }
            else
            {
                bonusTokenLabel.GetComponent<UILabel>().color = Color.yellow;
            }
        }
    }


    /// <summary>
    /// Function modifys the health bars per player base. Handles the changes of all health calculations/
    /// </summary>
    void Health()
    {
        //ROUND BEGIN - ADDING HEALTH UP TO MAX made it for a cleaner game.
        if (roundBegin)
        {
            // The bars fill at 30 per second: from 0.001 they reach 100 in about 3.3 seconds. Only
            // p1Health is tested, and both are then set to 100 together.
            p1Health += (Time.deltaTime * 30);
            p2Health += (Time.deltaTime * 30);

            if (p1Health >= 100)
            {
                p1Health = 100;
                p2Health = 100;

                roundBegin = false;
            }
        }




        //modify the value.
        healthBars[0].transform.localScale = new Vector3(p1Health / 100.0f, 1.0f, 1.0f);
        healthBars[1].transform.localScale = new Vector3(p2Health / 100.0f, 1.0f, 1.0f);
    }

    /// <summary>
    /// This is run every GameLoop - changes all skins per class.
    /// </summary>
    void classUpdate()
    {
        //Change meshes per player 01

        switch (p1Class)
        {
            case 1:
                playerReference[0].renderer.material = classSkins[0];
                if (playerNames[0].activeInHierarchy)
                {
                    playerNames[0].GetComponent<UILabel>().text = "HYPE"; //as hype
                }
                break;
            case 2:
                playerReference[0].renderer.material = classSkins[1];
                if (playerNames[0].activeInHierarchy)
                {
                    playerNames[0].GetComponent<UILabel>().text = "STRONK";
                }
                break;
            case 3:
                playerReference[0].renderer.material = classSkins[2];
                if (playerNames[0].activeInHierarchy)
                {
                    playerNames[0].GetComponent<UILabel>().text = "BLOCK-O";
                }
                break;
        }

        //Change meshes per player 02
        switch (p2Class)
        {
            case 1:
                playerReference[1].renderer.material = classSkins[3];
                if (playerNames[1].activeInHierarchy)
                {
                    playerNames[1].GetComponent<UILabel>().text = "PEPPY";
                }
                break;
            case 2:
                playerReference[1].renderer.material = classSkins[4];
                if (playerNames[1].activeInHierarchy)
                {
                    playerNames[1].GetComponent<UILabel>().text = "MUSCLES";
                }
                break;
            case 3:
                playerReference[1].renderer.material = classSkins[5];
                if (playerNames[1].activeInHierarchy)
                {
                    playerNames[1].GetComponent<UILabel>().text = "BUBBA";
                }
                break;

        }
    }


    void scoreKeeper()
    {
        //who is the winner?
        if (p1Health <= 0)
        {
            // Turn 3 starts the KO sequence on the next frame. Health is clamped to 0 below so the
            // bar scale in Health() never goes negative.
            turn = 3;
            winner = 2;
            //I noticed weird hit markers?
            p1Health = 0.0f;
        }
        // Checked after player 1, so if both players reach zero in the same frame the winner is
        // player 1.
        if (p2Health <= 0)
        {
            turn = 3;
            winner = 1;
            //I noticed weird hit markers?
            p2Health = 0.0f;
        }

        //Round change!
        if (roundLabel.activeInHierarchy)
        {
            roundLabel.GetComponent<UILabel>().text = "ROUND: " + CHHelper.round.ToString();
        }
        if (p1ScoreLabel.activeInHierarchy)
        {
            p1ScoreLabel.GetComponent<UILabel>().text = CHHelper.p1Score.ToString();
        }
        if (p2ScoreLabel.activeInHierarchy)
        {
            p2ScoreLabel.GetComponent<UILabel>().text = CHHelper.p2Score.ToString();
        }
    }


    /// <summary>
    /// Show the turn indicator based on the player's turn per turn.
    /// </summary>
    void TurnIndicator()
    {
        switch (turn)
        {
            // Alpha 0 hides the inactive arrow. Outside a player's turn both arrows are hidden.
            case 1:
                GameObject.FindGameObjectWithTag("TurnArrowLeft").GetComponent<UITexture>().color = new Color32(255, 255, 255, 255);
                GameObject.FindGameObjectWithTag("TurnArrowRight").GetComponent<UITexture>().color = new Color32(255, 255, 255, 0);
            break;
            case 2:
                GameObject.FindGameObjectWithTag("TurnArrowRight").GetComponent<UITexture>().color = new Color32(255, 255, 255, 255);
                GameObject.FindGameObjectWithTag("TurnArrowLeft").GetComponent<UITexture>().color = new Color32(255, 255, 255, 0);
            break;
            default:
                GameObject.FindGameObjectWithTag("TurnArrowLeft").GetComponent<UITexture>().color = new Color32(255, 255, 255, 0);
                GameObject.FindGameObjectWithTag("TurnArrowRight").GetComponent<UITexture>().color = new Color32(255, 255, 255, 0);
                break;
                
        }
    }
    #endregion

    /// <summary>
    /// Changes the sky box per action
    /// </summary>
    void changeSkybox(int index)
    {
        RenderSettings.skybox = mainSkybox;

        //fade the skybox
        if (index == 1)
        {
            // The timer rises 0.35 per second, so a fade takes about 2.9 s. Lerp clamps, so
            // overshooting 1 does no harm. Resetting the opposite timer makes the next fade start
            // from its beginning.
            if (skyboxTimer <= 1.0f)
            {
                skyboxTimer += Time.deltaTime * 0.35f;
            }

            RenderSettings.skybox.SetFloat("_Blend", Mathf.Lerp(0, 1, skyboxTimer));

            skyboxTimer2 = 0.0f;
        }
        if (index == 0)
        {
            if (skyboxTimer2 <= 1.0f)
            {
                skyboxTimer2 += Time.deltaTime * 0.35f;
            }

            RenderSettings.skybox.SetFloat("_Blend", Mathf.Lerp(1, 0, skyboxTimer2));
            skyboxTimer = 0.0f;
        }
    }

    /// <summary>
    /// Locks the buttons based upon the root stats.
    /// </summary>
    void ControlLock()
    {
        // Depth 0 pushes a locked button behind the others, and disabling its BoxCollider stops
        // NGUI from sending OnClick. BASIC (uiButtons[0]) is never locked.
        if (turn == 1)
        {
            //greater
            if (p1Adrenaline < 50)
            {
                uiButtons[1].GetComponent<UITexture>().depth = 0;
                uiButtons[1].GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                uiButtons[1].GetComponent<UITexture>().depth = 20003;
                uiButtons[1].GetComponent<BoxCollider>().enabled = true;
            }
            //ultimates
            if (p1Adrenaline < 100)
            {
                uiButtons[2].GetComponent<UITexture>().depth = 0;
                uiButtons[2].GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                uiButtons[2].GetComponent<UITexture>().depth = 20003;
                uiButtons[2].GetComponent<BoxCollider>().enabled = true;
            }
            //Heal
            if (p1Adrenaline < 25)
            {
                uiButtons[3].GetComponent<UITexture>().depth = 0;
                uiButtons[3].GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                uiButtons[3].GetComponent<UITexture>().depth = 20003;
                uiButtons[3].GetComponent<BoxCollider>().enabled = true;
            }
        }
        if (turn == 2)
        {
            //greater
            if (p2Adrenaline < 50)
            {
                uiButtons[1].GetComponent<UITexture>().depth = 0;
                uiButtons[1].GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                uiButtons[1].GetComponent<UITexture>().depth = 20003;
                uiButtons[1].GetComponent<BoxCollider>().enabled = true;
            }
            //ultimate
            if (p2Adrenaline < 100)
            {
                uiButtons[2].GetComponent<UITexture>().depth = 0;
                uiButtons[2].GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                uiButtons[2].GetComponent<UITexture>().depth = 20003;
                uiButtons[2].GetComponent<BoxCollider>().enabled = true;
            }
            //Heal
            if (p2Adrenaline < 25)
            {
                uiButtons[3].GetComponent<UITexture>().depth = 0;
                uiButtons[3].GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                uiButtons[3].GetComponent<UITexture>().depth = 20003;
                uiButtons[3].GetComponent<BoxCollider>().enabled = true;
            }
        }
    }


    //-------------------------TAP BATTLE LOGIC----------------------------------/
    
    /// <summary>
    /// A secondary state machine that handles only whether or not 
    /// both players are tapping.
    /// </summary>
    void TapBattle()
    {
        GameCamera.GetComponent<CameraLerp>().cameralocation = CameraLocations.TAPBATTLE;
        changeSkybox(1);
        drawGUI = false;

        //Initialization
        if (TapBattleState.WAITING == tapState)
        {

            //bring up all of TB's UI
            tcScores[0].SetActive(true);
            tcScores[1].SetActive(true);
            tcTime.SetActive(true);
            tcWait[0].SetActive(true);
            tcWait[1].SetActive(true);
            tcHeaders[0].SetActive(true);
            tcHeaders[1].SetActive(true);
            //reset scores.
            p1Taps = 0;
            p2Taps = 0;

            //default all-values
            tcScores[0].GetComponent<UILabel>().text = p1Taps.ToString();
            tcScores[1].GetComponent<UILabel>().text = p2Taps.ToString();
            tcTime.GetComponent<UILabel>().text = "10";


        }

        //Wait for both "A" and "L" to be pressed
        if (Input.GetKey("a") && Input.GetKey("l") && tapState == TapBattleState.WAITING)
        {
            tapState = TapBattleState.READY;

        }

        //READY LABEL
        if (tapState == TapBattleState.READY)
        {
            // tapTimer begins at 3 for the Ready countdown and is reset to 10 when tapping starts.
            tapTimer -= Time.deltaTime;
            tcReady.SetActive(true);
            tcTap[0].SetActive(true);
            tcTap[1].SetActive(true);            
            tcWait[0].SetActive(false);
            tcWait[1].SetActive(false);

            //move onto the next part.
            if (tapTimer <= 0)
            {
                tcReady.SetActive(false);
                tcGo.SetActive(true);
                tapState = TapBattleState.TAPPING;
                tapTimer = 10.0f;
            }
        }

        //TAPPING STATE
        if (tapState == TapBattleState.TAPPING)
        {
            tapTimer -= Time.deltaTime;

            //P1 Tap
            if (Input.GetKeyDown("a"))
            {
                p1Taps++;
            }
            //P2 Tap
            if (Input.GetKeyDown("l"))
            {
                p2Taps++;
            }

            //Update the times and scores.            
            tcScores[0].GetComponent<UILabel>().text = p1Taps.ToString();
            tcScores[1].GetComponent<UILabel>().text = p2Taps.ToString();
            // The cast truncates: 9.7 s shows "9", and the last second shows "0".
            tcTime.GetComponent<UILabel>().text = ((int)tapTimer).ToString();
            //change the color of the time at the end
            if (tapTimer <= 4.0f)
            {
                tcTime.GetComponent<UILabel>().color = Color.red;
            }

            //STATE CHANGE - the tap battle is finished
            if (tapTimer <= 0)
            {
                tapState = TapBattleState.RESULT;
                tcFinish.SetActive(true);
                tcGo.SetActive(false);
                tcTime.GetComponent<UILabel>().color = Color.white;
            }
        }

        //RESULT STATE
        if (tapState == TapBattleState.RESULT)
        {
            // RESULT lasts a single frame: victor is set and the state moves straight to FINISH,
            // so a draw is rolled only once.
            tcVictor.SetActive(true);

            //drawing slip!
            if (p1Taps == p2Taps)
            {
                victor = Random.Range(1, 3);//1 or 2. Doesn't get 3

                //change the color to their flag color.
                if (victor == 1)
                {
                    // Red stands for player 1 and blue for player 2, matching the non-draw
                    // branches below.
                    tcVictor.GetComponent<UILabel>().color = Color.red;    
                }
                if (victor == 2)
                {
                    tcVictor.GetComponent<UILabel>().color = Color.blue;
                }
                

                tcVictor.GetComponent<UILabel>().text = "Draw! Computer randomly selects player "
                                                        + victor.ToString() + 
                                                        " to go first!";

            }
            //no draw
            if (p1Taps > p2Taps)
            {
                tcVictor.GetComponent<UILabel>().color = Color.red;
                victor = 1;
                tcVictor.GetComponent<UILabel>().text = "Player " + victor.ToString() + " shall go first!";
            }
            if (p2Taps > p1Taps)
            {
                tcVictor.GetComponent<UILabel>().color = Color.blue;
                victor = 2;
                tcVictor.GetComponent<UILabel>().text = "Player " + victor.ToString() + " shall go first!";
            }

            tapState = TapBattleState.FINISH; //move onto the next state.
        }

        //FINISH STATE
        if (tapState == TapBattleState.FINISH)
        {
            tcSpace.SetActive(true);

            // Space hands the turn to the tap winner and sets roundBegin so Health() fills both
            // bars. tapTimer goes back to 3 for the next READY countdown.
            if (Input.GetKey("space"))
            {
                //Close down the TC UI
                tcVictor.SetActive(false);
                tcSpace.SetActive(false);

                //initiliation for ROUND BEGING TIME!
                roundBegin = true;

                //clear scores
                p1Taps = 0;
                p2Taps = 0;

                //Off all the battle UI
                //p1 and p2
                for (int a = 0; a < 2; a++)
                {
                    //Clear out all previous scores.
                    tcScores[a].SetActive(false);
                    tcTap[a].SetActive(false);
                    // Both headers are switched off on each pass of the loop.
                    tcHeaders[0].SetActive(false);//p1 headers
                    tcHeaders[1].SetActive(false);//p2 headers
                 
                }

                tcTime.SetActive(false);
                tcFinish.SetActive(false);
                drawGUI = true;
                // victor is always 1 or 2 here, because RESULT sets it in every case.
                turn = victor;
                tapTimer = 3.0f;//reset timer.
                victor = 0;//hold the 'hey this dude is first please'
                tapState = TapBattleState.WAITING;//reset

            }
        }
    }

}
