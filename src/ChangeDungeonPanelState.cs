/*
 * Locks or unlocks a dungeon entry button each time the DungeonPanel singleton raises OnInit.
 * OnInit checks the dungeon's four faction reputation requirements against QuestManager. If any is
 * unmet, or dev mode is on, it shows the disableGO blocker, disables the collider, greys the label
 * and writes a colour-tagged message with a faction icon. A final dev mode check then reopens the
 * button, and OnFinish hides the blocker again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChangeDungeonPanelState : BaseChangeDungeonPanelState 
{
	public GameObject disableGO;
	public UISprite reputationIcon;
	public UILabel disableMessage;

	public UILabel buttonLabel;

	void Awake()
	{
		// Subscribed here and removed in OnDestroy, so the singleton's events stop reaching this
		// component once it is destroyed.
		BaseManager<DungeonPanel>.Instance.OnInit += OnInit;
		BaseManager<DungeonPanel>.Instance.OnFinish += OnFinish;
	}

	void OnDestroy()
	{
		BaseManager<DungeonPanel>.Instance.OnInit -= OnInit;
		BaseManager<DungeonPanel>.Instance.OnFinish -= OnFinish;
	}



	void OnFinish (DungeonInfo dungeonInfo)
	{
		disableGO.SetActive(false);
	}


	void OnInit (DungeonInfo dungeonInfo)
	{

		// Each check below uses > on the Reputation enum, so a requirement counts as unmet only
		// when its value orders above the player's current reputation; an equal rank passes.
		QuestReputations questReputations = dungeonInfo.qRequirement;

		// Collects unmet factions in Blade, Golden, Royal, Shadow order; afterwards only the count
		// is read, plus the single entry when there is exactly one.
		Queue<QuestType> messageQueue = new Queue<QuestType>();
		
		if (questReputations.bladeRequirement >
		    QuestManager.GetQuestReputation(QuestType.Blade))
		{
			messageQueue.Enqueue(QuestType.Blade);
		}
		
		if (questReputations.goldenRequirement > 
		    QuestManager.GetQuestReputation(QuestType.Golden))
		{
			messageQueue.Enqueue(QuestType.Golden);
		}
		
		if (questReputations.royalRequirement > 
		    QuestManager.GetQuestReputation(QuestType.Royal))
		{
			messageQueue.Enqueue(QuestType.Royal);
		}
		
		if (questReputations.shadowRequirement > 
		    QuestManager.GetQuestReputation(QuestType.Shadow))
		{
			messageQueue.Enqueue(QuestType.Shadow);
		}

		if (messageQueue.Count > 0 || BaseManager<DevManager>.Instance.DevMode)
		{
			disableGO.SetActive(true);
			collider.enabled = false;
			buttonLabel.color = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.LabelUnavailable);

			string requirementMessage = string.Empty;

			ColorManager colorManager = BaseManager<ColorManager>.Instance;

			if (messageQueue.Count == 1)
			{
				switch (messageQueue.Dequeue())
				{
				case QuestType.Blade:
					reputationIcon.spriteName = "ui_quest_questinfo_img_icon_bog";
					// GetHexColorFor returns an NGUI colour tag such as [FFFFFF], and each [-]
					// closes the latest tag, so the grey, rank and white segments alternate.
					requirementMessage = colorManager.GetHexColorFor(ColorName.Grey2) + "TO ENTER THIS DUNGEON,\n YOU HAVE TO BE[-] " + 
										 GetReputationText(questReputations.bladeRequirement) + colorManager.GetHexColorFor(ColorName.Grey2)+ " WITH[-]\n " +
										 colorManager.GetHexColorFor(ColorName.White) + "BLADE OF GLORY[-]";
					break;
					
				case QuestType.Golden:
					reputationIcon.spriteName = "ui_quest_questinfo_img_icon_gs";
					requirementMessage = colorManager.GetHexColorFor(ColorName.Grey2) + "TO ENTER THIS DUNGEON,\n YOU HAVE TO BE[-] " + 
										 GetReputationText(questReputations.goldenRequirement) + colorManager.GetHexColorFor(ColorName.Grey2)+ " WITH[-]\n " +
										 colorManager.GetHexColorFor(ColorName.White) + "GOLDEN SCALE[-]";
					break;
					
				case QuestType.Royal:
					reputationIcon.spriteName = "ui_quest_questinfo_img_icon_trc";
					requirementMessage = colorManager.GetHexColorFor(ColorName.Grey2) + "TO ENTER THIS DUNGEON,\n YOU HAVE TO BE[-] " + 
										 GetReputationText(questReputations.royalRequirement) + colorManager.GetHexColorFor(ColorName.Grey2)+ " WITH[-]\n " +
										 colorManager.GetHexColorFor(ColorName.White) + "ROYAL CONTINGENT[-]";
					break;
					
				case QuestType.Shadow:
					reputationIcon.spriteName = "ui_quest_questinfo_img_icon_sc";
					requirementMessage = colorManager.GetHexColorFor(ColorName.Grey2) + "TO ENTER THIS DUNGEON,\n YOU HAVE TO BE[-] " + 
										 GetReputationText(questReputations.shadowRequirement) + colorManager.GetHexColorFor(ColorName.Grey2)+ " WITH[-]\n " +
										 colorManager.GetHexColorFor(ColorName.White) + "SHADOW CORPS[-]";
					break;
				}
			}
			else
			{
				// Reached with two to four unmet factions, or with none when dev mode alone
				// entered this branch; the rank shown here is always the Shadow requirement.
				reputationIcon.spriteName = "ui_dungeon_blocker_ThreeFactionIcons";
				requirementMessage = colorManager.GetHexColorFor(ColorName.Grey2) + "TO ENTER THIS DUNGEON,\n YOU HAVE TO BE[-] " + 
									 GetReputationText(questReputations.shadowRequirement) + colorManager.GetHexColorFor(ColorName.Grey2) + " WITH[-]\n " +
									 colorManager.GetHexColorFor(ColorName.White) + "SHADOW CORPS[-]" + ","	+ colorManager.GetHexColorFor(ColorName.White) +
									 "BLADE OF GLORY," + "[-]\n" +
									 colorManager.GetHexColorFor(ColorName.White) + "GOLDEN SCALE[-]";
			}
			
			// Zero lifts the label's width limit, so only the explicit \n breaks split the
			// message.
			disableMessage.lineWidth = 0;
			disableMessage.text = requirementMessage;
			reputationIcon.MakePixelPerfect();
		}
		else
		{
			disableGO.SetActive(false);
			
			collider.enabled = true;
			buttonLabel.color = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.White);	
		}

		// Runs after either branch, so in dev mode the button ends up clickable and unblocked
		// while the icon and message written above stay set.
		if (BaseManager<DevManager>.Instance.DevMode)
		{
			disableGO.SetActive(false);
			collider.enabled = true;
			buttonLabel.color = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.White);
		}
		
	}

	/// <summary>
	/// Prefixes the upper-cased rank with its colour tag and always appends [-]; for example
	/// Friendly gives the friendly tag plus FRIENDLY[-], while a value outside the four cases
	/// yields only [-].
	/// </summary>
	string GetReputationText(Reputation reputation)
	{
		string text = string.Empty;
		
		switch (reputation)
		{
		case Reputation.Friendly:
			text = BaseManager<ColorManager>.Instance.GetHexColorFor(ColorName.QuestRepFriendly) + reputation.ToString().ToUpper();
			break;
		case Reputation.Honoured:
			text = BaseManager<ColorManager>.Instance.GetHexColorFor(ColorName.QuestReqHonoured) + reputation.ToString().ToUpper();
			break;
		case Reputation.Neutral:
			text = BaseManager<ColorManager>.Instance.GetHexColorFor(ColorName.White) + reputation.ToString().ToUpper();
			break;
		case Reputation.Respected:
			text = BaseManager<ColorManager>.Instance.GetHexColorFor(ColorName.QuestRepRespected) + reputation.ToString().ToUpper();
			break;
			
		default:
			break;
		}
		
		text += "[-]";
		
		return text;
	}

	/// <summary>
	/// Resizes the reputation icon to its sprite through CoroutineManager with a delay of 1
	/// whenever the object is enabled.
	/// </summary>
	void OnEnable()
	{
		BaseManager<CoroutineManager>.Instance.Init(reputationIcon.MakePixelPerfect,1);
	}
}
