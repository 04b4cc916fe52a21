/*
 * Reads and writes two currency totals kept under the keys COINS and GEMS. The Purchase methods
 * check the balance and then reuse Add with a negated amount, so spending and earning raise the
 * same callback. LoadSavedData only pushes the current totals, which brings listeners that
 * subscribed late up to date.
 */
using UnityEngine;

/// <summary>
/// Coins and gems live only in PlayerPrefs; every change is saved at once and raises the matching
/// callback with the new total.
/// </summary>
public static class Inventory
{
    const string CoinsKey = "COINS";
    const string GemsKey = "GEMS";

    public static System.Action<int> CoinCountChanged;
    public static System.Action<int> GemCountChanged;

    public static void LoadSavedData()
    {
        if (CoinCountChanged != null) CoinCountChanged(GetCoinCount());
        if (GemCountChanged != null) GemCountChanged(GetGemCount());
    }

    public static int GetCoinCount()
    {
        // PlayerPrefs gives 0 for a key never written, so a fresh save starts with no coins or
        // gems.
        return PlayerPrefs.GetInt(CoinsKey);
    }

    public static int GetGemCount()
    {
        return PlayerPrefs.GetInt(GemsKey);
    }

    public static bool CanUseCoins(int Ammount)
    {
        return GetCoinCount() >= Ammount;
    }

    public static bool CanUseGems(int Ammount)
    {
        return GetGemCount() >= Ammount;
    }

    public static bool PurchaseWithCoins(int Ammount)
    {
        // With 10 coins, PurchaseWithCoins(10) passes the >= check, leaves 0 and returns true;
        // PurchaseWithCoins(11) returns false and changes nothing.
        if (!CanUseCoins(Ammount)) return false;
        AddCoins(-Ammount);
        return true;
    }

    public static bool PurchaseWithGems(int Ammount)
    {
        if (!CanUseGems(Ammount)) return false;
        AddGems(-Ammount);
        return true;
    }

    public static void AddCoins(int Ammount)
    {
        PlayerPrefs.SetInt(CoinsKey, GetCoinCount() + Ammount);
        if (CoinCountChanged != null) CoinCountChanged(GetCoinCount());
    }

    public static void AddGems(int Ammount)
    {
        PlayerPrefs.SetInt(GemsKey, GetGemCount() + Ammount);
        if (GemCountChanged != null) GemCountChanged(GetGemCount());
    }
}
