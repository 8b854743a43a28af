using UnityEngine;

/// <summary>
/// 宠物的脸：切换贴图
/// </summary>
public class Swap_Tex : MonoBehaviour
{
    // 脸的贴图：0 醒着，1 睡觉
    public Texture[] textures;

    public void SetCurrentFace(int index)
    {
        GetComponent<Renderer>().material.mainTexture = textures[index];
    }
}
