/*
 * Holds the main scene's player actions as a lazily made singleton. Each music, sound and language
 * setting sets its GameData value, saves it in PlayerPrefs and refreshes MusicManager or the UI.
 * Gold, crystal and marrow additions are clipped at their GameData caps and refresh the matching
 * HUD number. Cash is uncapped and is logged with a reason. An Apple purchase adds cash and then
 * clears its stored receipt.
 */
using UnityEngine;

/// <summary>
/// The main scene's game actions: settings, and changes to the player's resources.
/// </summary>
public class SceneMain
{
	static SceneMain sInstance;

	public static SceneMain instance
	{
		get
		{
			if (sInstance == null)
				sInstance = new SceneMain();
			return sInstance;
		}
	}

	// Cash that buys the given time: one per started minute.
	public static int EC_TIME_NEED_CASH(float seconds)
	{
		// Partial minutes round up: 61 seconds gives ceil(1.0167) = 2, 60 seconds gives 1, and
		// zero or negative time costs 0.
		return seconds <= 0 ? 0 : Mathf.CeilToInt(seconds / 60);
	}

	public void OpenMusic()
	{
		SetMusic(true);
	}

	public void CloseMusic()
	{
		SetMusic(false);
	}

	void SetMusic(bool on)
	{
		GameData.IsMusicON = on;
		// Saved as 1 or 0 so the choice survives a restart.
		PlayerPrefs.SetInt("MusicON", on ? 1 : 0);
		MusicManager.instance.SetMusicMute(!on);
	}

	public void OpenSound()
	{
		SetSound(true);
	}

	public void CloseSound()
	{
		SetSound(false);
	}

	void SetSound(bool on)
	{
		GameData.IsSoundON = on;
		PlayerPrefs.SetInt("SoundON", on ? 1 : 0);
		MusicManager.instance.SetSoundMute(!on);
	}

	public void SetLanguageType(LanguageConfig.ELanguage language)
	{
		GameData.LanguageType = language;
		PlayerPrefs.SetInt("LanguageType", (int)language);
		UIMain.instance.LanguageSwitch();
	}

	// Gold, crystal and marrow stop at the storage cap.
	public void AddPlayerGold(int gold)
	{
		GameData data = GameData.instance;
		// For example, 9,800 gold with a cap of 10,000 plus 500 leaves 10,000.
		data.Gold = Mathf.Min(data.Gold + gold, data.Max_Gold);
		UIMain.instance.SetMainGoldNum();
	}

	public void AddPlayerCrystal(int crystal)
	{
		GameData data = GameData.instance;
		data.Crystal = Mathf.Min(data.Crystal + crystal, data.Max_Crystal);
		UIMain.instance.SetMainCrystalNum();
	}

	public void AddPlayerMarrow(int marrow)
	{
		GameData data = GameData.instance;
		data.Marrow = Mathf.Min(data.Marrow + marrow, data.Max_Marrow);
		UIMain.instance.SetMainMarrowNum();
	}

	public void AddPlayerCashWithReason(int cash, string reason)
	{
		GameData.instance.Cash += cash;
		Debug.Log("Cash " + cash + ": " + reason);
		UIMain.instance.SetMainCashNum();
	}

	public void BuyCashOnWeb(int cash)
	{
		AddPlayerCashWithReason(cash, "bought on the web");
	}

	public void IOSBuyCashOnAppleOK(string productID, int cash, string receipt)
	{
		AddPlayerCashWithReason(cash, "bought on Apple " + productID);
		// Cash is added before the receipt is cleared.
		IOSDelectBillRecord(productID, receipt);
	}

	// A purchase's receipt waits in PlayerPrefs under IOSBill_<product> until the server answers.
	public void IOSDelectBillRecord(string productID, string receipt)
	{
		string key = "IOSBill_" + productID;
		// The key is removed only when the stored receipt equals this one, so a different receipt
		// saved under the same product stays.
		if (PlayerPrefs.GetString(key) == receipt)
			PlayerPrefs.DeleteKey(key);
	}
}
