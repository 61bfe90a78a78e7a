/*
 * Keeps one persistent store object that tracks the coin balance in PlayerPrefs, checks coin
 * prices and pays coins for rewarded ads and in-app purchases. Ad rewards arrive through the
 * ConsoliAds rewarded-video event, which is subscribed while the object is enabled. A purchase
 * starts with buyInApp, which maps a slot index to an ID from gssInApp.SKUS and passes this object
 * to GSSInAppPurchases. The result comes back through PurchaseSuccessful or PurchaseFailed, which
 * find the item by comparing the ID with SKUS slots 0 to 6.
 */
using UnityEngine;
using GSSInApps;

public class MyStoreHandler : MonoBehaviour, IGSSInAppPurchases
{
    /// <summary>
    /// Only setTotalCoins writes this field, and no code here reads it, because getTotalCoins
    /// always reads PlayerPrefs.
    /// </summary>
    private int totalCoins;

    [Header ("######### Rewards per Level #########")]
    public int [] totalRewardsPerLevel;

	[Header ("######### Cost of Product #########")]
	public int [] costOfProduct;

    [Header("######### Video Ads Rewards and Coins Packs #########")]
    [SerializeField] private bool inMyStoreRewardedAds;
    public int videoReward;
    public int firstPack;
    public int secondPack;
    public int thirdPack;

    [Header ("######### Store Related Buttons #########")]
    public GameObject RemoveAdsButton;
    public GameObject unlockAllButton;
    public GameObject inAppSheet;

    [Header ("######### GSS-INAPPS Script Reference #########")]
	public GSSInAppPurchases gssInApp;

    public static MyStoreHandler myStoreInstance;

	void Awake()
	{
		if (myStoreInstance == null) 
		{
			myStoreInstance = this;
		}
		else if (myStoreInstance != this)
		{
			Destroy (gameObject);
		}
		DontDestroyOnLoad (gameObject);
	}

    #region ON ENABLE AND ON DISABLE FUNCTION FOR REWARDED AD
    void OnEnable()
    {
        // Paired with the removal in OnDisable, so a disabled or destroyed store stops receiving
        // ad callbacks.
        ConsoliAds.onRewardedVideoAdShownEvent += rewardedAdCompleted;
    }

    void OnDisable()
    {
        ConsoliAds.onRewardedVideoAdShownEvent -= rewardedAdCompleted;
    }
    #endregion

    void Start () 
	{
        // A missing key reads as 0, so the button is shown until RemoveAds is stored as 1.
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            RemoveAdsButton.SetActive(false);
        }
        else
            RemoveAdsButton.SetActive(true);

    }

    #region Resource Management
    public int getTotalCoins () 
	{
		// Returns 0 when no balance has been saved yet.
		return(PlayerPrefs.GetInt ("kTotalCoins"));
	}

	public void setTotalCoins (int coins)
	{
        totalCoins = coins;
        PlayerPrefs.SetInt("kTotalCoins", totalCoins);
    }

	public int assignCoinsPerLevel( int levelNumber)
	{
		return(totalRewardsPerLevel [levelNumber]);
	}

	bool returnCheckTotalCoinsForProduct (int productNumber) 
	{
		// With a balance of 150 and a cost of 100 this returns true, and the balance is not
		// changed.
		if (getTotalCoins () >= costOfProduct [productNumber]) 
		{
			return(true);
		}
		return(false);
	}

	/// <summary>
	/// Only reports whether the product is affordable and takes no coins.
	/// </summary>
	public bool buyProduct (int productNumber)
	{
		if (returnCheckTotalCoinsForProduct (productNumber)) 
		{
			return(true);
		}
		return(false);
	}

	public int returnCostOfProduct (int productNumber)
	{
		return (costOfProduct[productNumber]);
	}

	public void showRewardedAd()
	{
        ConsoliGSSUtills.showRewardedVideo();
    }

    void rewardedAdCompleted()
    {
        if (inMyStoreRewardedAds)
        {
            ConsoliGSSUtills.logScreen("Rewarded video ad completed now giving reward of: " + videoReward + " Coins");
            // With a balance of 40 and videoReward 25, the new stored balance is 65.
            myStoreInstance.setTotalCoins(myStoreInstance.getTotalCoins() + videoReward);
        }
        Menus_Script_Handler.msh.updateAllCoins();

    }

    #endregion

    #region In App Purchasing 

    public void buyInApp(int temp)
    {
        // Slots used by PurchaseSuccessful: 0 removes ads, 1 unlocks levels, 2 to 4 are coin
        // packs, 5 unlocks cars and 6 unlocks everything.
        handlerIAPItem(gssInApp.SKUS[temp].ID);
    }

    public void handlerIAPItem(string id)
    {
        GSSInAppPurchases.PurchaseItem(id, this);
    }
    public void PurchaseSuccessful(string Id)
    {
        // Each check is a separate if, so an ID that fills several slots runs every matching
        // branch.
        if (Id.Equals(gssInApp.SKUS[0].ID))  //Remove Ads
        {
            ConsoliGSSUtills.logScreen("In Apps Purchased Successfully: Remove Ads");
            //Remove Ads
            ConsoliGSSUtills.removeAds();
            RemoveAdsButton.SetActive(false);
        }

        if (Id.Equals(gssInApp.SKUS[1].ID))  //Unlock All
        {
            ConsoliGSSUtills.logScreen("In Apps Purchased Successfully: Unlock All Levels");
            //Unlock All
            PlayerPrefs.SetInt("unlockLevel", 10);
            Menus_Script_Handler.msh.levelCheck();

        }
        if (Id.Equals(gssInApp.SKUS[2].ID))
        {
            ConsoliGSSUtills.logScreen("In Apps Purchased Successfully Pack of " + firstPack + " Coins");
            myStoreInstance.setTotalCoins(myStoreInstance.getTotalCoins() + firstPack);
            Menus_Script_Handler.msh.updateAllCoins();
        }

        if (Id.Equals(gssInApp.SKUS[3].ID))
        {
            ConsoliGSSUtills.logScreen("In Apps Purchased Successfully Pack of  " + secondPack + " Coins");
            myStoreInstance.setTotalCoins(myStoreInstance.getTotalCoins() + secondPack);
            Menus_Script_Handler.msh.updateAllCoins();
        }

        if (Id.Equals(gssInApp.SKUS[4].ID))
        {
            ConsoliGSSUtills.logScreen("In Apps Purchased Successfully Pack of  " + thirdPack + " Coins");
            myStoreInstance.setTotalCoins(myStoreInstance.getTotalCoins() + thirdPack);
            Menus_Script_Handler.msh.updateAllCoins();
        }

        if (Id.Equals(gssInApp.SKUS[5].ID))
        {
            ConsoliGSSUtills.logScreen("In Apps Purchased Successfully: Unlock All Cars");
            // Sets the keys Car0 through Car4 to 1.
            for (int i = 0; i < 5; i++)
            {
                PlayerPrefs.SetInt("Car" + i, 1);

            }

        }
        // Repeats the level-unlock and remove-ads steps of slots 1 and 0, and also hides the
        // unlock-all button.
        if (Id.Equals(gssInApp.SKUS[6].ID))
        {
            ConsoliGSSUtills.logScreen("In Apps Purchased Successfully: Unlock Everything");
            //Unlock All
            //Unlock Levels
            PlayerPrefs.SetInt("unlockLevel", 10);
            Menus_Script_Handler.msh.levelCheck();
            //Remove Ads
            ConsoliGSSUtills.removeAds();
            RemoveAdsButton.SetActive(false);
            //Button off
            unlockAllButton.SetActive(false);

        }


    }
    public void RestoreButtonClick()
    {
        GSSInAppPurchases.restorePurchases(this);
    }
	public void PurchaseFailed(string Id)
	{
		// Each matching ID is only logged, and nothing else in this method depends on which slot
		// matched.
		if (gssInApp.SKUS[0].ID.Equals(Id)) {
			Debug.Log ("######################## Remove Ads InApp Canceled ###########################");
		}
		if (gssInApp.SKUS[1].ID.Equals(Id)) {
			Debug.Log ("######################## Unlock All(Levels) InApp Canceled ###########################");
		}
        if (gssInApp.SKUS[2].ID.Equals(Id))
        {
            Debug.Log("######################## Unlock All(Levels) InApp Canceled ###########################");
        }
        if (gssInApp.SKUS[3].ID.Equals(Id))
        {
            Debug.Log("######################## Unlock All(Levels) InApp Canceled ###########################");
        }
        if (gssInApp.SKUS[4].ID.Equals(Id))
        {
            Debug.Log("######################## Unlock All(Levels) InApp Canceled ###########################");
        }

        if (gssInApp.SKUS[5].ID.Equals(Id))
        {
            Debug.Log("######################## Unlock All(Levels) InApp Canceled ###########################");
        }
        if (gssInApp.SKUS[6].ID.Equals(Id))
        {
            Debug.Log("######################## Unlock All(Levels) InApp Canceled ###########################");
        }
        // Runs for every failed ID, including one that matches no slot.
        inAppSheet.SetActive(false);

	}
    #endregion

}
