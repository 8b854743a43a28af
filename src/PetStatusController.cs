/*
 * Holds the room the pet is in; Awake stores the instance in a static, so other code reaches it
 * through GetSingleton, which gives null until some Awake has run.
 */
using UnityEngine;

/// <summary>
/// 宠物状态：宠物所在的房间
/// </summary>
public class PetStatusController : MonoBehaviour
{
    public enum EnumIndoorStatus
    {
        DiningRoom,     // 餐厅
        BedRoom         // 卧室
    }

    private static PetStatusController _singleton;

    // 宠物现在所在的房间
    public EnumIndoorStatus _currentIndoorStatue = EnumIndoorStatus.DiningRoom;

    public static PetStatusController GetSingleton()
    {
        return _singleton;
    }

    void Awake()
    {
        _singleton = this;
    }
}
