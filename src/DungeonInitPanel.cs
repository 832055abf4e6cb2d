/*
 * Fills the dungeon info box in one of two modes: the intro view before entering (isInit true) or
 * the boss-defeat view (false). Both modes set the title, the map and a background sprite numbered
 * through DungeonHelper.GetMapTypeInt, then show one group of objects and hide the other.
 */
using UnityEngine;

public class DungeonInitPanel : MonoBehaviour {

    public UISprite bossIcon;
    public UISprite bigBossIcon;
    public UISprite bigBossRay;

    public UILabel title;
    public UILabel bossDesc;
    public UILabel desc;
    public DifficultyStarIndicator difficultyStarIndicator;
    public DungeonMap dungeonMap;
    public UISprite dungeonSprite;

    public GameObject[] initRelatedGOs;
    public GameObject[] finishedRelatedGOs;

    public void Populate(DungeonInfo dungeonInfo, bool isInit = true)
    {
        if (isInit)
        {
            bigBossIcon.enabled = false;
            bigBossRay.enabled = false;
            bossDesc.text = dungeonInfo.bossDesc.ToUpper();
            title.text = dungeonInfo.dungeonTitle.ToUpper();
            desc.text = dungeonInfo.dungeonDesc;
            difficultyStarIndicator.Difficulty = dungeonInfo.difficulty;
            // Example: Dungeon3 gives "ui_dungeon_map_infobox_info_dungeon_3_bg".
            dungeonSprite.spriteName = "ui_dungeon_map_infobox_info_dungeon_" + BaseManager<DungeonHelper>.Instance.GetMapTypeInt(dungeonInfo.mapType) + "_bg";
            dungeonMap.CurrentMap = dungeonInfo.mapType;
            dungeonMap.CurrentState = DungeonMap.State.Idle;
            // The intro uses the "_small" variant of the boss sprite. The defeat view below puts
            // the base name on bigBossIcon.
            bossIcon.spriteName = dungeonInfo.bossIconSpriteName + "_small";
            // Resizing is deferred through CoroutineManager here, unlike bigBossIcon in the defeat
            // view, which is resized at once.
            BaseManager<CoroutineManager>.Instance.Init(delegate()
            {
                bossIcon.MakePixelPerfect();
            }, 2);


            foreach (GameObject go in initRelatedGOs)
            {
                go.SetActive(true);
            }

            foreach (GameObject go in finishedRelatedGOs)
            {
                go.SetActive(false);
            }
        }
        else
        {
            // The defeat view leaves bossDesc and the difficulty stars as the last intro set them,
            // and replaces the description with the boss defeat speech.
            bigBossIcon.enabled = true;
            bigBossRay.enabled = true;
            title.text = dungeonInfo.dungeonTitle.ToUpper();
            desc.text = dungeonInfo.bossDefeatSpeech;
            dungeonSprite.spriteName = "ui_dungeon_map_infobox_info_dungeon_" + BaseManager<DungeonHelper>.Instance.GetMapTypeInt(dungeonInfo.mapType) + "_bg";
            dungeonMap.CurrentMap = dungeonInfo.mapType;
            dungeonMap.CurrentState = DungeonMap.State.Win;

            bigBossIcon.spriteName = dungeonInfo.bossIconSpriteName;
            bigBossIcon.MakePixelPerfect();
            
            foreach (GameObject go in initRelatedGOs)
            {
                go.SetActive(false);
            }

            foreach (GameObject go in finishedRelatedGOs)
            {
                go.SetActive(true);
            }
        }
    }
}
