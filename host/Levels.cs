// The five levels that the scripts' Application.LoadLevel calls name, built with the objects, names, tags,
// components and field values that the scripts look up or are given. Materials and sounds are blank placeholders.
using UnityEngine;

/// <summary>
/// Fills Engine.levels with one builder per level index; each builder creates that level's objects
/// from nothing. The numbering matches Program's levelNames: 0 title, 1 fight, 2 class select, 3
/// and 4 the two win screens.
/// </summary>
public static class Levels
{
    /// <summary>
    /// Indices 3 and 4 share Win and differ only in the winner text on the card.
    /// </summary>
    public static void Register()
    {
        Engine.levels[0] = () => new GameObject("Title").AddComponent<Title>();
        Engine.levels[1] = Fight;
        Engine.levels[2] = ClassSelect;
        Engine.levels[3] = () => Win("PLAYER 1 WINS!");
        Engine.levels[4] = () => Win("PLAYER 2 WINS!");
    }

    /// <summary>
    /// A null parent leaves the object at the root. Position is set after parenting and through
    /// transform.position, so x, y and z are world coordinates, not offsets from the parent.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
    {
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.parent = parent == null ? null : parent.transform;
        gameObject.transform.position = new Vector3(x, y, z);
        return gameObject;
    }

    /// <summary>
    /// Program's screen lists only non-empty label texts, so a label made with "" stays hidden
    /// until a script gives it text.
    /// </summary>
    static GameObject Label(string name, string text, GameObject parent = null, string tag = "Untagged")
    {
        var gameObject = Make(name, parent, tag);
        gameObject.AddComponent<UILabel>().text = text;
        return gameObject;
    }

    /// <summary>
    /// Sets the FadeDelete lifetime in seconds before passing the object to Engine.Prefab. The
    /// caller keeps Engine.Prefab's result, not the object it passed in.
    /// </summary>
    static GameObject Fading(GameObject gameObject, float timeToDelete)
    {
        gameObject.AddComponent<FadeDelete>().timeToDelete = timeToDelete;
        return Engine.Prefab(gameObject);
    }

    static void ClassSelect()
    {
        var camera = Make("MainCamera", null, "MainCamera");
        var classReady = camera.AddComponent<ClassReady>();
        classReady.p1Readyicon = Label("p1Ready", "PLAYER 1 READY");
        classReady.p2Readyicon = Label("p2Ready", "PLAYER 2 READY");
        // The tag follows the suffix: the three Cube icons get P1ClassPick and the three Sphere
        // icons get P2ClassPick. For example, "tankCube" gets P1ClassPick and "bruteSphere" gets
        // P2ClassPick.
        foreach (var icon in new[] { "gatherCube", "bruteCube", "tankCube", "gatherSphere", "bruteSphere", "tankSphere" })
        {
            var gameObject = Make(icon, null, icon.EndsWith("Cube") ? "P1ClassPick" : "P2ClassPick");
            gameObject.AddComponent<HoverBig>();
            gameObject.AddComponent<BoxCollider>();
        }
        Make("GameHandler").AddComponent<GameHandler>();
    }

    static void Fight()
    {
        var player1 = Make("Player01", null, "Player01", -3);
        var player2 = Make("Player02", null, "Player02", 3);
        player1.AddComponent<Renderer>();
        player2.AddComponent<Renderer>();

        // The camera starts at (0, 5, -12), the same point as OverviewView, so the fight opens on
        // the overview.
        var camera = Make("MainCamera", null, "MainCamera", 0, 5, -12);
        var cameraLerp = camera.AddComponent<CameraLerp>();
        var overview = Make("Overview");
        var tapBoard = Make("TapBattleBoard", null, "Untagged", 0, 2, -40);
        // CameraPositions and CameraTargets are parallel arrays: 0 is player 1, 1 the overview, 2
        // player 2 and 3 the tap battle. Reordering one array without the other pairs a view with
        // the wrong target.
        cameraLerp.CameraPositions = new[] { Make("Player01View", null, "Untagged", -6, 2, -5), Make("OverviewView", null, "Untagged", 0, 5, -12), Make("Player02View", null, "Untagged", 6, 2, -5), Make("TapBattleView", null, "Untagged", 0, 2, -30) };
        cameraLerp.CameraTargets = new[] { player1, overview, player2, tapBoard };

        var ui = Make("UI", null, "UI");
        Make("p1HealthBar", ui, "p1HealthBar");
        Make("p2HealthBar", ui, "p2HealthBar");
        Make("TurnArrowLeft", ui, "TurnArrowLeft").AddComponent<UITexture>();
        Make("TurnArrowRight", ui, "TurnArrowRight").AddComponent<UITexture>();
        var playerUI = Make("PlayerUI", ui, "PlayerUI");
        Make("ABar", playerUI, "ABar");

        // The two headers share both the name and the tag TBHeader.
        Label("TBHeader", "PLAYER 1", null, "TBHeader");
        Label("TBHeader", "PLAYER 2", null, "TBHeader");
        // Each entry is "name:text", and the name doubles as the tag. "TCVictor:" splits into
        // "TCVictor" and "", so its label starts empty. An entry with no colon would throw on
        // parts[1].
        foreach (var tapBattle in new[] { "TCScoreP1:0", "TCScoreP2:0", "TCTime:10", "TCWaitP1:WAITING", "TCWaitP2:WAITING", "TCTapP1:TAP!", "TCTapP2:TAP!", "TCReady:READY", "TCGo:GO!", "TCFinish:FINISH!", "TCVictor:", "TCSpace:PRESS SPACE" })
        {
            var parts = tapBattle.Split(':');
            Label(parts[0], parts[1], null, parts[0]);
        }

        var gmObject = Make("GM");
        var gm = gmObject.AddComponent<GM>();
        gmObject.AddComponent<Calculation>();
        gmObject.AddComponent<AudioSource>();
        gm.turn = 0;
        var buttons = new[] { "BASIC", "GREATER", "ULTIMATE", "HEAL" };
        // attackCode is 1-based: BASIC 1, GREATER 2, ULTIMATE 3, HEAL 4. Each button gets a direct
        // reference to this GM.
        for (int i = 0; i < buttons.Length; i++)
        {
            var button = Make(buttons[i], playerUI);
            button.AddComponent<UITexture>();
            button.AddComponent<BoxCollider>();
            var attackButton = button.AddComponent<AttackButton>();
            attackButton.attackCode = i + 1;
            attackButton.gm = gm;
        }
        gm.playerNames = new[] { Label("p1Name", "", ui), Label("p2Name", "", ui) };
        gm.mainSkybox = new Material { name = "FightSkybox" };
        // This relies on GM having already sized classSkins; the loop only fills the slots, with
        // placeholders named ClassSkin0, ClassSkin1 and so on.
        for (int i = 0; i < gm.classSkins.Length; i++)
            gm.classSkins[i] = new Material { name = "ClassSkin" + i };
        var hitMarker = Make("HitMarker");
        // HitText becomes a child before Fading runs, so it is already attached when the marker
        // reaches Engine.Prefab.
        Make("HitText", hitMarker).AddComponent<TextMesh>();
        gm.hitMarker = Fading(hitMarker, 4);
        gm.criticalHit = Label("CriticalHit", "CRITICAL HIT!");
        // The critical-hit and K.O. labels start inactive, so they stay off the screen until a
        // script turns them on.
        gm.criticalHit.SetActive(false);
        gm.critSound = new AudioClip { name = "CritSound" };
        gm.gainhealthParticles = Fading(Make("GainHealthParticles"), 1);
        gm.loseHealthParticles = Fading(Make("LoseHealthParticles"), 1);
        gm.roundLabel = Label("RoundLabel", "", ui);
        gm.koLabel = Label("KOLabel", "K.O.!");
        gm.koLabel.SetActive(false);
        gm.p1ScoreLabel = Label("p1ScoreLabel", "", ui);
        gm.p2ScoreLabel = Label("p2ScoreLabel", "", ui);
        gm.bonusTokenLabel = Label("BonusTokenLabel", "", playerUI);
    }

    static void Win(string winner)
    {
        var roundCycle = Make("RoundCycle").AddComponent<RoundCycle>();
        roundCycle.mainSkybox = new Material { name = "WinSkybox" };
        roundCycle.winCard = Label("WinCard", winner);
        // The spawner sits 10 units up at (0, 10, 0). Both of its spawn templates fade after 2
        // seconds.
        roundCycle.spawner = Make("Spawner", null, "Untagged", 0, 10, 0);
        roundCycle.spawner.AddComponent<Spawner>().spawnObjects = new[] { Fading(Make("SpawnCube"), 2), Fading(Make("SpawnSphere"), 2) };
    }
}
