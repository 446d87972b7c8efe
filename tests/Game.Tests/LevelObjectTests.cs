/*
 * Checks level objects that move, break, sound or restore, each in a freshly entered level or on
 * the start screen. Covered are the follow camera and its regions, the intro camera, the chase
 * boss, crates, barrels and rocks with their debris, checkpoints, node walkers, music and sound
 * settings, and the level-select map. The Spline class is also tested on its own. The camera
 * normally sits at the knight plus (0, 2, -10), so any departure from that offset marks shake or a
 * camera region. Most tests require Engine.Errors to be empty, but one requires exactly one logged
 * error.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelObjectTests
{
    /// <summary>
    /// Finds the camera by its MainCamera tag. This throws when no object has that tag.
    /// </summary>
    static Transform Camera() { return GameObject.FindWithTag("MainCamera").transform; }
    /// <summary>
    /// Returns the playing source among MusicController's AudioSources, or null when none plays.
    /// Tests treat null as music that is off, paused or finished.
    /// </summary>
    static AudioSource Music() { return MusicController.Instance.GetComponents<AudioSource>().FirstOrDefault(a => a.isPlaying); }
    /// <summary>
    /// Counts DieAfterTime objects named Debris(Clone) within 1 unit of x. For example, Debris(19)
    /// counts pieces with x strictly between 18 and 20.
    /// </summary>
    static int Debris(float x) { return Object.FindObjectsOfType<DieAfterTime>().Count(d => d.name == "Debris(Clone)" && Mathf.Abs(Play.X(d.gameObject) - x) < 1); }

    // The block spans x 2 to 6, the magnet 8 to 12 (its point at 10, 5), the shaft 13 to 23.
    [Fact]
    public void TheCameraFollowsTheKnightAndItsRegionsBlockPullAndSwitchIt()
    {
        GameObject knight = Play.EnterLevel();
        Transform camera = Camera();
        // At the start, the camera sits exactly at the knight's x, height 2 and z -10.
        Assert.Equal(new Vector3(Play.X(knight), 2, -10), camera.position);

        Play.Until(() => Play.X(knight) > 5);
        // While the knight passes 5 inside the block (2 to 6), the camera stays back between 1.4
        // and 1.7.
        Assert.InRange(camera.position.x, 1.4f, 1.7f);
        Play.Until(() => Play.X(knight) > 7);
        // Past the block, at x 7, the camera follows the knight's x again to three decimals.
        Assert.Equal(Play.X(knight), camera.position.x, 3);
        Play.Until(() => Play.X(knight) > 11.5f);
        // Near the magnet's point (10, 5), the camera is pulled toward it: x 9.5 to 10.1 and y 4.5
        // to 5.
        Assert.InRange(camera.position.x, 9.5f, 10.1f);
        Assert.InRange(camera.position.y, 4.5f, 5f);
        Play.Until(() => Play.X(knight) > 14);
        Play.Run("click Jump");
        Play.Until(() => knight.transform.position.y > 1);
        // In the shaft the camera tracks height too, keeping y at the knight's y plus 2.
        Assert.Equal(knight.transform.position.y + 2, camera.position.y, 3);

        // The crate's explosion shakes the camera for half a second.
        Play.Run("send Crate Explode");
        // Shake is measured as the distance from the unshaken spot. It must be nonzero but under
        // 0.3.
        float shake = Vector3.Distance(camera.position, knight.transform.position + new Vector3(0, 2, -10));
        Assert.InRange(shake, 0.0001f, 0.3f);
        Engine.Wait(0.6f);
        // After 0.6 s, past the half-second shake, the camera is back exactly on the offset.
        Assert.Equal(knight.transform.position + new Vector3(0, 2, -10), camera.position);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheIntroMotionEasesToTheKnightAndHandsOver()
    {
        GameObject knight = Play.EnterLevel("RotatingFloor");
        Transform camera = Camera();
        // While the intro runs, both the knight's motion and CameraKeepZ are off, and the camera
        // starts near z -4.
        Assert.False(Play.Motion(knight).enabled || camera.GetComponent<CameraKeepZ>().enabled);
        Assert.InRange(camera.position.z, -4.2f, -4f);

        Engine.Wait(1);
        // One second in, z has eased to between -8 and -6, and the knight has not moved.
        Assert.InRange(camera.position.z, -8f, -6f);
        Assert.Equal(0f, Play.X(knight), 3);
        // The intro removes its own component when done. The camera is then at (0, 2, -10) with no
        // rotation, and control is handed back.
        Play.Until(() => camera.GetComponent<IntroCameraMotion>() == null);
        Assert.Equal(new Vector3(0, 2, -10), camera.position);
        Assert.Equal(Quaternion.identity, camera.rotation);
        Assert.True(Play.Motion(knight).enabled && camera.GetComponent<CameraKeepZ>().enabled);
        Engine.Frames(3);
        // Three frames after the handover, the knight has run past 0.3 and the camera is
        // following.
        Assert.True(Play.X(knight) > 0.3f);
        Assert.Equal(Play.X(knight), camera.position.x, 3);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheChaseBossKeepsItsDistanceAndAttacks()
    {
        GameObject knight = Play.EnterLevel("RotatingFloor");
        GameObject boss = GameObject.Find("Chase Boss");
        Play.Until(() => Play.X(knight) > 20);
        // The boss keeps 5 to 7 units behind the knight while it runs, both before and after the
        // enemy and arrow.
        Assert.InRange(Play.X(knight) - Play.X(boss), 5f, 7f);
        Play.PassEnemyAndArrow(knight);
        Play.Until(() => Play.X(knight) > 36);
        Assert.InRange(Play.X(knight) - Play.X(boss), 5f, 7f);

        Play.Until(() => Play.Motion(knight).Style == KnightMotion.MovementStyle.Death);
        // At the death, the boss has closed to within 1.2.
        Assert.InRange(Play.X(knight) - Play.X(boss), 0f, 1.2f);

        // The restart brings it back behind the knight, chasing.
        Play.Until(() => Play.Motion(knight).Style == KnightMotion.MovementStyle.Run);
        // After the restart, the boss takes 2 s to settle back to 5 to 7 units behind.
        Engine.Wait(2);
        Assert.InRange(Play.X(knight) - Play.X(boss), 5f, 7f);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheSwordBreaksACrateAndABarrelRollsAtTheKnightAndBreaksOnIt()
    {
        GameObject knight = Play.EnterLevel();
        GameObject crate = GameObject.Find("Crate");
        GameObject barrel = GameObject.Find("Barrel");
        Play.Until(() => Play.X(knight) > 17.6f);
        // The sword click at x 17.6 reaches the crate, which breaks into two debris pieces near x
        // 19.
        Play.Run("click Sword");
        Play.Until(() => !crate.activeSelf);
        Assert.Equal(2, Debris(19));

        Play.PassEnemyAndArrow(knight);
        Play.Until(() => Play.X(knight) > 36.5f);
        // At x 36.5 the barrel is already rolling toward the knight, still below x 44.
        Assert.True(Play.X(barrel) < 44);
        Play.Until(() => !barrel.activeSelf);
        // They meet at x 40 to 41.5. The barrel breaks into two pieces where it stopped, the
        // camera shakes, and the knight keeps running.
        Assert.InRange(Play.X(knight), 40f, 41.5f);
        Assert.Equal(2, Debris(Play.X(barrel)));
        // Shaken.
        Assert.NotEqual(new Vector3(Play.X(knight), 2, -10), Camera().position);
        Assert.Equal(KnightMotion.MovementStyle.Run, Play.Motion(knight).Style);
        Assert.Empty(Engine.Errors);
    }

    // The rock's dust shows while it hangs near the camera; it falls through the barrel trigger onto
    // the plank, which breaks and tags the rock back, so it breaks too; the barrel rolls into the
    // vine.
    [Fact]
    public void AFallingRockBreaksAPlankThatBreaksItAndStartsABarrel()
    {
        GameObject knight = Play.EnterLevel();
        GameObject rock = GameObject.Find("Falling Rock");
        GameObject plank = GameObject.Find("Plank");
        GameObject barrel = GameObject.Find("Ledge Barrel");
        // The warning dust plays from the start, while the rock still hangs.
        Assert.True(GameObject.Find("Falling Rock/Warning Dust").GetComponent<ParticleSystem>().isPlaying);
        Engine.Wait(1);
        // After a second, the rock still hangs at y 6.
        Assert.Equal(6f, rock.transform.position.y, 3);

        Play.Until(() => !plank.activeSelf);
        Assert.InRange(Play.X(knight), 11f, 15f);
        Assert.False(rock.activeSelf);
        // The plank and the rock together leave four debris pieces near x 14.
        Assert.Equal(4, Debris(14));
        Play.Until(() => !barrel.activeSelf);
        // The barrel is gone by x 10.5 to 11, where it meets the vine.
        Assert.InRange(Play.X(barrel), 10.5f, 11f);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ARollingRockRollsAndFadesItsSound()
    {
        Play.EnterLevel();
        GameObject rock = GameObject.Find("Rolling Rock");
        AudioSource rumble = GameObject.Find("Rolling Rock/Rumble").GetComponent<AudioSource>();
        Play.Until(() => rumble.isPlaying);
        // The rumble fades in: just after starting, its volume is at most 0.2. A second later it
        // is 1, with the rock at x 55.5 to 56.5.
        Assert.InRange(rumble.volume, 0f, 0.2f);
        Engine.Wait(1);
        Assert.InRange(Play.X(rock), 55.5f, 56.5f);
        Assert.Equal(1f, rumble.volume);

        Play.Until(() => Play.X(rock) > 64.2f);
        // Past x 64.2 the volume is partway down, and the sound then stops.
        Assert.InRange(rumble.volume, 0.1f, 0.95f);
        Play.Until(() => !rumble.isPlaying);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void PassingACheckpointSavesTheLevelAndDyingRestoresIt()
    {
        GameObject knight = Play.EnterLevel();
        GameObject crate = GameObject.Find("Crate");
        GameObject rock = GameObject.Find("Rolling Rock");
        // Just before the checkpoint at 86.
        knight.transform.position = new Vector3(80, 0, 0);
        Play.Until(() => CheckpointRegistry.Instance.CheckpointSet);
        // Positions at the checkpoint moment, compared again after the restart.
        float knightX = Play.X(knight), rockX = Play.X(rock);

        Engine.Wait(1);
        Play.Run("send Crate Explode");
        // An explosion and an instant kill follow the checkpoint. TriggerRestart then brings the
        // crate back with its sound silent, and returns the knight and rock to their saved x.
        knight.SendMessage("Hit", new HitRecord(crate, HitRecord.HitType.KillInstantly));
        Assert.False(crate.activeSelf);
        GameFlowController.Instance.TriggerRestart();

        Assert.Equal(knightX, Play.X(knight), 3);
        Assert.Equal(rockX, Play.X(rock), 3);
        Assert.True(crate.activeSelf);
        Assert.False(GameObject.Find("Crate/Crate Sound").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(KnightMotion.MovementStyle.Run, Play.Motion(knight).Style);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ANodeControllerFollowsItsSplineBetweenNodes()
    {
        Play.EnterLevel();
        GameObject walker = GameObject.Find("Walker");
        // The walker starts within 0.3 of (-2, 1, 3) and follows its spline, reaching y 2 by x 2.
        Assert.InRange(Vector3.Distance(walker.transform.position, new Vector3(-2, 1, 3)), 0f, 0.3f);

        Play.Until(() => Play.X(walker) >= 2);
        Assert.Equal(2f, walker.transform.position.y, 1);
        // A node chosen on the way is taken next from the node reached, through its links only.
        TransformNode c = new GameObject("Node C").AddComponent<TransformNode>();
        // Node C gets an empty splineNodes array and no links from Node B.
        c.transform.position = new Vector3(9, 1, 3);
        c.splineNodes = new Transform[0];
        walker.GetComponent<NodeController>().SelectNode(c);
        // Selecting C while B is linked to nothing stops the walker at B, (6, 1, 3), with one
        // error naming both nodes. Three frames later it still has not moved.
        Play.Until(() => walker.transform.position == new Vector3(6, 1, 3));
        Engine.Frames(3);
        Assert.Equal(new Vector3(6, 1, 3), walker.transform.position);
        Assert.Equal("The node 'Node B' is not linked to node 'Node C'", Engine.Errors.Single());

        // Once B links to C, selecting C again takes the walker on to (9, 1, 3). The empty-errors
        // check is left out because one error is expected.
        GameObject.Find("Node B").GetComponent<TransformNode>().links = new[] { c };
        walker.GetComponent<NodeController>().SelectNode(c);
        Play.Until(() => walker.transform.position == new Vector3(9, 1, 3));
    }

    [Fact]
    public void TheLevelsMusicStartsPausesWithTheGameAndStopsAtTheEnd()
    {
        Play.EnterLevel();
        // Music starts with the world's clip and stops while paused. After quitting with Accept 2,
        // it plays again on Startup until it ends.
        Assert.Equal("world1Music", Music().clip.name);
        Play.Run("click Pause");
        Assert.Null(Music());
        Play.Run("send UI Pause(Clone) Accept 2");
        Play.Until(() => Application.loadedLevelName == "Startup");
        Assert.Equal("world1Music", Music().clip.name);
        Play.Until(() => Music() == null);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void SoundAndMusicFollowTheSettings()
    {
        Play.Started();
        // Both settings are off before the level loads. The level then plays no music, the torch
        // has no AudioSource at all, and the rock's rumble does not play.
        InventoryManager.Instance.SetMusicOn(false);
        InventoryManager.Instance.SetSoundOn(false);
        Play.Run("send MusicController ToggleMusic");
        GameProgression.Instance.GoToLevel("EasyBounce");
        Play.Until(() => Application.loadedLevelName == "EasyBounce");
        Engine.Wait(1);

        Assert.Null(Music());
        Assert.Null(GameObject.Find("Torch/Torch Sound").GetComponent<AudioSource>());
        Assert.False(GameObject.Find("Rolling Rock/Rumble").GetComponent<AudioSource>().isPlaying);
    }

    // The torch's flame and sound answer its switch messages, an explosion's particles restart
    // when it is reset from a pool, the waterfall scrolls and the vine's points fall and rest.
    [Fact]
    public void ParticlesSoundsTexturesAndPhysicsPointsDoTheirJobs()
    {
        Play.EnterLevel();
        ParticleEmitter flame = GameObject.Find("Torch/Flame").GetComponent<ParticleEmitter>();
        AudioSource sound = GameObject.Find("Torch/Torch Sound").GetComponent<AudioSource>();
        Assert.True(sound.isPlaying);
        Engine.Wait(1.1f);
        // The torch sound plays at first and has stopped after 1.1 s. Toggling turns the flame off
        // and starts the sound again, and SetOnOff true turns the flame back on.
        Assert.False(sound.isPlaying);
        Play.Run("send Torch ToggleOnOff");
        Assert.False(flame.emit);
        Assert.True(sound.isPlaying);
        Play.Run("send Torch SetOnOff true");
        Assert.True(flame.emit);

        // Explode spawns Explosion(Clone), and PoolReset sent to it must restart its particle
        // system.
        Play.Run("send Crate Explode", "send Explosion(Clone) PoolReset");
        Assert.True(GameObject.Find("Explosion(Clone)").GetComponent<ParticleSystem>().isPlaying);
        // By now the waterfall's texture offset has scrolled to between -0.7 and -0.5.
        Assert.InRange(GameObject.Find("Waterfall").renderer.material.mainTextureOffset.y, -0.7f, -0.5f);
        PhysicsMesh vine = GameObject.Find("Vine").GetComponent<PhysicsMesh>();
        // Each of the vine's three SpringJoints uses the mesh's springAmount, and point 8 has come
        // to rest at y 0.25.
        Assert.All(vine.GetComponents<SpringJoint>(), j => Assert.Equal(vine.springAmount, j.spring));
        Assert.Equal(3, vine.GetComponents<SpringJoint>().Length);
        Assert.Equal(0.25f, GameObject.Find("Vine/Point 8").transform.position.y, 2);
    }

    [Fact]
    public void ADragPansTheLevelSelectMap()
    {
        Play.Started();
        TutorialGameObject.Instance.m_IsTutorialOn = false;
        Transform map = Object.FindObjectOfType<CameraDrag>().transform;
        float x = map.position.x;
        // TouchInput runs from the frame after the first one that asks for it.
        Play.Run("frames 1", "mouse 640 360", "mouse 740 360", "frames 1");
        Assert.Equal(x + 100f / 720 * 10, map.position.x, 2);
        // UI input is off while a drag is in progress.
        Assert.False(UIManager.Instance.GetInputEnabled());
        // A dialog that opens during the drag takes clicks: UI input is on while it shows.
        Play.Run("click Level 1-5(Clone)", "mouse 740 360 up", "frames 1");
        // The dialog opened by clicking Level 1-5 mid-drag turns UI input back on before the mouse
        // is released.
        Assert.True(UIManager.Instance.GetInputEnabled());
        Assert.Empty(Engine.Errors);
    }

    // Selecting a level eases the map onto the point it snaps to at the end.
    [Fact]
    public void SelectingALevelEasesTheMapOntoIt()
    {
        Play.Started();
        TutorialGameObject.Instance.m_IsTutorialOn = false;
        Transform map = Object.FindObjectOfType<CameraDrag>().transform;
        LevelSelectManager.Instance.CurrentWorld.SelectLevel("Tournament");
        // Records the map's x after each of 20 steps.
        float[] xs = Enumerable.Range(0, 20).Select(i => { Engine.Step(); return map.position.x; }).ToArray();

        // The last x must equal -46 × 200 − 700 = −9900 exactly.
        Assert.Equal(-46 * 200f - 700, xs.Last());
        // Between steps 14 and 15 the map still moves left, by less than 20, so it eases rather
        // than jumping.
        Assert.InRange(xs[15] - xs[14], -20f, 0f);
    }

    // Only what was destroyed since the checkpoint comes back; a raw object keeps its flag from
    // the checkpoint, one made after it is hidden; a forced destruction is for good.
    [Fact]
    public void TheCheckpointRestoresWhatItHeldAndNothingNewer()
    {
        Play.EnterLevel();
        CheckpointRegistry registry = CheckpointRegistry.Instance;
        GameObject before = GameObject.Find("Crate"), after = GameObject.Find("Barrel"), forced = GameObject.Find("Torch");
        var raw = new GameObject("Raw");
        registry.RegisterRawObject(raw);
        // Before the checkpoint, Raw is registered and the Crate destroyed. After it, Late is
        // registered, Raw hidden, the Barrel destroyed and the Torch force-destroyed.
        registry.DestroyObject(before);
        registry.SetCheckpoint();

        var late = new GameObject("Late");
        registry.RegisterRawObject(late);
        raw.SetActive(false);
        registry.DestroyObject(after);
        registry.ForceDestroyObj(forced);
        registry.RestoreCheckpoint();

        // Restoring brings back Raw's active flag and the Barrel, leaves the Crate destroyed and
        // hides Late.
        Assert.True(raw.activeSelf && after.activeSelf);
        Assert.False(late.activeSelf || before.activeSelf);
        // The Torch is found to be gone only after a frame has passed.
        Engine.Frames(1);
        Assert.Null(GameObject.Find("Torch"));
    }

    [Fact]
    public void TheCameraStaysInsideItsBoundsAndResetSnapsOntoTheKnight()
    {
        GameObject knight = Play.EnterLevel();
        FollowCameraScript follow = Camera().GetComponent<FollowCameraScript>();
        // The bounds span x -100 to 1 and y 2.5 to 12.5. The camera's usual y of 2 is raised to
        // 2.5 at once, and its x stops at 1 after the knight passes it.
        follow.ScrollBounds = new Rect(-100, 2.5f, 101, 10);
        Engine.Frames(1);
        Assert.Equal(new Vector3(Play.X(knight), 2.5f, -10), Camera().position);
        Engine.Wait(0.5f);
        Assert.Equal(new Vector3(1, 2.5f, -10), Camera().position);

        // The shake moves the camera off the bound point for a frame. Reset puts it back
        // immediately, and it stays there.
        follow.SetShake(1, 5);
        Engine.Frames(1);
        Assert.NotEqual(new Vector3(1, 2.5f, -10), Camera().position);
        follow.Reset();
        Assert.Equal(new Vector3(1, 2.5f, -10), Camera().position);
        Engine.Frames(1);
        Assert.Equal(new Vector3(1, 2.5f, -10), Camera().position);
    }

    [Fact]
    public void TheSplineStartsAtItsFirstPointAndStaysAtItsLast()
    {
        Play.Fresh();
        var spline = new Spline();
        Vector3 a = new Vector3(0, 0, 0), b = new Vector3(2, 1, 0), c = new Vector3(4, 0, 0);
        // Points a, b and c are added at times 0, 1 and 3, with the tuple's second item as the
        // time.
        foreach (var p in new[] { (a, 0f), (b, 1f), (c, 3f) }) spline.AddPoint(p.Item1, Quaternion.identity, p.Item2, new Vector2(0, 1), Spline.NodeOptions.None);
        Assert.Equal(a, spline.GetHermiteAtTime(0));
        Assert.Equal(b, spline.GetHermiteAtTime(1));
        Assert.Equal(c, spline.GetHermiteAtTime(3));
        // Past the last time, at 5 against 3, the Hermite sample stays at c.
        Assert.Equal(c, spline.GetHermiteAtTime(5));

        Transform target = new GameObject("Target").transform;
        spline.StartInterpolation(Spline.RotationMode.NoRotation, Spline.WrapMode.Once);
        // With WrapMode.Once, the first Sample returns true. The next returns false and leaves the
        // target at c.
        Assert.True(spline.Sample(target, 2.9f));
        Assert.False(spline.Sample(target, 0.2f));
        Assert.Equal(c, target.position);
    }
}
