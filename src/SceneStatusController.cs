/*
 * Keeps the player's level and experience, read from saved data in Awake and reached through a
 * static singleton. ChangeCurrentExp adds experience, levels up while enough is held, pays coins
 * for each new level and saves both values.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 场景状态：玩家的等级和经验
/// </summary>
public class SceneStatusController : MonoBehaviour
{
    private static SceneStatusController _singleton;

    private int current_level;      // 当前等级
    private float current_exp;      // 当前经验

    public static SceneStatusController GetSingleton()
    {
        return _singleton;
    }

    void Awake()
    {
        _singleton = this;

        current_level = GameSaveManager.getCurrentLevel();
        current_exp = GameSaveManager.getCurrentExp();
    }

    public int GetCurrentLevel()
    {
        return current_level;
    }

    // 增加经验，满了就升级并奖励金币
    public void ChangeCurrentExp(float add)
    {
        List<float> level_exp = GameSaveManager.GetLevelExp();
        List<int> level_reward = GameSaveManager.GetLevelReward();

        current_exp += add;

        // 最高等级不再升级
        while (current_level + 1 < level_exp.Count && current_exp >= level_exp[current_level])
        {
            // With thresholds [10, 20, 30], level 0 and 5 exp, adding 30 gives 35, then 25 at
            // level 1 and 5 at level 2, paying reward[1] and reward[2]; the loop then stops, as
            // level 2 is the last index.
            current_exp -= level_exp[current_level];
            current_level++;

            GameSaveManager.SaveCurrentCoin(GameSaveManager.getCurrentCoin() + level_reward[current_level]);
        }

        GameSaveManager.SaveCurrentLevel(current_level);
        GameSaveManager.SaveCurrentExp(current_exp);
    }
}
