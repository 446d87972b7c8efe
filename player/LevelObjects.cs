// A level's objects besides the knight's run: the camera's follow script and its regions, the
// hazards under one checkpoint-aware root, a walker on its nodes, particles and sounds; a boss
// level also opens with the camera's intro and has the chase boss. What must not meet the knight
// stands in the back lane (z 1.5, on the floor) or the far lane (z 3). Also the music controller.
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
    const float BackLane = 1.5f, FarLane = 3f;

    static void LevelObjects()
    {
        GameObject camera = GameObject.FindWithTag("MainCamera");
        camera.AddComponent<FollowCameraScript>();
        camera.AddComponent<CameraKeepZ>();
        // Front lane, before the enemy at 24: the camera stops at a block, is pulled to a magnet
        // point and follows jumps at once in a shaft.
        Box("Camera Block", null, new Vector3(4, 2, 0), new Vector3(4, 6, 1), true).AddComponent<CameraBlockRegion>();
        CameraMagnet magnet = Box("Camera Magnet", null, new Vector3(10, 2, 0), new Vector3(4, 6, 1), true).AddComponent<CameraMagnet>();
        magnet.cameraTarget = camera;
        magnet.magnetPoint = Place("Magnet Point", magnet.gameObject, new Vector3(10, 5, 0)).transform;
        Box("Camera Shaft", null, new Vector3(18, 4, 0), new Vector3(10, 10, 1), true).AddComponent<CameraShaftTrigger>();

        GameObject debris = Prefab("Debris", typeof(Rigidbody), typeof(DieAfterTime));
        debris.GetComponent<DieAfterTime>().lifeTime = 2f;
        GameObject explosion = Prefab("Explosion", typeof(ParticleSystem), typeof(ParticleResetOnPoolAllocate), typeof(DieAfterTime));
        explosion.GetComponent<ParticleResetOnPoolAllocate>().particleSys = explosion.GetComponent<ParticleSystem>();
        explosion.GetComponent<DieAfterTime>().lifeTime = 1f;
        Hazards(new GameObject("Hazards", typeof(CheckpointAware)), debris, explosion);
        Scenery();
        if (BossLevels.Contains(Application.loadedLevelName)) BossObjects(camera);
    }

    // The levels whose scenes hold the chase boss: the last of each chapter.
    static readonly string[] BossLevels = { "RotatingFloor", "WorldBuilding", "Blazing Inferno" };

    static void Hazards(GameObject root, GameObject debris, GameObject explosion)
    {
        // A crate that the sword breaks; its Explode also shakes the camera.
        GameObject crate = Box("Crate", root, new Vector3(19, 0.5f, 0), Vector3.one, true);
        crate.AddComponent<HitObject>().hitType = HitRecord.HitType.Breakable;
        Breakable(crate, debris, explosion).deathSFX = Sounds(crate, "Crate Sound", 1f);
        CameraShaker shaker = crate.AddComponent<CameraShaker>();
        shaker.shakeMagnitude = 0.3f;
        shaker.shakeJitterDuration = 0.5f;
        // A barrel that rolls at the knight when it nears and breaks on it.
        Barrel("Barrel", root, new Vector3(44, 0.6f, 0), 8f, debris, explosion);

        // Back lane: a rock hangs over a plank, its warning dust showing near the camera; when the
        // knight nears it falls through a barrel trigger onto the plank, which breaks and breaks the
        // rock in turn; the triggered barrel rolls into a vine's points.
        GameObject rock = Box("Falling Rock", root, new Vector3(14, 6, BackLane), Vector3.one, false);
        rock.layer = (int)Constants.Layers.SolidToPlayerTriggerTouch;
        rock.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
        rock.AddComponent<FallingRockControl>().triggerDistance = 3f;
        rock.AddComponent<HitObject>();
        Breakable(rock, debris, explosion).lightDieTime = 1f;
        ParticleVisibilityManager dust = Child<ParticleVisibilityManager>(rock, "Warning Dust");
        dust.system = dust.gameObject.AddComponent<ParticleSystem>();
        dust.emitter = dust.gameObject.AddComponent<ParticleEmitter>();
        dust.fallingRockControl = rock.GetComponent<FallingRockControl>();
        GameObject plank = Box("Plank", root, new Vector3(14, 3, BackLane), new Vector3(2, 0.3f, 1), false);
        BreakableHitFromHazard wood = plank.AddComponent<BreakableHitFromHazard>();
        wood.myParent = plank;
        wood.debris = new[] { debris, debris };
        wood.breakSfxSet = Sounds(plank, "Plank Sound", 1f);
        wood.minScatterSpeed = new Vector2(1, 2);
        wood.maxScatterSpeed = new Vector2(3, 5);
        wood.minScatterScale = wood.maxScatterScale = 1f;
        plank.AddComponent<HitTagBack>();
        MovingBarrel ledgeBarrel = Barrel("Ledge Barrel", root, new Vector3(19, 0.6f, BackLane), 0f, debris, explosion);
        Box("Barrel Trigger", root, new Vector3(14, 3.6f, BackLane), new Vector3(1, 0.6f, 1), true).AddComponent<MovingBarrelTrigger>().barrel = new[] { ledgeBarrel };
        GameObject vine = Child(root, "Vine");
        PhysicsMesh mesh = vine.AddComponent<PhysicsMesh>();
        mesh.controller = vine;
        mesh.radius = 0.25f;
        mesh.springAmount = 20f;
        mesh.damperAmount = 2f;
        mesh.maxDisplacement = 0.5f;
        mesh.controlPoints = new[] { 8, 9, 10 }.Select(x => Place("Point " + x, vine, new Vector3(x, 2, BackLane))).ToArray();

        // A rock rolling along a ledge from the start, its rumble fading in on the ledge and out
        // when it rolls off.
        Box("Rock Ledge", root, new Vector3(58, 0.75f, BackLane), new Vector3(12, 0.5f, 1), false).layer = (int)Constants.Layers.SolidToPlayer;
        GameObject roller = Box("Rolling Rock", root, new Vector3(53, 1.5f, BackLane), Vector3.one, false);
        roller.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
        RollingRock rolling = roller.AddComponent<RollingRock>();
        rolling.initialVelocity = new Vector3(3, 0, 0);
        rolling.groundSearchDistance = 0.75f;
        AudioSource rumble = Child<AudioSource>(roller, "Rumble");
        rumble.clip = new AudioClip { name = "rumble", length = 2f };
        rumble.playOnAwake = false;
        rolling.loopingSFX = rumble.gameObject.AddComponent<AudioController>();
    }

    // Far lane: a walker going from its start node to its default one through a waypoint, a torch
    // (ToggleOnOff flips its flame and plays its sound again) and a waterfall scrolling its texture.
    static void Scenery()
    {
        GameObject walker = Box("Walker", null, new Vector3(0, 1, FarLane), Vector3.one, true);
        NodeController controller = walker.AddComponent<NodeController>();
        controller.m_startingPos = Place("Node A", null, new Vector3(-2, 1, FarLane)).AddComponent<TransformNode>();
        controller.m_defaultNode = Place("Node B", null, new Vector3(6, 1, FarLane)).AddComponent<TransformNode>();
        controller.m_defaultNode.splineNodes = new[] { Place("Waypoint", controller.m_defaultNode.gameObject, new Vector3(2, 2, FarLane)).transform };
        controller.m_movementSpeed = 2f;
        controller.m_snapToStart = true;
        GameObject torch = Place("Torch", null, new Vector3(0, 3, FarLane));
        torch.AddComponent<ParticleToggle>().emitters = new[] { Child<ParticleEmitter>(torch, "Flame") };
        torch.AddComponent<PlaySound>().clipSet = Sounds(torch, "Torch Sound", 1f);
        Place("Waterfall", null, new Vector3(10, 4, FarLane)).AddComponent<MeshRenderer>().gameObject.AddComponent<ScrollingUVs>().uvAnimationRate = new Vector2(0, -0.5f);
    }

    // The camera flies in to the knight; the boss chases it and attacks once past x 30. The boss
    // stands under a checkpoint root, so a restart brings it back behind the knight, chasing.
    static void BossObjects(GameObject camera)
    {
        IntroCameraMotion intro = camera.AddComponent<IntroCameraMotion>();
        intro.offsetFromTarget = new Vector3(2, 1, -4);
        intro.angle = new Vector3(10, -20, 0);
        intro.duration = 2f;
        GameObject chaser = Box("Chase Boss", new GameObject("Boss", typeof(CheckpointAware)), new Vector3(-6, 1, 0), new Vector3(1.5f, 2, 1), true);
        chaser.AddComponent<HitObject>().hitType = HitRecord.HitType.Enemy;
        chaser.AddComponent<BossChaseAgain>();
        ChaseBoss boss = chaser.AddComponent<ChaseBoss>();
        boss.chaseDistance = 6f;
        boss.maxAcceleration = 8f;
        boss.maxShutter = 1f;
        boss.shutterMultiplier = 2f;
        boss.attackSpeed = 9f;
        boss.attackEaseInTime = 0.5f;
        boss.attackWarningTime = 1f;
        ChaseBossCommand command = Place("Boss Attack", null, new Vector3(30, 0, 0)).AddComponent<ChaseBossCommand>();
        command.boss = boss;
        command.changeStateTo = ChaseBoss.State.TelegraphAttack;
    }

    // The music controller among the managers, with a blank clip of a length for each of its clips.
    static void Music(GameObject managers)
    {
        MusicController music = Child<MusicController>(managers, "MusicController");
        foreach (FieldInfo f in typeof(MusicController).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            f.SetValue(music, new AudioClip { name = f.Name, length = 90f });
    }

    static GameObject Place(string name, GameObject parent, Vector3 position)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.position = position;
        return go;
    }

    static GameObject Box(string name, GameObject parent, Vector3 position, Vector3 size, bool trigger)
    {
        GameObject go = Place(name, parent, position);
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        return go;
    }

    // Breaks into an explosion, two pieces of debris and a fading light.
    static BreakableCollision Breakable(GameObject go, GameObject debris, GameObject explosion)
    {
        BreakableCollision breakable = go.AddComponent<BreakableCollision>();
        breakable.deathEffect = explosion;
        breakable.scatterObjects = new[] { debris, debris };
        breakable.minScatterSpeed = new Vector3(1, 2, 0);
        breakable.maxScatterSpeed = new Vector3(3, 5, 0);
        breakable.minScatterScale = breakable.maxScatterScale = 1f;
        breakable.lightDieTime = 0.5f;
        return breakable;
    }

    // Rolls along -x at 3 a second once the knight is within reach along x (0: only its trigger).
    static MovingBarrel Barrel(string name, GameObject parent, Vector3 position, float reach, GameObject debris, GameObject explosion)
    {
        GameObject go = Box(name, parent, position, Vector3.one, true);
        go.transform.rotation = Quaternion.Euler(0, -90, 0);
        MovingBarrel barrel = go.AddComponent<MovingBarrel>();
        barrel.movementSpeed = 0.1f;
        barrel.horizontalTriggerDistance = reach;
        barrel.verticalTriggerDistance = 3f;
        barrel.deathEffect = explosion;
        barrel.scatterObjects = new[] { debris, debris };
        barrel.minScatterSpeed = new Vector2(1, 2);
        barrel.maxScatterSpeed = new Vector2(3, 5);
        barrel.minScatterScale = barrel.maxScatterScale = 1f;
        barrel.shakeMagnitude = 0.4f;
        barrel.shakeJitterDuration = 0.6f;
        return barrel;
    }

    static AudioSet Sounds(GameObject parent, string name, float length)
    {
        AudioSet set = Child<AudioSet>(parent, name);
        set.m_clips = new[] { new AudioClip { name = name, length = length } };
        return set;
    }
}

// The chase boss's part in a checkpoint, as the boss level's scene wires it: back at a checkpoint
// the boss chases again, whatever it was doing.
public class BossChaseAgain : CheckpointBehavior
{
    public override void SaveState()
    {
    }

    public override void RestoreState()
    {
        GetComponent<ChaseBoss>().SetState(ChaseBoss.State.Chase);
    }
}
