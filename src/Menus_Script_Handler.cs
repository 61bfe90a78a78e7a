using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu's script; the store reaches it through msh to refresh the coins and the level locks.
/// </summary>
public class Menus_Script_Handler : MonoBehaviour
{
    [Header ("######### Coin Displays #########")]
    public Text[] coinTexts;

    [Header ("######### Level Locks, one per Level #########")]
    public GameObject[] levelLocks;

    public static Menus_Script_Handler msh;

    void Awake()
    {
        msh = this;
    }

    public void updateAllCoins()
    {
        for (int i = 0; i < coinTexts.Length; i++)
        {
            coinTexts[i].text = MyStoreHandler.myStoreInstance.getTotalCoins().ToString();
        }
    }

    /// <summary>
    /// Levels below unlockLevel are open; level 1 always is, as unlockLevel is 1 when unset.
    /// </summary>
    public void levelCheck()
    {
        int unlockedLevels = PlayerPrefs.GetInt("unlockLevel", 1);
        for (int i = 0; i < levelLocks.Length; i++)
        {
            levelLocks[i].SetActive(i >= unlockedLevels);
        }
    }
}
