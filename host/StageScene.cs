// The start: the one small stage every Stage1..Stage20 scene holds, agreeing with the entries of Config/StageSettingConfig.
// Seen from above (x east, z north), blocks on level 0, the hero a level up; the world shatters along z (phases up to z 5, 9, 16):
//   z 13     the seedling on its block; the corridor x 4 leads to it from the start, under a metal lintel at (4,2,6)
//   z 12, 10 vampirethorn at (3,1,12); gatenia on (3,0,10)
//   z 8      a lane from the west lane back to the corridor
//   z 4-8    the west lane x 1: the sunsphere on (1,0,5), then a raised block (1,1,6) climbed onto and dropped from
//   z 5      garlic (3,1,5) and metal (5,1,5) beside the corridor's help cell (4,0,5)
//   z 3      the start target (4,1,3) above the tutorial's help cell; the row runs west to x 1 and east to x 7:
//            the sunrose on (5,0,3), the dandelishock on (7,0,3) in the line of the coconacannon at (7,1,6) firing south
//   z 1      the hero starts at (4,1,1) facing north and walks to the start target
using UnityEngine;

public static partial class Scenes
{
    private static readonly string[] woodBlocks =
    {
        "4 0 1", "4 0 2", "4 0 3", "4 0 4", "4 0 5", "4 0 6", "4 0 7", "4 0 8", "4 0 9", "4 0 10", "4 0 11", "4 0 12", "4 0 13",
        "1 0 3", "2 0 3", "3 0 3", "5 0 3", "6 0 3", "7 0 3", "1 0 4", "1 0 5", "1 0 6", "1 1 6", "1 0 7", "1 0 8", "2 0 8", "3 0 8",
        "3 0 5", "5 0 5", "7 0 6", "3 0 10", "3 0 12",
    };

    private static readonly string[] metalBlocks = { "5 1 5", "4 2 6" };
    private static readonly string[] garlicBlocks = { "3 1 5" };
    private static readonly string[] sunsphereClips = { "Spin", "UpDown", "Received", "Wiggle", "Uprise" };

    private static readonly string[] heroClips =
    {
        "RunIdleNormal", "RunIdleBow", "RunIdleShakeNormal", "RunIdleShakeBow", "RunNormal1", "RunNormal2", "RunBow", "RunShakeNormal", "RunShakeBow",
        "RunOrientNormal", "RunOrientBow", "RunClimb1", "RunClimb2", "RunDrop1", "RunDrop2", "RunActionNormal1", "RunActionNormal2", "RunActionBow1",
        "RunActionBow2", "RunActionUnableNormal", "RunActionUnableBow", "RunTired", "RunIdleTired", "RunResurrect", "RunFall", "RunShockNormal",
        "RunShockBow", "RunDizzyNormal", "RunDizzyBow", "RunRecoverNormal", "RunRecoverBow",
    };

    private static void Stage()
    {
        // A designer's check for two blocks in one cell, on the one stage a single player's scene holds.
        StageCopy(1).transform.Find("Stage").gameObject.AddComponent<DuplicateObjectChecker>();
        Tagged("WorldShatterController", "WorldShatterController", Vector3.zero).AddComponent<WorldShatterController>();
        Driver<GameplayActionTrigger>();
    }

    // A local race holds the stage twice; the code reads each player's index from the root's name. The second copy
    // stands 200 further east, as the stage shatters along z.
    private static void LocalSpeedrace()
    {
        StageCopy(1);
        StageCopy(2).transform.position = new Vector3(Constant.LOCAL_VERSUS_OFFSET, 0f, 0f);
        Tagged("WorldShatterController", "WorldShatterController", Vector3.zero).AddComponent<WorldShatterController>();
        Driver<GameplayActionTrigger>();
    }

    // One player's copy of the stage under the root "PlayerN", built at the origin.
    private static GameObject StageCopy(int player)
    {
        bool other = player == 2;
        GameObject root = new GameObject("Player" + player);
        // The camera stands heroDistance from the hero's start, looking down on it.
        GameObject camera = other ? Tagged("CameraHeroOther", "CameraHeroOther", Vector3.zero) : MainCamera(false);
        if (other)
        {
            camera.AddComponent<Camera>();
        }
        camera.transform.position = new Vector3(4f, 7f, -5f);
        camera.transform.rotation = Quaternion.Euler(45f, 0f, 0f);
        camera.AddComponent<CameraGameplayFollow>().heroDistance = new Vector3(0f, 6f, -6f);
        GameObject fireflies = Child(camera, "Fireflies");
        fireflies.AddComponent<ParticleSystem>();
        fireflies.AddComponent<MeshRenderer>();
        GameObject background = Tagged(other ? "CameraBackgroundOther" : "CameraBackground", other ? "CameraBackgroundOther" : "CameraBackground", camera.transform.position);
        background.AddComponent<Camera>();
        if (!other)
        {
            background.AddComponent<CameraBackgroundRotate>();
        }
        GameObject hero = Hero(new Vector3(4f, 1f, 1f), heroClips);
        hero.tag = other ? "HeroOther" : "Hero";
        foreach (GameObject o in new[] { camera, background, hero })
        {
            o.transform.SetParent(root.transform);
        }

        GameObject stage = new GameObject("Stage");
        stage.transform.SetParent(root.transform);
        Blocks(stage, "WoodBlock", woodBlocks);
        Blocks(stage, "MetalBlock", metalBlocks);
        Blocks(stage, "GarlicBlock", garlicBlocks);

        // Each plant's children are in place before its controller wakes and looks for them.
        GameObject seedling = OnBlock(stage, "AlmightreeSeedling", "4 0 13", "Rise", "IdleAlive");
        Child(seedling, "LightParticle").AddComponent<ParticleSystem>();
        seedling.AddComponent<AlmightreeSeedlingController>();
        Sunsphere(OnBlock(stage, "Sunsphere", "1 0 5", sunsphereClips));
        GameObject sunrose = OnBlock(stage, "Sunrose", "5 0 3", "Relax", "Regenerate", "Produce", "Wither", "IdleWither");
        sunrose.tag = "Sunrose";
        Sunsphere(Animated("Sunsphere", "Untagged", sunrose.transform.position, sunsphereClips)).transform.SetParent(sunrose.transform);
        SunroseController rose = sunrose.AddComponent<SunroseController>();
        rose.produceRate = 3f;
        rose.maxSunsphere = 2;
        GameObject dandelishock = OnBlock(stage, "Dandelishock", "7 0 3", "Idle1", "Idle2", "Shock");
        Child(dandelishock, "ShockParticle").AddComponent<ParticleSystem>();
        DandelishockController shock = dandelishock.AddComponent<DandelishockController>();
        shock.startDelay = 1f;
        shock.shockDuration = 1f;
        shock.waitDuration = 2f;
        OnBlock(stage, "Gatenia", "3 0 10", "Idle", "Active").AddComponent<GateniaController>();
        GameObject vampirethorn = Animated("Vampirethorn", "Vampirethorn", new Vector3(3f, 1f, 12f), "Downward", "IdleDownward", "Upward", "IdleUpward");
        vampirethorn.transform.SetParent(stage.transform);
        vampirethorn.AddComponent<VampirethornController>();
        GameObject cannon = Animated("Coconacannon", "Coconacannon", new Vector3(7f, 1f, 6f), "Shoot", "Idle");
        cannon.transform.SetParent(stage.transform);
        cannon.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        GameObject bullet = Animated("Coconabullet", "Untagged", cannon.transform.position, "Spin", "Break");
        bullet.transform.SetParent(cannon.transform);
        Child(bullet, "FlameParticle").AddComponent<ParticleSystem>();
        bullet.AddComponent<CoconabulletController>();
        CoconacannonController shooter = cannon.AddComponent<CoconacannonController>();
        shooter.bulletSpeed = 4f;
        shooter.bulletDistance = 4f;
        shooter.startDelay = 1f;
        shooter.waitDuration = 2f;

        return root;
    }

    private static Vector3 Cell(string cell)
    {
        string[] xyz = cell.Split(' ');
        return new Vector3(int.Parse(xyz[0]), int.Parse(xyz[1]), int.Parse(xyz[2]));
    }

    private static void Blocks(GameObject stage, string tag, string[] cells)
    {
        foreach (string cell in cells)
        {
            Tagged(tag, tag, Cell(cell)).transform.SetParent(stage.transform);
        }
    }

    // A plant standing on the block in that cell, as its child.
    private static GameObject OnBlock(GameObject stage, string name, string cell, params string[] clips)
    {
        GameObject plant = Animated(name, "Untagged", Cell(cell) + new Vector3(0f, 0.5f, 0f), clips);
        foreach (Transform block in stage.transform)
        {
            if (block.position == Cell(cell))
            {
                plant.transform.SetParent(block);
            }
        }
        return plant;
    }

    // A sunsphere: its light particle, the sphere's renderer, and its controller.
    private static GameObject Sunsphere(GameObject sphere)
    {
        Child(sphere, "LightParticle").AddComponent<ParticleSystem>();
        Child(sphere, "Sphere").AddComponent<MeshRenderer>();
        SunsphereController controller = sphere.AddComponent<SunsphereController>();
        controller.startDelay = 0.5f;
        controller.waitDuration = 3f;
        return sphere;
    }
}
