/*
 * Lays out a ranking panel's two tabs, close button and centre strip for the current screen width,
 * and switches between the player and guild tabs. The tab looks come from sprites set in the
 * scene: Start records the player tab's initial sprite as the selected look and the guild tab's as
 * the unselected one, and SwitchUI and reset swap the two. Start must therefore run before either
 * of them is called.
 */
using UnityEngine;

public class RankListManager : MonoBehaviour {
	
	static RankListManager sInstance = null;
	public static RankListManager instance
	{
		get
		{
			// Found by object name on first use; an error is logged if that object lacks the
			// component.
			if(sInstance == null){
				GameObject rankListPanel = GameObject.Find("RankListPanel");
				sInstance = rankListPanel.GetComponent<RankListManager>();
				if(sInstance == null){
					Debug.LogError("RankListManager " + rankListPanel + sInstance);
				}
			}
			return sInstance;
		}
	}
	
	string TabBtnOnSprite;
	string TabBtnDownSprite;
	public UISprite PlayerRankBtnSprite;
	public UISprite GuildRankBtnSprite;
	public Transform GuildRankBtn;
	public Transform PlayerRankBtn;
	public Transform CloesBtn;
	public Transform RankCenter;
	
	public enum RankUIState{
		Close,
		PlayerRank,
		GuildRank
	}

	public RankUIState UIState;
	
	// Use this for initialization
	void Start () {
		sInstance = this;
		init();
		UIAdaption();
	}
	
	void init(){
		// The two tabs' starting sprites become the selected and unselected looks.
		TabBtnDownSprite = PlayerRankBtnSprite.spriteName;
		TabBtnOnSprite = GuildRankBtnSprite.spriteName;
		UIState = RankUIState.PlayerRank;
	}
	
	public void UIAdaption(){
		//GuildRankBtn
		int WinWidth = UIMain.instance.ScreenWidth;
		float tmpPosX = GuildRankBtn.localPosition.x;
		//for sliced sprite
		Vector3 tmpPosGuild = new Vector3 (-(WinWidth>>1) + 200 + 87.5f - tmpPosX, 0, 0);
		GuildRankBtn.localPosition += tmpPosGuild;
		
		//PlayerRankBtn
		tmpPosX = PlayerRankBtn.localPosition.x;
		Vector3 tmpPosClose = new Vector3(-(WinWidth>>1) + 87.5f + 14 - tmpPosX, 0, 0);
		PlayerRankBtn.localPosition += tmpPosClose;
		
		//CloseBtn
		Vector3 tmpPlayer = CloesBtn.localPosition;
		// For width 1280 the close button goes to x 595 and the centre strip's x scale to 1251.
		tmpPlayer.x = (WinWidth>>1) - 45;
		CloesBtn.localPosition = tmpPlayer;
		
		//RankCenter
		Vector3 tmpCenter = RankCenter.localScale;
		tmpCenter.x = WinWidth - 29;
		RankCenter.localScale = tmpCenter;
		
	}
	
	public void reset(){
		PlayerRankBtnSprite.spriteName = TabBtnDownSprite;
		GuildRankBtnSprite.spriteName = TabBtnOnSprite;
		UIState = RankUIState.PlayerRank;
	}
	
	/// <summary>
	/// Any other value, Close included, changes nothing.
	/// </summary>
	public void SwitchUI(RankUIState rs){
		if(rs == RankUIState.PlayerRank){
			PlayerRankBtnSprite.spriteName = TabBtnDownSprite;
			GuildRankBtnSprite.spriteName = TabBtnOnSprite;
			UIState = RankUIState.PlayerRank;
		} else if (rs == RankUIState.GuildRank){
			PlayerRankBtnSprite.spriteName = TabBtnOnSprite;
			GuildRankBtnSprite.spriteName = TabBtnDownSprite;
			UIState = RankUIState.GuildRank;
		}
	}
}
