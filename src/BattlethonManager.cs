/*
 * Keeps a static current year refreshed from the calendar each day and persists the best
 * battlethon streak. A temp save writes only the record. A main save also writes the last
 * battlethon month. Loading resets both for a new game. Otherwise it reads the record from the
 * temp or the main key, and only the main path restores the month, defaulting to 0. Every load
 * ends by asking LoadLobbyChecker to recheck availability.
 */
using UnityEngine;

public class BattlethonManager : BaseManager<BattlethonManager>, ISaveLoadAble {
	public static int currentYear;
	public int bestBattlethonMatchRecord = 0;

	/// <summary>
	/// Removing before adding ensures a re-enable leaves exactly one subscription.
	/// </summary>
	private void OnEnable() {
		BaseManager<CalendarManager>.Instance.OnDayPassed -=
			new CalendarManager.OnDayPassedEvent(OnDayPassed);
		
		BaseManager<CalendarManager>.Instance.OnDayPassed +=
			new CalendarManager.OnDayPassedEvent(OnDayPassed);
	}
	
	private void OnDayPassed(int iDay) {
		currentYear = BaseManager<CalendarManager>.Instance.GetCurrentYear();
	}
	
	private void OnDisable() {
		if (BaseManager<CalendarManager>.Instance != null) {
			BaseManager<CalendarManager>.Instance.OnDayPassed -=
				new CalendarManager.OnDayPassedEvent(OnDayPassed);	
		}
	}
	/// <summary>
	/// Returns -1 when nothing is stored under the chosen key.
	/// </summary>
	private int LoadData(bool isTemp) {
		int result = 0;
		if (isTemp) {
			result = PreviewLabs.PlayerPrefs.GetInt(PrefsName.GetInstance().GetTempBattlethonSave(), -1);
		} else {
			result = PreviewLabs.PlayerPrefs.GetInt(PrefsName.GetInstance().GetBattlethonSave(), -1);
		}
		return result;
	}
	
	public void SaveData(bool isTemp) {
		if (isTemp) {
			PreviewLabs.PlayerPrefs.SetInt(PrefsName.GetInstance().GetTempBattlethonSave(), bestBattlethonMatchRecord);
		} else {
			PreviewLabs.PlayerPrefs.SetInt(PrefsName.GetInstance().GetBattlethonSave(), bestBattlethonMatchRecord);

			PreviewLabs.PlayerPrefs.SetInt(PrefsName.GetInstance().GetLastBattlethonMonthSaveFileName(), LoadLobbyChecker.lastBattlethon);
		}
	}
	
	public void LoadData(bool isNewGame, bool isTempDataExist) {
		if (isNewGame) {
			bestBattlethonMatchRecord = 0;
			LoadLobbyChecker.lastBattlethon = 0;
		} else {
			if (isTempDataExist) {
				bestBattlethonMatchRecord = LoadData(true);
			} else {
				bestBattlethonMatchRecord = LoadData(false);
				LoadLobbyChecker.lastBattlethon = PreviewLabs.PlayerPrefs.GetInt(PrefsName.GetInstance().GetLastBattlethonMonthSaveFileName(), 0);
			}
		}
		BaseManager<LoadLobbyChecker>.Instance.CheckBattlethonAvailable();
	}
}
