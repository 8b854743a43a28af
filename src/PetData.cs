/*
 * Holds one pet's four status values, its sleep and bought flags and its scene tag. Awake loads
 * them from GameSaveManager under keys prefixed by PetName, and each value is written back
 * whenever it is set. The Change methods clamp a status to the range 0 to 100. Any actual increase
 * becomes experience through SceneStatusController, scaled by the status-experience table entry
 * for the current level.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetData : MonoBehaviour
{
    private int PetTag;
    /// <summary>
    /// Used as the save-key prefix, so its value when Awake runs decides which saved data this
    /// object loads.
    /// </summary>
    public string PetName = "Pet";
    private List<float> Status_Exp = new List<float>();

    private float pet_data_default;  // 默认
    private float pet_data_eat;  // 喂食
    private float pet_data_sleep;  // 睡觉
    private float pet_data_happy;  // 快乐

    private bool pet_is_sleep;
    private bool pet_is_buy;

    private int pet_scene_tag;         // 宠物出现场景

    private void Awake()
    {
        this.enabled = true;

        // Loaded before InitData, although only the Change methods read it.
        Status_Exp = GameSaveManager.GetStatusExp();

        InitData();
    }

    private void Start()
    {
        
    }
    public int GetPetTag()
    {
        return PetTag;
    }
    private void SetPetTag()
    {
        // Taken from the GameObject's name, not from PetName.
        PetTag = GamedataValue.GetPetTag(gameObject.name);
    }

   

    #region 数据

    // 初始化宠物数据
    private void InitData()
    {
        // 宠物标识
        SetPetTag();

        // 宠物状态数据
        SetPetDataDefault(GameSaveManager.getPetDataDefult(PetName));
        // Each Set method both assigns and saves, so loading writes the same values back to
        // PlayerPrefs, and a first run stores the defaults.
        SetPetDataEat(GameSaveManager.getPetDataEat(PetName));
        SetPetDataHappy(GameSaveManager.getPetDataHappy(PetName));
        SetPetDataSleep(GameSaveManager.getPetDataSleep(PetName));

        // 睡觉
        SetPetSleep(GameSaveManager.getPetIsSleep(PetName));

        // 是否已经购买
        SetPetIsBuy(GameSaveManager.getPetIsBuy(PetName));

        // 场景标识
        SetPetSceneTag(GameSaveManager.getPetSceneTag(PetName));
    }

    // 基础
    public void SetPetDataDefault(float num)
    {
        pet_data_default = num;
        GameSaveManager.SavePetDataDefult(PetName, pet_data_default);
    }
    public void ChangeDataDefault(float num)
    {
        float pre = pet_data_default;

        pet_data_default += num;

        // Keeps the value within 0 to 100; for example, 95 plus 10 becomes 100.
        if (pet_data_default <= 0)
        {
            pet_data_default = 0;
        }

        if (pet_data_default >= 100)
        {
            pet_data_default = 100;
        }

        // Only the change actually kept counts: from 95 with +10, pre becomes 5 and 5 is passed on
        // as experience. Decreases, and any increase on a status already at 100, give no
        // experience.
        pre = pet_data_default - pre;

        if (pre > 0)
        {
            ChangeCurrentExp(pre);
        }

        SetPetDataDefault(pet_data_default);

    }
    public float GetPetDataDefault()
    {
        return pet_data_default;
    }

    // 喂食
    public void SetPetDataEat(float num)
    {
        pet_data_eat = num;
        GameSaveManager.SavePetDataEat(PetName, pet_data_eat);
    }
    public void ChangeDataEat(float num)
    {
        float pre = pet_data_eat;

        pet_data_eat += num;

        if (pet_data_eat <= 0)
        {
            pet_data_eat = 0;
        }

        if (pet_data_eat >= 100)
        {
            pet_data_eat = 100;
        }

        pre = pet_data_eat - pre;

        if (pre > 0)
        {
            ChangeCurrentExp(pre);
        }

        SetPetDataEat(pet_data_eat);
    }
    public float GetPetDataEat()
    {
        return pet_data_eat;
    }

    // 睡觉
    public void SetPetDataSleep(float num)
    {
        pet_data_sleep = num;
        GameSaveManager.SavePetDataSleep(PetName, pet_data_sleep);
    }
    public void ChangeDataSleep(float num)
    {
        float pre = pet_data_sleep;

        pet_data_sleep += num;

        if (pet_data_sleep <= 0)
        {
            pet_data_sleep = 0;
        }

        if (pet_data_sleep >= 100)
        {
            pet_data_sleep = 100;
        }

        pre = pet_data_sleep - pre;

        if (pre > 0)
        {
            ChangeCurrentExp(pre);
        }

        SetPetDataSleep(pet_data_sleep);
    }
    public float GetPetDataSleep()
    {
        return pet_data_sleep;
    }

    // 快乐
    public void SetPetDataHappy(float num)
    {
        pet_data_happy = num;
        GameSaveManager.SavePetDataHappy(PetName, pet_data_happy);
    }
    public void ChangeDataHappy(float num)
    {
        float pre = pet_data_happy;

        pet_data_happy += num;

        if (pet_data_happy <= 0)
        {
            pet_data_happy = 0;
        }

        if (pet_data_happy >= 100)
        {
            pet_data_happy = 100;
        }

        pre = pet_data_happy - pre;

        if (pre > 0)
        {
            ChangeCurrentExp(pre);
        }

        SetPetDataHappy(pet_data_happy);
    }
    public float GetPetDataHappy()
    {
        return pet_data_happy;
    }


    // 经验节点
    private void ChangeCurrentExp(float add_value)
    {
        // Scales the level's entry by the percentage gained. With a table value of 40 at the
        // current level, a gain of 5 adds 40 × 0.05 = 2. The current level is used directly as a
        // zero-based index into the table.
        float add = Status_Exp[SceneStatusController.GetSingleton().GetCurrentLevel()] * (add_value / 100.0f);

        SceneStatusController.GetSingleton().ChangeCurrentExp(add);
    }

    #endregion

    #region 状态
    // 睡觉
    public void SetPetSleep(bool num)
    {
        pet_is_sleep = num;
        GameSaveManager.SavePetIsSleep(PetName, pet_is_sleep);

        // Face index 1 is used for asleep and 0 for awake, set on the first Swap_Tex found under
        // the pet.
        if (GetPetIsSleep())
        {
            gameObject.GetComponentInChildren<Swap_Tex>().SetCurrentFace(1);
        }
        else
        {
            gameObject.GetComponentInChildren<Swap_Tex>().SetCurrentFace(0);
        }
        
    }
    public bool GetPetIsSleep()
    {
        return pet_is_sleep;
    }

    public void SetPetIsBuy(bool num)
    {
        pet_is_buy = num;
        GameSaveManager.SavePetIsBuy(PetName, pet_is_buy);
    }
    public bool GetPetIsBuy()
    {
        return pet_is_buy;
    }

    #endregion

    #region 场景标识
    public void SetPetSceneTag(int num)
    {
        pet_scene_tag = num;
        GameSaveManager.SavePetSceneTag(PetName, pet_scene_tag);
    }
    public int GetPetSceneTag()
    {
        return pet_scene_tag;
    }

    #endregion
}
