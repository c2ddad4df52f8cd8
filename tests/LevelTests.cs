/*
 * Walks the levels through typed lines and pointer moves: title, class select, the tap battle that
 * opens a fight, the camera and the win screen. The checks read the screen text for labels, bars,
 * lit arrows and clickable names. At the stub's 1/32 s a frame, a wait of 0.1 s is three frames
 * and 1.5 s is 48.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    static float Distance(Vector3 a, Vector3 b)
    {
        var d = a - b;
        return (float)System.Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
    }

    [Fact]
    public void TitleSpaceOpensClassSelectAndEscapeQuits()
    {
        Play.Fresh(0);
        Assert.StartsWith("== level 2: class select", Play.Run("space"));
        Play.Fresh(0);
        Play.Run("escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void ClassSelectHoverPickReadyAndFight()
    {
        Play.Fresh(2);
        // Pointing without a click sends only OnMouseEnter and OnMouseExit, so this checks that
        // hovering grows the cube to 1.01 and that moving the pointer on undoes it.
        Engine.Point("gatherCube", false);
        Assert.Equal(1.01f, Play.Get<Transform>("gatherCube").localScale.x, 4);
        Engine.Point("bruteCube", false);
        Assert.Equal(1f, Play.Get<Transform>("gatherCube").localScale.x, 4);

        var screen = Play.Run("click bruteCube");
        Assert.Equal(2, GameHandler.CHHelper.p1Class);
        Assert.Contains("PLAYER 1 READY", screen);
        // Once player 1 has picked, no label or clickable name may contain Cube.
        Assert.DoesNotContain("Cube", screen);
        Assert.Equal(1.01f, Play.Get<Transform>("bruteCube").localScale.x, 4);

        // With dontPass set, the click must pick nothing, though the hover still grows the sphere.
        Play.Get<HoverBig>("gatherSphere").dontPass = true;
        Play.Run("click gatherSphere");
        Assert.Equal(0, GameHandler.CHHelper.p2Class);
        Assert.Equal(1.01f, Play.Get<Transform>("gatherSphere").localScale.x, 4);

        Assert.Contains("PLAYER 2 READY", Play.Run("click tankSphere"));
        Assert.Equal(3, GameHandler.CHHelper.p2Class);
        Assert.Equal(2, Application.loadedLevel);
        Assert.StartsWith("== level 1: fight", Play.Run("wait 1.5"));
    }

    [Fact]
    public void OneGameHandlerKeepsTheMatchOnReturningToClassSelect()
    {
        Play.Fresh(2);
        var handler = GameHandler.CHHelper;
        handler.p2Score = 2;
        Engine.Load(2);
        Assert.Single(Engine.objects, o => o.GetComponent<GameHandler>() != null);
        Assert.Same(handler, GameHandler.CHHelper);
        Assert.Equal(2, GameHandler.CHHelper.p2Score);
    }

    [Fact]
    public void TapBattleCountsTapsAndGivesTheVictorTheTurn()
    {
        var gm = Play.Fight();
        Assert.Contains("READY", Play.Run("a l"));
        Assert.Contains("GO!", Play.Run("wait 3"));
        // Each tap is its own line because a frame's keys are a set, so "a a" on one line would
        // count as a single press.
        Assert.Contains("| 2 | 1 |", Play.Run("a", "a", "l"));
        Assert.Equal(Color.white, Play.Get<UILabel>("TCTime").color);
        Play.Run("wait 6");
        Assert.Equal(Color.red, Play.Get<UILabel>("TCTime").color);
        var screen = Play.Run("wait 4");
        Assert.Contains("FINISH! | Player 1 shall go first!", screen);
        Assert.Equal(0, gm.turn);
        screen = Play.Run("space", "wait 4");
        Assert.Equal(1, gm.turn);
        Assert.Contains("p1HealthBar: 100\np2HealthBar: 100\n", screen);
        Assert.Contains("lit: TurnArrowLeft", screen);
    }

    [Fact]
    public void ATiedTapBattlePicksPlayerOneOrTwo()
    {
        var gm = Play.Fight();
        // The opening line presses both keys once and nothing follows, so the battle is expected
        // to end in a draw.
        Play.Run("a l", "wait 13.1");
        var victor = Play.Get<UILabel>("TCVictor").text;
        Assert.Matches("^Draw! Computer randomly selects player [12] to go first!$", victor);
        Play.Run("space");
        Assert.Equal(victor.Contains("player 1") ? 1 : 2, gm.turn);
    }

    [Fact]
    public void TheCameraEasesToItsLocationAndTurnsToItsTarget()
    {
        Play.Fight();
        var camera = Play.Get<Transform>("MainCamera");
        var view = Play.Get<Transform>("TapBattleView").position;
        var target = Play.Get<Transform>("TapBattleBoard").position;
        float before = Distance(camera.position, view);
        Play.Run("wait 2");
        Assert.InRange(Distance(camera.position, view), 0, before / 2);
        var look = Quaternion.LookRotation(target - camera.position);
        // q and -q give the same rotation, so an absolute dot product near 1 between the two
        // quaternions means the camera faces the target.
        Assert.InRange(System.Math.Abs(look.x * camera.rotation.x + look.y * camera.rotation.y + look.z * camera.rotation.z + look.w * camera.rotation.w), 0.99, 1.01);
    }

    [Fact]
    public void WinScreenSpawnsAndSpaceLeadsBackToClassSelect()
    {
        Play.Fresh(3);
        Assert.Contains("PLAYER 1 WINS!", Play.Run("wait 1"));
        // Names starting with Spawn are counted, Spawner itself aside; Engine.objects holds
        // inactive objects but not destroyed ones.
        Assert.InRange(Engine.objects.Count(o => o.name.StartsWith("Spawn") && o.name != "Spawner"), 4, 6);
        Play.Run("space");
        Assert.False(Play.Get<Transform>("WinCard").gameObject.activeSelf);
        Assert.False(Play.Get<Transform>("Spawner").gameObject.activeSelf);
        Assert.InRange(RenderSettings.skybox.GetFloat("_Blend"), 0.9f, 1f);
        Assert.StartsWith("== level 2: class select", Play.Run("wait 4.5"));
    }
}
