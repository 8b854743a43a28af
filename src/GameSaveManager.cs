/*
 * Static access layer over Unity's PlayerPrefs for saved progress, settings and pet state, plus
 * loaders for table data. Each getter supplies its own default for a missing key. Booleans are
 * stored as int 1 or 0 and read back as true only when the stored value is exactly 1. Per-pet
 * values use the pet's name as a key prefix, so two pets with the same name share their entries.
 * The food inventory is kept as a count key plus one indexed string per food. The table loaders
 * pass a file read by GamedataValue to its column parsers, reading the file again on every call.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GameSaveManager
{
    // 食物种类个数
    static int[] food_kind_num = {8};

    // 服装种类个数
    static int[] clothes_kind_num = {21};

    #region 基础存储

    // 存储当前关卡
    public static void SaveCurrentLevel(int num)
    {
        // PlayerPrefs writes are held in memory until Unity saves them, either on a
        // PlayerPrefs.Save call or on a normal application quit.
        PlayerPrefs.SetInt("CurrentLevel", num);
    }
    public static int getCurrentLevel()
    {
        // A new save starts at level 1, not 0.
        return PlayerPrefs.GetInt("CurrentLevel", 1);
    }

    // 存储当前场景id
    public static void SaveCurrentSceneId(int num)
    {
        PlayerPrefs.SetInt("CurrentSceneId", num);
    }
    public static int getCurrentSceneId()
    {
        return PlayerPrefs.GetInt("CurrentSceneId",
            0);
    }
   
    // 存储当前经验值
    public static void SaveCurrentExp(float num)
    {
        PlayerPrefs.SetFloat("CurrentExp", num);
    }
    public static float getCurrentExp()
    {
        return PlayerPrefs.GetFloat("CurrentExp", 0);
    }

    // 存储当前金币数量
    public static void SaveCurrentCoin(int num)
    {
        PlayerPrefs.SetInt("Coin", num);
    }
    public static int getCurrentCoin()
    {
        // A player with no saved coin value starts with 200.
        return PlayerPrefs.GetInt("Coin", 200);
    }

    // 玩家自己定义的名字
    public static void SavePlayerName(string num)
    {
        PlayerPrefs.SetString("PlayerName", num);
    }
    public static string getPLayerName()
    {
        return PlayerPrefs.GetString("PlayerName", "Pet");
    }


    // 游戏退出时间
    public static void SaveExitTime(string num)
    {
        PlayerPrefs.SetString("ExitTime", num);
    }
    public static string getExitTime()
    {
        // The exit time is kept as plain text; an empty string means no exit has been recorded.
        return PlayerPrefs.GetString("ExitTime", string.Empty);
    }

    // 宠物默认状态数据
    public static void SavePetDataDefult(string name, float num)
    {
        // The key is the pet name followed by a suffix; for example, a pet named "CatAA" stores
        // this value under "CatAADataDefult".
        PlayerPrefs.SetFloat(name + "DataDefult", num);
    }
    public static float getPetDataDefult(string name)
    {
        return PlayerPrefs.GetFloat(name + "DataDefult", 0);
    }

    // 宠物 喂食状态数据
    public static void SavePetDataEat(string name, float num)
    {
        PlayerPrefs.SetFloat(name + "DataEat", num);
    }
    public static float getPetDataEat(string name)
    {
        return PlayerPrefs.GetFloat(name + "DataEat", 0);
    }

    // 宠物 睡觉状态数据
    public static void SavePetDataSleep(string name, float num)
    {
        PlayerPrefs.SetFloat(name + "DataSleep", num);
    }
    public static float getPetDataSleep(string name)
    {
        return PlayerPrefs.GetFloat(name + "DataSleep",0);
    }

    

    // 宠物 开心状态数据
    public static void SavePetDataHappy(string name, float num)
    {
        PlayerPrefs.SetFloat(name + "DataHappy", num);
    }
    public static float getPetDataHappy(string name)
    {
        return PlayerPrefs.GetFloat(name + "DataHappy", 0);
    }



    // 宠物场景
    public static void SavePetSceneTag(string name, int num)
    {
        PlayerPrefs.SetInt(name + "SceneTag", num);
    }
    public static int getPetSceneTag(string name)
    {
        return PlayerPrefs.GetInt(name + "SceneTag", 0);
    }

    // 睡觉
    public static void SavePetIsSleep(string name, bool num)
    {
        if (num)
        {
            PlayerPrefs.SetInt(name + "PetIsSleep", 1);
        }
        else
        {
            PlayerPrefs.SetInt(name + "PetIsSleep", 0);
        }
    }
    public static bool getPetIsSleep(string name)
    {
        // Any stored value other than 1 reads as false.
        if (PlayerPrefs.GetInt(name + "PetIsSleep", 0) == 1)
        {
            return true;
        }
        return false;
    }

    // 宠物是否已经买了
    public static void SavePetIsBuy(string name, bool num)
    {
        if (num)
        {
            PlayerPrefs.SetInt(name + "PetIsBuy", 1);
        }
        else
        {
            PlayerPrefs.SetInt(name + "PetIsBuy", 0);
        }
    }
    public static bool getPetIsBuy(string name)
    {
        int ne = 0;
        // When nothing has been saved, only the pet named "CatAA" counts as bought and every other
        // name defaults to not bought. A saved 0 still overrides this default.
        if (name == "CatAA") {
            ne = 1;
        }else{
            ne = 0;
        }
        if (PlayerPrefs.GetInt(name + "PetIsBuy", ne) == 1)
        {
            return true;
        }
        return false;
    }

    // 声音管理
    public static void SaveIsMusic(bool is_var)
    {
        if (is_var)
        {
            PlayerPrefs.SetInt("IsMusic", 1);
        }
        else
        {
            PlayerPrefs.SetInt("IsMusic", 0);
        }
    }
    public static bool GetIsMusic()
    {
        // Music and sound both default to on. AudioManager reads these two flags to choose full or
        // zero volume.
        if (PlayerPrefs.GetInt("IsMusic", 1) == 1)
        {
            return true;
        }
        return false;
    }

    public static void SaveIsSound(bool is_var)
    {
        if (is_var)
        {
            PlayerPrefs.SetInt("IsSound", 1);
        }
        else
        {
            PlayerPrefs.SetInt("IsSound", 0);
        }
    }
    public static bool GetIsSound()
    {
        if (PlayerPrefs.GetInt("IsSound",1) == 1)
        {
            return true;
        }
        return false;
    }


    // 记录
    public static void SaveIsRecording(bool is_var)
    {
        if (is_var)
        {
            PlayerPrefs.SetInt("IsRecording", 1);
        }
        else
        {
            PlayerPrefs.SetInt("IsRecording", 0);
        }
    }
    public static bool GetIsRecording()
    {
        // Unlike the music and sound flags, the recording, first-loading and load-name flags all
        // default to false.
        if (PlayerPrefs.GetInt("IsRecording", 0) == 1)
        {
            return true;
        }
        return false;
    }


    // 第一次开机是否有加载游戏画面
    public static void SaveIsFirstLoading(bool is_var)
    {
        if (is_var)
        {
            PlayerPrefs.SetInt("FirstLoading", 1);
        }
        else
        {
            PlayerPrefs.SetInt("FirstLoading", 0);
        }
    }

    public static bool GetIsFirstLoading()
    {
        if (PlayerPrefs.GetInt("FirstLoading", 0) == 1)
        {
            return true;
        }
        return false;
    }

    // 是否已经加载游戏话游戏名称
    public static void SaveIsLoadName(bool is_var)
    {
        if (is_var)
        {
            PlayerPrefs.SetInt("IsLoadName", 1);
        }
        else
        {
            PlayerPrefs.SetInt("IsLoadName", 0);
        }
    }

    public static bool GetIsLoadName()
    {
        if (PlayerPrefs.GetInt("IsLoadName", 0) == 1)
        {
            return true;
        }
        return false;
    }

    #endregion

    #region 食物序列化保存

    /// <summary>
    /// 当前食物数量获取
    /// </summary>
    /// <returns>
    /// 返回一个食物列表： 
    /// foodname + count
    /// </returns>
    public static List<string> GetCurrentFood()
    {
        List<string> _foodlist = new List<string>();

        // The count is read from PlayerPrefs again on every pass. A missing indexed key adds an
        // empty string to the list, and each stored entry has the form "name+count", such as
        // "Fish+3".
        for (int i = 0; i < PlayerPrefs.GetInt("CurrentFoodCount", 0); i++)
        {
            _foodlist.Add(PlayerPrefs.GetString("CurrentFood" + i.ToString(), string.Empty));
        }

        return _foodlist;
    }


    /// <summary>
    /// 修改食物的数量
    /// </summary>
    /// <param name="name">
    /// 食物名称
    /// </param>
    /// <param name="num">
    /// 数量
    /// </param>
    public static void AddCurrentFood(string name, int num)
    {
        List<string> _foodlist = GetCurrentFood();

        bool is_have = false;

        // 当食物存在的时候
        for (int i = 0; i < _foodlist.Count; i++)
        {
            // For a matching entry, int.Parse throws a FormatException when the text after the '+'
            // is not an integer.
            string[] _fdata = _foodlist[i].Split('+');

            // Only a saved name equal to the given name counts as a match.
            if (name == _fdata[0])
            {
                is_have = true;
        
                // For example, "Fish+3" with num -2 gives add 1, and the entry becomes "Fish+1".
                // With num -5, add is -2 and the entry is removed.
                int add = int.Parse(_fdata[1]) + num;

                if (add <= 0)
                {
                    _foodlist.RemoveAt(i);
                }
                else
                {
                    _foodlist[i] = _fdata[0] + "+" + add.ToString();
                }

                break;
            }
            else
            {
                is_have = false;
            }
        }

        // 当食物不存在的时候
        if (!is_have)
        {
            // An unknown name is appended with num exactly as given, so a negative num for a food
            // that is not owned is stored as a negative count.
            _foodlist.Add(name + "+" + num.ToString());
        }

        // ---------------------重新存储

        // 存储
        for (int i = 0; i < _foodlist.Count; i++)
        {
            // Entries are rewritten from index 0, so a removal shifts every later food down one
            // slot. The old last slot stays stored but lies past the new count, so it is not read.
            PlayerPrefs.SetString("CurrentFood" + i.ToString(), _foodlist[i]);
        }

        // 存储最新食物种类
        PlayerPrefs.SetInt("CurrentFoodCount", _foodlist.Count);

    }

    #endregion

    #region CSV

    public static void ReadExcel()
    {
    }	
    #endregion

    #region Excel文件

    // 获取经验表
    public static List<float> GetLevelExp()
    {
        // Each of these loaders has GamedataValue.readTxt read the level table again and returns
        // only the column whose header name is passed.
        return GamedataValue.readTxtContentFloat(GamedataValue.readTxt(GamedataValue.table_level_exp),"MaxExp");
        
    }
    // 状态经验比例
    public static List<float> GetStatusExp() {
        return GamedataValue.readTxtContentFloat(GamedataValue.readTxt(GamedataValue.table_level_exp),"Exp");
    }
    // 升级奖励
    public static List<int> GetLevelReward()
    {
        return GamedataValue.readTxtContentInt(GamedataValue.readTxt(GamedataValue.table_level_exp),"reward");
    }

    // 获取食物的价格
    public static List<List<int>> GetFoodPrice() {
        // The food columns are returned as nested lists, built by GamedataValue from
        // food_kind_num.
        return GamedataValue.readTxtContentInt2List(GamedataValue.readTxt(GamedataValue.table_food), "price", food_kind_num);
    }
    // 食物的解锁等级
    public static List<List<int>> GetFoodUnlockLevel() {
        return GamedataValue.readTxtContentInt2List(GamedataValue.readTxt(GamedataValue.table_food), "unlock_level", food_kind_num);
    }
    // 食物的经验值
    public static List<List<float>> GetFoodAddExp() {
        return GamedataValue.readTxtContentFloat2List(GamedataValue.readTxt(GamedataValue.table_food), "add_value", food_kind_num);
    }
    // 食物的名称
    public static List<List<string>> GetFoodName() {
        return GamedataValue.readTxtContentString2List(GamedataValue.readTxt(GamedataValue.table_food), "name", food_kind_num);
    }

    // 服装的价格
    public static List<List<int>> GetClothesPrice() {
        // The clothes columns are built the same way, using clothes_kind_num.
        return GamedataValue.readTxtContentInt2List(GamedataValue.readTxt(GamedataValue.table_clothes), "price", clothes_kind_num);
    }
    // 服装解锁等级
    public static List<List<int>> GetClothesUnlock() {
        return GamedataValue.readTxtContentInt2List(GamedataValue.readTxt(GamedataValue.table_clothes), "unlock_level", clothes_kind_num);
    }
    // 衣服的名称
    public static List<List<string>> GetClothesName()
    {
        return GamedataValue.readTxtContentString2List(GamedataValue.readTxt(GamedataValue.table_clothes), "name", clothes_kind_num);
    }
        

    #endregion
}
