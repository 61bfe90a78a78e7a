/*
 * Tests the store singleton against a small menu scene that Store() builds: the store root sits
 * outside the test scene so it can outlive a scene load, and its purchase component and the menu
 * are wired before both roots wake. Coins, unlocks and ad removal are read back from PlayerPrefs
 * and from the UI objects. GSSInAppPurchases.approve decides whether a purchase is paid.
 */
using GSSInApps;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StoreTests : SceneTest
{
    MyStoreHandler store;
    Menus_Script_Handler menu;

    // The menu scene: the store, kept across scenes, with its billing component, and the menu.
    MyStoreHandler Store()
    {
        // Built as its own root rather than through Make, so a scene load that clears the menu
        // need not take the store with it.
        GameObject root = new GameObject("store");
        root.SetActive(false);
        store = root.AddComponent<MyStoreHandler>();
        store.totalRewardsPerLevel = new[] { 100, 200 };
        store.costOfProduct = new[] { 500, 1000 };
        store.videoReward = 50;
        store.firstPack = 1000;
        store.secondPack = 2000;
        store.thirdPack = 3000;
        store.RemoveAdsButton = Make("remove ads");
        store.unlockAllButton = Make("unlock all");
        store.inAppSheet = Make("in-app sheet");
        store.gssInApp = root.AddComponent<GSSInAppPurchases>();
        // Seven SKUs, one for each index from 0 to 6 that the tests pass to buyInApp.
        store.gssInApp.SKUS = new SKU[7];
        for (int i = 0; i < 7; i++)
        {
            store.gssInApp.SKUS[i] = new SKU { ID = "sku" + i };
        }
        menu = Make("menu").AddComponent<Menus_Script_Handler>();
        menu.coinTexts = new[] { Make("coins").AddComponent<Text>() };
        menu.levelLocks = new[] { Make("lock1"), Make("lock2"), Make("lock3") };
        root.SetActive(true);
        scene.SetActive(true);
        UnityHost.Frame(0.1f);
        return store;
    }

    [Fact]
    public void CoinBalanceRewardsAndCosts()
    {
        // assignCoinsPerLevel(1) reads totalRewardsPerLevel[1], which is 200. buyProduct(1) fails
        // because its cost of 1000 is above the balance, which is 700 before the first buy and 200
        // after it.
        Store().setTotalCoins(700);
        Assert.Equal(700, PlayerPrefs.GetInt("kTotalCoins"));
        Assert.Equal(700, store.getTotalCoins());
        Assert.Equal(200, store.assignCoinsPerLevel(1));
        Assert.True(store.buyProduct(0));
        Assert.False(store.buyProduct(1));
        Assert.Equal(1000, store.returnCostOfProduct(1));
    }

    [Fact]
    public void OneStoreLivesOnAcrossScenes()
    {
        MyStoreHandler first = Store();
        // The second call overwrites the store and menu fields. After one frame, the duplicate
        // store is gone and the first store is still the shared instance.
        MyStoreHandler second = Store();
        UnityHost.Frame(0.1f);
        Assert.True(second == null);
        Assert.Same(first, MyStoreHandler.myStoreInstance);
        Assert.True(first.RemoveAdsButton.activeSelf);
        SceneManager.LoadScene(2);
        UnityHost.Frame(0.1f);
        Assert.False(first == null);
        Assert.True(menu == null);

        // Starts a new game with RemoveAds already saved, so the store hides its button as it
        // wakes.
        UnityHost.Reset();
        PlayerPrefs.SetInt("RemoveAds", 1);
        scene = new GameObject("menu");
        scene.SetActive(false);
        Assert.False(Store().RemoveAdsButton.activeSelf);
    }

    [Fact]
    public void RewardedVideoPaysOnlyInTheStoreAndRefreshesTheCoins()
    {
        Store().setTotalCoins(100);
        // Sets the private flag directly. With it set, a video adds 50 to 100, giving 150.
        UnityHost.Serialize(store, "inMyStoreRewardedAds", true);
        store.showRewardedAd();
        Assert.Equal(150, store.getTotalCoins());
        Assert.Equal("150", menu.coinTexts[0].text);

        UnityHost.Serialize(store, "inMyStoreRewardedAds", false);
        store.setTotalCoins(10);
        store.showRewardedAd();
        Assert.Equal(10, store.getTotalCoins());
        Assert.Equal("10", menu.coinTexts[0].text);
    }

    [Fact]
    public void UnpaidPurchaseClosesTheSheetAndGrantsNothing()
    {
        // With approve false, nothing is granted and the coin text is never written, so it stays
        // null.
        Store().buyInApp(2);
        Assert.False(store.inAppSheet.activeSelf);
        Assert.Equal(0, store.getTotalCoins());
        Assert.Null(menu.coinTexts[0].text);
    }

    [Fact]
    public void ApprovedPurchasesGrantTheirItems()
    {
        Store();
        GSSInAppPurchases.approve = true;
        store.buyInApp(0);
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        Assert.False(store.RemoveAdsButton.activeSelf);

        store.buyInApp(1);
        Assert.Equal(10, PlayerPrefs.GetInt("unlockLevel"));
        Assert.All(menu.levelLocks, l => Assert.False(l.activeSelf));

        // The packs add 1000, 2000 and 3000 to a balance that starts at 0, giving 1000, 3000 and
        // 6000.
        int[] balances = { 1000, 3000, 6000 };
        for (int i = 0; i < 3; i++)
        {
            store.buyInApp(2 + i);
            Assert.Equal(balances[i], store.getTotalCoins());
            Assert.Equal(balances[i].ToString(), menu.coinTexts[0].text);
        }

        store.buyInApp(5);
        for (int i = 0; i < 5; i++)
        {
            Assert.Equal(1, PlayerPrefs.GetInt("Car" + i));
        }

        // Undoes the earlier grants so SKU 6 can be seen to both unlock all levels and remove ads.
        // With unlockLevel 1, only the first lock is hidden.
        PlayerPrefs.SetInt("RemoveAds", 0);
        PlayerPrefs.SetInt("unlockLevel", 1);
        menu.levelCheck();
        Assert.Equal(new[] { false, true, true }, System.Array.ConvertAll(menu.levelLocks, l => l.activeSelf));
        store.RemoveAdsButton.SetActive(true);
        store.buyInApp(6);
        Assert.Equal(10, PlayerPrefs.GetInt("unlockLevel"));
        Assert.All(menu.levelLocks, l => Assert.False(l.activeSelf));
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        Assert.False(store.RemoveAdsButton.activeSelf || store.unlockAllButton.activeSelf);
    }

    [Fact]
    public void RestoreAppliesEachOwnedItemAgain()
    {
        // Nothing is owned yet, so restore changes nothing.
        Store().RestoreButtonClick();
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
        Assert.True(store.RemoveAdsButton.activeSelf);

        GSSInAppPurchases.approve = true;
        // The approved buy makes SKU 0 owned, so the later restore can apply it again after its
        // effects are cleared.
        store.buyInApp(0);
        PlayerPrefs.SetInt("RemoveAds", 0);
        store.RemoveAdsButton.SetActive(true);
        store.RestoreButtonClick();
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        Assert.False(store.RemoveAdsButton.activeSelf);
    }
}
