// The example plays Unity's part, which can't run here: it builds in code the scenes that the game's
// scene files would hold, wires their inspector fields, runs the frames through the engine stand-in
// (UnityHost) and sends the messages that Unity's physics would.
using GSSInApps;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static GameObject scene;

    // A new scene is built under an inactive root, which wakes once all is wired.
    static void Scene(string name)
    {
        // The root starts inactive so that no component wakes before its inspector fields are set.
        // AddComponent wakes a component at once only on an object that is already active.
        scene = new GameObject(name);
        scene.SetActive(false);
    }

    static GameObject Make(string name, string tag = "Untagged", GameObject parent = null)
    {
        GameObject g = new GameObject(name) { tag = tag };
        g.transform.SetParent((parent ?? scene).transform);
        return g;
    }

    static void Run(float seconds)
    {
        // Each frame is 0.25 s, so Run(0.25f) is one frame and Run(6.5f) is 26.
        for (int i = 0; i < seconds * 4; i++)
        {
            UnityHost.Frame(0.25f);
        }
    }

    static void Show(string when, params GameObject[] objects)
    {
        string shown = "";
        foreach (GameObject g in objects)
        {
            shown += g.activeInHierarchy ? " " + g.name : "";
        }
        Debug.Log("-- " + when + ", showing:" + shown);
    }

    public static void Main()
    {
        // 1. The splash scene, until it loads scene 1.
        Scene("splash");
        Make("splash").AddComponent<SplashVideo>().titanSplash = true;
        scene.SetActive(true);
        // With titanSplash set, the splash loads scene 1 on its first frame.
        while (UnityHost.loadedScene != 1)
        {
            UnityHost.Frame(0.25f);
        }

        // 2. Scene 1, the menu, with the store that lives on across scenes.
        Scene("menu");
        // Made with new rather than Make, so the store is no child of the menu root and outlives
        // the scene load below. It stays inactive until its billing component and fields are set.
        GameObject storeObject = new GameObject("store");
        storeObject.SetActive(false);
        MyStoreHandler store = storeObject.AddComponent<MyStoreHandler>();
        store.totalRewardsPerLevel = new[] { 100, 150, 200 };
        store.costOfProduct = new[] { 500, 1000, 2000 };
        // The rewarded video pays only while this private field is true.
        UnityHost.Serialize(store, "inMyStoreRewardedAds", true);
        store.videoReward = 50;
        store.firstPack = 1000;
        store.secondPack = 5000;
        store.thirdPack = 10000;
        store.RemoveAdsButton = Make("remove ads button");
        store.unlockAllButton = Make("unlock all button");
        store.inAppSheet = Make("in-app sheet");
        store.gssInApp = storeObject.AddComponent<GSSInAppPurchases>();
        store.gssInApp.SKUS = new SKU[7];
        // buyInApp takes an index into this list. 0 removes ads, 1 unlocks the levels, 2 to 4 are
        // the coin packs, 5 the cars and 6 everything.
        string[] ids = { "remove_ads", "unlock_all_levels", "coins_pack_1", "coins_pack_2", "coins_pack_3", "unlock_all_cars", "unlock_everything" };
        for (int i = 0; i < ids.Length; i++)
        {
            store.gssInApp.SKUS[i] = new SKU { ID = ids[i] };
        }
        Menus_Script_Handler menu = Make("menu").AddComponent<Menus_Script_Handler>();
        menu.coinTexts = new[] { Make("coins").AddComponent<Text>() };
        menu.levelLocks = new[] { Make("level 1 lock"), Make("level 2 lock"), Make("level 3 lock") };
        storeObject.SetActive(true);
        scene.SetActive(true);
        Run(0.25f);
        // The player presses the rewarded-video button, then the buy-coins-pack button.
        store.showRewardedAd();
        // GSSInAppPurchases.approve is left unset, so this purchase goes unpaid. It closes the
        // in-app sheet and grants no coins, and only the video's 50 reach the balance.
        store.buyInApp(2);
        Debug.Log("-- Balance: " + store.getTotalCoins() + ", coin text: " + menu.coinTexts[0].text);
        Show("menu", store.RemoveAdsButton, store.unlockAllButton, store.inAppSheet);

        // 3. A level, once the menu's play button has loaded it.
        PlayerPrefs.SetInt("Selected_level", 1);
        SceneManager.LoadScene(2);
        // One frame lets the load take effect and remove the menu scene, while the store survives
        // it.
        Run(0.25f);
        Scene("level 1");
        Make("level").AddComponent<LevelHandler>().Thunder = true;
        Make("gameplay").AddComponent<Gameplay_Script_Handler>()._hud = Make("hud").AddComponent<HUD_Script_Handler>();
        GameObject shoot = Make("shoot button", "shoot button");
        // Leaving the dialogue zone releases this button, which logs the line.
        shoot.AddComponent<EventTrigger>().pointerUp.Add(data => Debug.Log("Shoot button released"));
        GameObject gun = Make("gun", "Gun");
        GameObject gunAnimation = Make("gun animation", "GunAnimation");
        Make("tracer", "tracer");
        GameObject box = Make("box", "Box");
        GameObject gunHideAnimation = Make("gun hide animation", "GunHideAnimation");
        GameObject car = Make("car", "Player");
        car.transform.position = new Vector3(0, 0, 40);
        Collider carCollider = car.AddComponent<BoxCollider>();
        car.AddComponent<shootbutton>();

        GameObject prefabs = Make("prefabs");
        // Under an inactive parent the templates stay asleep and out of tag searches. Their clones
        // are made without a parent, so they come up active.
        prefabs.SetActive(false);
        GameObject explosion = Make("explosion", "Untagged", prefabs);
        GameObject rocket = Make("rocket", "Untagged", prefabs);
        GameObject bulletplayer = Make("bullet player", "bulletplayer");
        // The missile homes on this aim, a child of the object tagged bulletplayer.
        Make("aim", "Untagged", bulletplayer).transform.position = new Vector3(0, 1, 40);
        HomingMissile_Launcher2 missile = Make("missile").AddComponent<HomingMissile_Launcher2>();
        missile.transform.position = new Vector3(30, 10, 300);
        missile.velocity = 3;
        missile.explosion = explosion;

        Make("enemy 1", "Enemy").transform.position = new Vector3(10, 0, 50);
        Make("enemy 2", "Enemy").transform.position = new Vector3(-10, 0, 60);
        // The turret at the origin faces away from enemy 1, the first live one. Its forward is
        // about (-0.20, 0, -0.98), the reverse of (10, 0, 50) normalized.
        LookatTarget looker = Make("turret").AddComponent<LookatTarget>();

        Text hintText = Make("hint").AddComponent<Text>();
        hintText.gameObject.AddComponent<Hint_Populate_Data>().hint_data = new[] { "Brake before the zone.", "Shoot the rockets down.", "Mind the fire." };

        GameObject fireZone = Make("fire zone");
        PlayerDetectFire fire = fireZone.AddComponent<PlayerDetectFire>();
        fire.Fire = Make("fire");
        GameObject launcherZone = Make("launcher zone");
        PlayerDetectFire4_3 launcher = launcherZone.AddComponent<PlayerDetectFire4_3>();
        launcher.explosion = explosion;
        launcher.rocket = rocket;
        launcher.tip = Make("launcher tip");
        launcher.Fire = Make("launcher fire");

        GameObject truck = Make("truck");
        Rigidbody truckBody = truck.AddComponent<Rigidbody>();
        truck.AddComponent<explodetruck2>().thrust = 20;
        GameObject obstacle = Make("obstacle");
        obstacle.AddComponent<BoxCollider>();
        obstacle.AddComponent<healthscript>();
        levelcompletemap maps = Make("level complete").AddComponent<levelcompletemap>();
        maps.map1 = Make("map 1");
        maps.map2 = Make("map 2");
        maps.map3 = Make("map 3");
        maps.map4 = Make("map 4");
        maps.map5 = Make("map 5");
        turnoffthings things = Make("objective screen").AddComponent<turnoffthings>();
        // These are the same objects as the level-complete maps, so both components set them.
        things.Map2 = maps.map2;
        things.Map5 = maps.map5;
        things.Map9 = Make("map 9");
        things.Map12 = Make("map 12");
        things.Map14 = Make("map 14");
        things.Controller = Make("controller");
        things.Objective = Make("objective");
        GameObject rail = Make("rail");
        sparkstart spark = rail.AddComponent<sparkstart>();
        spark.sparks = Make("sparks");
        Collider dialogue = Make("dialogue zone", "Trigger Dialogue").AddComponent<BoxCollider>();
        scene.SetActive(true);

        GameObject[] watched = { box, gun, gunAnimation, gunHideAnimation, shoot, fire.Fire, spark.sparks, maps.map1 };
        Run(0.25f);
        Show("level start", watched);
        Debug.Log("-- Truck velocity " + truckBody.velocity + ", turret facing " + looker.transform.forward);

        // The car drives into the dialogue zone, the fire zone and the launcher's zone.
        car.SendMessage("OnTriggerEnter", dialogue);
        fireZone.SendMessage("OnTriggerEnter", carCollider);
        launcherZone.SendMessage("OnTriggerEnter", carCollider);
        Show("in the zones", watched);
        Run(6.5f);
        Show("6.5 s later", watched);
        Debug.Log("-- " + hintText.text + "; truck velocity " + truckBody.velocity);

        // It leaves them, meets the missile and scrapes the rail.
        car.SendMessage("OnTriggerExit", dialogue);
        fireZone.SendMessage("OnTriggerExit", carCollider);
        launcherZone.SendMessage("OnTriggerExit", carCollider);
        Show("out of the zones", watched);
        while ((missile.transform.position - car.transform.position).magnitude > 6)
        {
            Run(0.25f);
        }
        Debug.Log("-- Missile meets the car at " + missile.transform.position);
        // The car's collider carries the Player tag, which sets the missile off.
        missile.gameObject.SendMessage("OnTriggerEnter", carCollider);
        rail.SendMessage("OnCollisionEnter", new Collision());
        Run(4.5f);
        Show("4.5 s later", watched);
        // Unity-style == reports a destroyed object as null although the reference remains.
        Debug.Log("-- Missile gone: " + (missile == null));
    }
}
