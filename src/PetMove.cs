using UnityEngine;

/// <summary>
/// 宠物移动
/// </summary>
public class PetMove : MonoBehaviour
{
}
