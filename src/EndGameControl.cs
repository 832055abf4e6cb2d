using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// End-of-game result screen, queued with PanelManager after the king's battle. When shown it
/// counts the rating up on ratingLabel (GoldTweeningManager sets the rank sprite on each step
/// and shows the helmet radial at the end). The rating is the share of achievements achieved,
/// 0 to 9999. Closing records the result as shown and raises OnCloseEndGameUI with the rating.
/// </summary>
public class EndGameControl : MonoBehaviour {

	public enum Rating
	{
		Rank_E,
		Rank_D,
		Rank_C,
		Rank_B,
		Rank_A,
		Rank_S,
		Rank_SS,
		Rank_SSS
	}

	public static EndGameControl instance;

	public GoldTweeningManager ratingLabel;
	public UISprite ratingSprite;
	public GameObject helmetRadial;
	public GenericButton closeButton;

	public delegate void OnCloseEndGameUIEvent(int ratingValue);
	public event OnCloseEndGameUIEvent OnCloseEndGameUI;

	private float ratingDuration = 2f;
	private int ratingValue;

	void Awake()
	{
		instance = this;
		closeButton.OnClickButton += OnClickCloseButton;
	}

	void OnDestroy()
	{
		closeButton.OnClickButton -= OnClickCloseButton;
		OnCloseEndGameUI = null;
	}

	void OnEnable()
	{
		helmetRadial.SetActive(false);

		List<AchievementModel> achievements = BaseManager<AchievementManager>.Instance.GetAchievements(false);
		int achieved = 0;
		foreach(AchievementModel achievement in achievements)
		{
			if(achievement.isAchieved)
			{
				achieved++;
			}
		}
		ratingValue = achievements.Count > 0 ? achieved * 9999 / achievements.Count : 0;

		ratingLabel.TweeningRatingLabel(0, ratingValue, ratingDuration);
	}

	public void UpdateRatingSprite(Rating rating)
	{
		// Rank_SSS shows "ui_endgame_rank_sss".
		ratingSprite.spriteName = "ui_endgame_rank_" + rating.ToString().Substring(5).ToLower();
		ratingSprite.MakePixelPerfect();
	}

	public void EnableHelmetRadial()
	{
		helmetRadial.SetActive(true);
	}

	void OnClickCloseButton(GameObject go)
	{
		PreviewLabs.PlayerPrefs.SetInt(PrefsName.GetInstance().EndGameResultShown(), 1);

		BaseManager<PanelManager>.Instance.ClosePanel();
		Time.timeScale = 1;

		if(OnCloseEndGameUI != null)
		{
			OnCloseEndGameUI(ratingValue);
		}
	}
}
