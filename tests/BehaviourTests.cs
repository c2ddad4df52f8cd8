/*
 * Builds small scenes by hand through Play.Scene and checks single scripts: a particle burst on
 * collision, the manager's round and game scoring, the camera debug line and a timed delete.
 * Engine.Collide sends a collision straight to both objects, so no collider or position is needed,
 * and fields are set directly where the editor would set them. An object made outside the builder,
 * like the look point, joins the scene at once, because every GameObject constructor adds it to
 * Engine.objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BehaviourTests
{
    [Fact]
    public void ParticleSystemEmitsOnCollidingWithParticleSystem01Only()
    {
        GameObject burst = null, particleSystem01 = null, rock = null;
        Play.Scene(() =>
        {
            burst = new GameObject("Burst");
            burst.AddComponent<ParticleSystem>();
            burst.AddComponent<ParticleEmitter>();
            particleSystem01 = new GameObject("ParticleSystem01");
            rock = new GameObject("Rock");
        });
        // Rock is the control case: the same collision with an object of another name must leave
        // the count at zero.
        Engine.Collide(burst, rock);
        Assert.Equal(0, burst.GetComponent<ParticleEmitter>().particleCount);
        Engine.Collide(burst, particleSystem01);
        Assert.Equal(1, burst.GetComponent<ParticleEmitter>().particleCount);
    }

    static GameObject Player(string tag, float x)
    {
        var player = new GameObject(tag) { tag = tag };
        player.transform.position = new Vector3(x, 0, 0);
        return player;
    }

    [Fact]
    public void GameManagerScoresTheRoundRemakesBothPlayersAndNamesTheGameWinner()
    {
        GameManager manager = null;
        Play.Scene(() =>
        {
            manager = new GameObject("GameManager").AddComponent<GameManager>();
            // Engine.Prefab takes each template out of the scene list, so the single-tag checks
            // below see only live players.
            manager.player1Prefab = Engine.Prefab(Player("Cube", 0));
            manager.player2Prefab = Engine.Prefab(Player("Sphere", 0));
            manager.player1Spawn = Player("Spawn1", -5);
            manager.player2Spawn = Player("Spawn2", 5);
            Player("Cube", 1);
            Player("Sphere", 2);
        });
        Play.Frames(1);
        var first = manager.player1;
        manager.StartNewRound("Cube");
        Assert.Equal(new[] { 0, 1 }, new[] { manager.playerScore01, manager.playerScore02 });
        manager.StartNewRound("Sphere");
        Assert.Equal(new[] { 1, 1 }, new[] { manager.playerScore01, manager.playerScore02 });
        // Any Destroy of the old players takes effect only at the end of a frame, so this frame
        // has to come before the single-tag checks.
        Assert.DoesNotContain("Wins Game!", Play.Frames(1));
        Assert.NotSame(first, manager.player1);
        Assert.Same(manager.player1, Assert.Single(Engine.objects, o => o.tag == "Cube"));
        Assert.Same(manager.player2, Assert.Single(Engine.objects, o => o.tag == "Sphere"));
        Assert.Equal(new[] { -5f, 5f }, new[] { manager.player1.transform.position.x, manager.player2.transform.position.x });
        manager.playerScore01 = 3;
        Assert.Contains("Player1 Wins Game!", Play.Frames(1));
    }

    [Fact]
    public void CamDebugAsksForALookPointOrDrawsToIt()
    {
        CamDebug camDebug = null;
        Play.Scene(() =>
        {
            var camera = Player("Camera", 1);
            camera.AddComponent<Renderer>().material = new Material { color = Color.red };
            camDebug = camera.AddComponent<CamDebug>();
            new GameObject("Marker").AddComponent<FadeDelete>();
        });
        Assert.Contains("Please select an option for the Camera Look Point", Play.Frames(1));
        Assert.Null(GameObject.Find("Marker"));
        camDebug.LookPoint = Player("LookPoint", 4);
        Assert.Contains("DrawLine (1.0, 0.0, 0.0) to (4.0, 0.0, 0.0) in RGBA(1.000, 0.000, 0.000, 1.000)", Play.Frames(1));
    }

    [Fact]
    public void FadeDeleteRemovesItsObjectOnceTimeToDeleteHasPassed()
    {
        Play.Scene(() => new GameObject("HitMarker").AddComponent<FadeDelete>().timeToDelete = 1);
        // At 1/32 s a frame, 31 frames make 0.96875 s and the 32nd makes exactly 1 s, with no
        // rounding drift because 1/32 is exact in binary.
        Play.Frames(31);
        Assert.NotNull(GameObject.Find("HitMarker"));
        Play.Frames(1);
        Assert.Null(GameObject.Find("HitMarker"));
    }
}
