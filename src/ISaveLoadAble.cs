/// <summary>
/// Declares SaveData and LoadData, both taking isTemp, with LoadData also taking isNewGame.
/// </summary>
interface ISaveLoadAble
{
	void SaveData(bool isTemp);

	void LoadData(bool isNewGame, bool isTemp);
}
