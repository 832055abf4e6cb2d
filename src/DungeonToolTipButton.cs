/*
 * A tooltip button on a dungeon entry that explains how to unlock it. Presses are handled only
 * while the attached DungeonInit reports NotAvailable. The text joins the dungeon title from
 * DungeonHelper with a requirement chosen by map type and, for some dungeons, by the player's
 * difficulty setting.
 */
using System;
using UnityEngine;

public class DungeonToolTipButton : ToolTipButton
{
    #region Private_Method
    private DungeonInit dungeonInit;
    #endregion

    #region Unity_Callback
    /// <summary>
    /// Hides the base Awake with new and calls it first, then caches the DungeonInit component that
    /// OnPress reads.
    /// </summary>
    protected new void Awake()
    {
        base.Awake();

        // Requirement
        dungeonInit = GetComponent<DungeonInit>();
    }
    #endregion

    #region Event_Subscirbe
    protected override void OnPress(bool pressed)
    {
        // In any other state the press is ignored and the base OnPress is not called, so no
        // tooltip appears.
        if (dungeonInit.CurrentState == DungeonInit.DungeonState.NotAvailable)
        {
            if (pressed)
            {
                // The text is rebuilt on every press, so a change of difficulty shows on the next
                // press.
                toolTipDescText = GetToolTipDescText(dungeonInit.dungeonMapType);
                if (alwaysUpperCase)
                {
                    toolTipDescText = toolTipDescText.ToUpper();
                }

                // A press shows the panel at this transform's position, and the release hides it.
                ToolTipPanel.Instance.ShowAndPopulatePanel(toolTipDescText, thisTransform.position, offset, limitWidth);
            }
            else
            {
                ToolTipPanel.Instance.HidePanel();
            }
        }
    }
    #endregion

    #region Public_Method
    protected string GetToolTipDescText(DungeonMap.MapType dungeonMapType)
    {
        string toolTipDescText = string.Empty;

        // The title is upper-cased, wrapped in NGUI color markup and followed by a line break.
        string dungeonName = "[FFCC00]" + DungeonHelper.Instance.GetDungeonInfo(dungeonMapType).dungeonTitle.ToUpper() + "[-]\n";
        switch (dungeonMapType)
        {
            case DungeonMap.MapType.Dungeon1:
                toolTipDescText = dungeonName + "To unlock: participate in two leagues.";
                break;
            case DungeonMap.MapType.Dungeon2:
                // On Normal difficulty, Dungeon2 and Dungeon4 show a mode restriction instead of
                // an unlock condition.
                if (PlayerInfoManager.Instance.Difficulty == DifficultySetting.Normal)
                    toolTipDescText = dungeonName + "This dungeon is only available\nin " + ColorManager.Instance.GetHexColorFor(ColorName.GoldText) + "Hard[-] and " + ColorManager.Instance.GetHexColorFor(ColorName.StrengthRed) + "Insane Mode[-].";
                else
                    toolTipDescText = dungeonName + "To unlock: capture the town Ceviot.";
                break;
            case DungeonMap.MapType.Dungeon3:
                toolTipDescText = dungeonName + "To unlock: win Capital League.";
                break;
            case DungeonMap.MapType.Dungeon4:
                if (PlayerInfoManager.Instance.Difficulty == DifficultySetting.Normal)
                    toolTipDescText = dungeonName + "This dungeon is only available\nin " + ColorManager.Instance.GetHexColorFor(ColorName.GoldText) + "Hard[-] and " + ColorManager.Instance.GetHexColorFor(ColorName.StrengthRed) + "Insane Mode[-].";
                else
                    toolTipDescText = dungeonName + "To unlock: achieving a win streak\nof 9 or more in the Battlethon.";
                break;
            case DungeonMap.MapType.Dungeon5:
                // Dungeon5 is stricter: every setting except Insane gets the restriction text.
                if (PlayerInfoManager.Instance.Difficulty != DifficultySetting.Insane)
                    toolTipDescText = dungeonName + "This dungeon is only available\nin " + ColorManager.Instance.GetHexColorFor(ColorName.StrengthRed) + "Insane Mode[-].";
                else
                    toolTipDescText = dungeonName + "To unlock: win the King???s League.";
                break;
            case DungeonMap.MapType.Dungeon6:
                toolTipDescText = dungeonName + "To unlock: capture all cities.";
                break;
            case DungeonMap.MapType.Dungeon7:
                toolTipDescText = dungeonName + "To unlock: ???";
                break;

        }
        return toolTipDescText;
    }
    #endregion
}
