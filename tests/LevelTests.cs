using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest
{
    [Fact]
    public void SplashPlaysTheFirstFlaggedMovieThenLoadsSceneOne()
    {
        SplashVideo splash = Make("splash").AddComponent<SplashVideo>();
        // Only the first flagged movie plays, so Whiplash never shows.
        splash.titanSplash = splash.whiplashSplash = true;
        scene.SetActive(true);
        string log = Logged(() => UnityHost.Frame(0.1f));
        Assert.Contains("Playing movie: Titan.mp4", log);
        Assert.DoesNotContain("Whiplash", log);
        Assert.Equal(1, UnityHost.loadedScene);
        Assert.True(splash == null);

        UnityHost.Reset();
        // This object has no inactive root, so it wakes at once. Without a flag no movie plays,
        // but scene 1 still loads.
        new GameObject("splash").AddComponent<SplashVideo>();
        Assert.DoesNotContain("Playing movie", Logged(() => UnityHost.Frame(0.1f)));
        Assert.Equal(1, UnityHost.loadedScene);
    }

    [Fact]
    public void HomingMissileClosesOnTheTargetAndExplodesOnThePlayer()
    {
        GameObject target = Make("target", "bulletplayer");
        // The aim is 50 units off along (0.6, 0, 0.8). One 0.1 s frame moves the missile 5 units,
        // to (3, 0, 4).
        Make("aim", parent: target).transform.position = new Vector3(30, 0, 40);
        GameObject prefabs = Make("prefabs");
        prefabs.SetActive(false);
        HomingMissile_Launcher2 missile = Make("missile").AddComponent<HomingMissile_Launcher2>();
        missile.velocity = 3;
        missile.explosion = Make("explosion", "explosion", prefabs);
        scene.SetActive(true);
        UnityHost.Frame(0.1f);
        Assert.Equal(3, missile.transform.position.x, 3);
        Assert.Equal(4, missile.transform.position.z, 3);

        // A collider without the Player tag leaves the missile flying.
        missile.gameObject.SendMessage("OnTriggerEnter", Make("wall").AddComponent<BoxCollider>());
        UnityHost.Frame(0.1f);
        Assert.False(missile == null);
        missile.gameObject.SendMessage("OnTriggerEnter", Make("car", "Player").AddComponent<BoxCollider>());
        UnityHost.Frame(0.1f);
        Assert.True(missile == null);
        // Two frames put the missile at (6, 0, 8), and the explosion's clone appears there. The
        // template under the inactive prefabs is never found.
        Assert.Equal(8, GameObject.FindGameObjectWithTag("explosion").transform.position.z, 3);
        // 50 frames of 0.1 s give the explosion 5 s to remove itself.
        Run(50, 0.1f);
        Assert.Null(GameObject.FindGameObjectWithTag("explosion"));
    }

    [Fact]
    public void LookatTargetFacesAwayFromTheFirstLiveEnemy()
    {
        GameObject first = Make("enemy1", "Enemy");
        first.transform.position = new Vector3(1, 0, 0);
        GameObject second = Make("enemy2", "Enemy");
        second.transform.position = new Vector3(0, 0, 1);
        LookatTarget looker = Make("looker").AddComponent<LookatTarget>();
        scene.SetActive(true);
        UnityHost.Frame(0.1f);
        // A forward of -1 on x means the looker faces away from the enemy at (1, 0, 0).
        Assert.Equal(-1, looker.transform.forward.x, 3);

        Object.Destroy(first);
        // Two frames let the destroy take effect and the looker turn from the second enemy, giving
        // -1 on z.
        Run(2, 0.1f);
        Assert.Equal(-1, looker.transform.forward.z, 3);
        Object.Destroy(second);
        UnityHost.Frame(0.1f);
        Assert.Contains("No enemy left", Logged(() => UnityHost.Frame(0.1f)));
    }

    [Fact]
    public void FireZonesShowFireOnlyWhileSomethingIsInside()
    {
        GameObject[] fires = { Make("fire"), Make("fire1"), Make("fire4_1"), Make("fire4_2") };
        GameObject[] zones = { Make("zone"), Make("zone1"), Make("zone4_1"), Make("zone4_2") };
        zones[0].AddComponent<PlayerDetectFire>().Fire = fires[0];
        zones[1].AddComponent<PlayerDetectFire1>().Fire = fires[1];
        zones[2].AddComponent<PlayerDetectFire4_1>().Fire = fires[2];
        zones[3].AddComponent<PlayerDetectFire4_2>().Fire = fires[3];
        Collider car = Make("car", "Player").AddComponent<BoxCollider>();
        scene.SetActive(true);
        // All four zone variants show their fire only between enter and exit.
        for (int i = 0; i < 4; i++)
        {
            Assert.False(fires[i].activeSelf);
            zones[i].SendMessage("OnTriggerEnter", car);
            Assert.True(fires[i].activeSelf);
            zones[i].SendMessage("OnTriggerExit", car);
            Assert.False(fires[i].activeSelf);
        }
    }

    [Fact]
    public void RocketLaunchersFireEveryFiveSecondsUntilSomethingLeaves()
    {
        GameObject prefabs = Make("prefabs");
        prefabs.SetActive(false);
        GameObject tip = Make("tip");
        tip.transform.position = new Vector3(0, 5, 0);
        PlayerDetectFire4_3 launcher = Make("launcher").AddComponent<PlayerDetectFire4_3>();
        launcher.tip = tip;
        launcher.Fire = Make("fire");
        launcher.explosion = Make("explosion", "explosion", prefabs);
        launcher.rocket = Make("rocket", "rocket", prefabs);
        PlayerDetectFire4_4 launcher1 = Make("launcher1").AddComponent<PlayerDetectFire4_4>();
        launcher1.tip1 = tip;
        launcher1.Fire1 = Make("fire1");
        launcher1.explosion1 = launcher.explosion;
        launcher1.rocket1 = launcher.rocket;
        Collider car = Make("car", "Player").AddComponent<BoxCollider>();
        scene.SetActive(true);
        launcher.gameObject.SendMessage("OnTriggerEnter", car);
        launcher1.gameObject.SendMessage("OnTriggerEnter", car);
        // Entering spawns an explosion at once from each launcher, with the rocket at the tip's
        // height of 5.
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("explosion").Length);
        Assert.Equal(5, GameObject.FindGameObjectWithTag("rocket").transform.position.y, 3);
        // 10 frames of 0.5 s make 5 s, so each launcher fires a second rocket, 4 in all.
        Run(10, 0.5f);
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("rocket").Length);

        launcher.gameObject.SendMessage("OnTriggerExit", car);
        launcher1.gameObject.SendMessage("OnTriggerExit", car);
        // After leaving, 10 more seconds add no rocket.
        Run(20, 0.5f);
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("rocket").Length);
    }

    [Fact]
    public void TrucksArePushedUpAndThePushIsCancelledASecondLater()
    {
        GameObject truck = Make("truck");
        Rigidbody body = truck.AddComponent<Rigidbody>();
        truck.AddComponent<explodetruck2>().thrust = 10;
        GameObject truck1 = Make("truck1");
        Rigidbody body1 = truck1.AddComponent<Rigidbody>();
        truck1.AddComponent<explodetruck3>().thrust = 10;
        scene.SetActive(true);
        // One second at thrust 10 gives an upward velocity of 5. Two seconds later the push is
        // cancelled back to 0.
        Run(2, 0.5f);
        Assert.Equal(5, body.velocity.y, 3);
        Assert.Equal(5, body1.velocity.y, 3);
        Run(4, 0.5f);
        Assert.Equal(0, body.velocity.y, 3);
        Assert.Equal(0, body1.velocity.y, 3);
    }

    [Fact]
    public void ObstacleDiesAtZeroHealthAndIgnoresLaterHits()
    {
        GameObject obstacle = Make("obstacle");
        BoxCollider box = obstacle.AddComponent<BoxCollider>();
        healthscript health = obstacle.AddComponent<healthscript>();
        scene.SetActive(true);
        // Health goes 100, 40, -20. At zero or below the collider turns into a trigger, and the
        // third hit changes nothing.
        health.TakeDamage(60, new Vector3());
        Assert.Equal(40, health.currenthealth);
        Assert.False(box.isTrigger);
        health.TakeDamage(60, new Vector3());
        Assert.True(box.isTrigger);
        health.TakeDamage(60, new Vector3());
        Assert.Equal(-20, health.currenthealth);
    }

    [Fact]
    public void LevelCompleteMapsStartHidden()
    {
        levelcompletemap maps = Make("maps").AddComponent<levelcompletemap>();
        GameObject[] map = { maps.map1 = Make("1"), maps.map2 = Make("2"), maps.map3 = Make("3"), maps.map4 = Make("4"), maps.map5 = Make("5") };
        scene.SetActive(true);
        Assert.All(map, m => Assert.False(m.activeSelf));
    }

    /// <summary>
    /// On level 2 the maps and controller hide while the objective shows, but on level 3 they stay.
    /// Once the objective goes, all show.
    /// </summary>
    [Theory]
    [InlineData(2, false)]
    [InlineData(3, true)]
    public void ObjectiveScreenHidesMapsAndControllerOnListedLevels(int level, bool shownWithObjective)
    {
        PlayerPrefs.SetInt("Selected_level", level);
        turnoffthings things = Make("things").AddComponent<turnoffthings>();
        GameObject[] hidden = { things.Map2 = Make("2"), things.Map5 = Make("5"), things.Map9 = Make("9"), things.Map12 = Make("12"), things.Map14 = Make("14"), things.Controller = Make("controller") };
        things.Objective = Make("objective");
        scene.SetActive(true);
        UnityHost.Frame(0.1f);
        Assert.All(hidden, h => Assert.Equal(shownWithObjective, h.activeSelf));
        things.Objective.SetActive(false);
        UnityHost.Frame(0.1f);
        Assert.All(hidden, h => Assert.True(h.activeSelf));
    }

    [Fact]
    public void SparksShowOnACollision()
    {
        sparkstart spark = Make("rail").AddComponent<sparkstart>();
        spark.sparks = Make("sparks");
        scene.SetActive(true);
        UnityHost.Frame(0.1f);
        Assert.False(spark.sparks.activeSelf);
        spark.gameObject.SendMessage("OnCollisionEnter", new Collision());
        Assert.True(spark.sparks.activeSelf);
    }

    [Fact]
    public void HintsShowARandomTipEveryTwoSecondsNeverTheSameTwiceRunning()
    {
        Text text = Make("hint").AddComponent<Text>();
        text.gameObject.AddComponent<Hint_Populate_Data>().hint_data = new[] { "Brake", "Shoot" };
        scene.SetActive(true);
        UnityHost.Frame(0.01f);
        string first = text.text;
        Assert.Contains(first, new[] { "Hint: Brake", "Hint: Shoot" });
        // 380 frames of 0.01 s reach 3.81 s, past the change at 2 s and short of the one at 4 s.
        // With two tips and no repeat, that one change must give the other.
        Run(380, 0.01f);
        Assert.Contains(text.text, new[] { "Hint: Brake", "Hint: Shoot" });
        Assert.NotEqual(first, text.text);

        Hint_Populate_Data.enableHints = false;
        Text off = Make("hint off").AddComponent<Text>();
        off.text = "Loading";
        off.gameObject.AddComponent<Hint_Populate_Data>().hint_data = new[] { "Brake", "Shoot" };
        UnityHost.Frame(0.01f);
        // The static flag is restored before the assert, so a failure cannot leave hints off for
        // later tests.
        Hint_Populate_Data.enableHints = true;
        Assert.Equal("Loading", off.text);
    }

    shootbutton ShootZoneLevel(int level)
    {
        PlayerPrefs.SetInt("Selected_level", level);
        Make("gameplay").AddComponent<Gameplay_Script_Handler>()._hud = Make("hud").AddComponent<HUD_Script_Handler>();
        Make("shoot", "shoot button").AddComponent<EventTrigger>();
        foreach (string tag in new[] { "Gun", "GunAnimation", "tracer", "Box", "GunHideAnimation" })
        {
            Make(tag, tag);
        }
        shootbutton car = Make("car", "Player").AddComponent<shootbutton>();
        scene.SetActive(true);
        UnityHost.Frame(0.5f);
        return car;
    }

    [Fact]
    public void ShootZoneBrakesShowsTheGunAndHidesItAgainOnLeaving()
    {
        shootbutton car = ShootZoneLevel(3);
        HUD_Script_Handler hud = Gameplay_Script_Handler.gsh._hud;
        bool released = false;
        car.ShootButton.GetComponent<EventTrigger>().pointerUp.Add(data => released = true);
        Assert.False(car.GunAnimation.activeSelf || car.GunHideAnimation.activeSelf || car.ShootButton.activeSelf || car.GunHide.activeSelf);

        car.gameObject.SendMessage("OnTriggerEnter", Make("road").AddComponent<BoxCollider>());
        Assert.True(car.Box.activeSelf);
        Collider zone = Make("zone", "Trigger Dialogue").AddComponent<BoxCollider>();
        car.gameObject.SendMessage("OnTriggerEnter", zone);
        Assert.False(car.Box.activeSelf);
        Assert.True(hud.brakes && car.GunAnimation.activeSelf);
        // Braking lasts past 5.5 s and ends by 6 s, when the shoot button shows.
        Run(11, 0.5f);
        Assert.True(hud.brakes);
        UnityHost.Frame(0.5f);
        Assert.False(hud.brakes);
        Assert.True(car.ShootButton.activeSelf);

        hud.brakes = true;
        // Leaving releases the shoot button, stops the brakes and swaps the gun animation for the
        // hide animation. The box is back within 4 s.
        car.gameObject.SendMessage("OnTriggerExit", zone);
        Assert.True(released);
        Assert.False(car.ShootButton.activeSelf || hud.brakes || car.GunAnimation.activeSelf);
        Assert.True(car.GunHideAnimation.activeSelf);
        Run(8, 0.5f);
        Assert.True(car.Box.activeSelf);
        Assert.False(car.GunHideAnimation.activeSelf);

        // Entering and leaving at once shows no shoot button and no brakes 7 s later.
        car.gameObject.SendMessage("OnTriggerEnter", zone);
        car.gameObject.SendMessage("OnTriggerExit", zone);
        Run(14, 0.5f);
        Assert.False(car.ShootButton.activeSelf || hud.brakes);

        UnityHost.Reset();
        // A fresh inactive root, so the second level wakes only once it is wired. On level 1
        // GunHide shows from the start.
        scene = new GameObject("level 1");
        scene.SetActive(false);
        Assert.True(ShootZoneLevel(1).GunHide.activeSelf);
    }
}
