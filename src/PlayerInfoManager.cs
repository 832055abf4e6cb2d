/*
 * Holds the player's name, flag sprite and difficulty. It caches each value and reads or writes it
 * in PlayerPrefs under a key made of a PrefsName prefix plus MainMenuManager.data.
 */
using PreviewLabs;
using System.Text;

/// <summary>
/// Plain holder for a team name and a flag sprite name.
/// </summary>
public class PlayerInfo
{
    public string playerTeamName = string.Empty;

    public string playerFlagSpriteName = string.Empty;
}

public class PlayerInfoManager : BaseManager<PlayerInfoManager>
{
    #region Variables

    string _playerName = string.Empty;

    string _flagName = string.Empty;

    DifficultySetting _difficulty = DifficultySetting.Hard;

    #endregion

    public string defaultFlagSpriteName = "battle_flag_player";

    #region Properties

    public string PlayerName
    {
        get
        {
            // An empty cache means not loaded, so setting an empty name makes the next get read
            // PlayerPrefs again, with "Unnamed" as the default.
            if (_playerName == string.Empty)
            {
                _playerName = PlayerPrefs.GetString(PrefsName.GetInstance().GetPlayerNameSave() + MainMenuManager.data, "Unnamed");
            }

            // Returned upper-case, while the stored value keeps its original case.
            return _playerName.ToUpper();
        }

        set
        {
            _playerName = value;

            PlayerPrefs.SetString(PrefsName.GetInstance().GetPlayerNameSave() + MainMenuManager.data, _playerName);
        }
    }

    public string FlagName
    {
        get
        {
            if (_flagName == string.Empty)
            {
                _flagName = PlayerPrefs.GetString(PrefsName.GetInstance().GetPlayerFlagNameSave() + MainMenuManager.data, defaultFlagSpriteName);
            }

            return _flagName;
        }

        set
        {
            _flagName = value;

            PlayerPrefs.SetString(PrefsName.GetInstance().GetPlayerFlagNameSave() + MainMenuManager.data, _flagName);
        }
    }

    public DifficultySetting Difficulty
    {
        get
        {
            // Hard doubles as the not-yet-loaded marker, so while the value is Hard each get reads
            // PlayerPrefs again, with the cached value as the fallback.
            if (_difficulty == DifficultySetting.Hard)
            {
                _difficulty = PlayerPrefsX.GetEnum<DifficultySetting>(PrefsName.GetInstance().GetDifficultyLevel() + MainMenuManager.data, _difficulty);
            }

            return _difficulty;
        }

        set
        {
            _difficulty = value;
            PlayerPrefsX.SetEnum<DifficultySetting>(PrefsName.GetInstance().GetDifficultyLevel() + MainMenuManager.data, _difficulty);
        }
    }

    #endregion

    public DifficultySetting GetDifficultySetting(int gameSlot)
    {
        // Reads any slot without touching the cache; slot 0 reads the key ending "GameSlot1", and
        // the current difficulty is the fallback.
        return PlayerPrefsX.GetEnum<DifficultySetting>(PrefsName.GetInstance().GetDifficultyLevel() + "GameSlot" + (gameSlot + 1), _difficulty);
    }
}
