/*
 * Sets an atlas material's texture through OptimizationManager, which finds it under "Atlas/" plus
 * the material name. Buttons load on click; other objects load in Start and queue the texture for
 * unloading when destroyed. With optimization active the texture is reloaded every time, otherwise
 * only when it is missing.
 */
using UnityEngine;

public class LoadMaterial : MonoBehaviour {

    public Material atlasMaterial;
    public bool isButton = true;

    void OnClick()
    {
        if (BaseManager<OptimizationManager>.Instance.isActive)
        {
            LoadTextureFromResources();
        }
        else
        {
            if (atlasMaterial.mainTexture == null)
            {
                LoadTextureFromResources();
            }
        }
    }

    void Start()
    {
        if (isButton)
        {
            // Buttons wait for OnClick instead.
            return;
        }

        if (BaseManager<OptimizationManager>.Instance.isActive)
        {
            LoadTextureFromResources();

        }
        else
        {
            if (atlasMaterial.mainTexture == null)
            {
                if (BaseManager<OptimizationManager>.Instance.isActive == false)
                {
                    LoadTextureFromResources();
                }
            }
        }
    }

    void LoadTextureFromResources()
    {
        atlasMaterial.mainTexture = BaseManager<OptimizationManager>.Instance.Load("Atlas/" + atlasMaterial.name);
    }

    void OnDestroy()
    {
        if (!isButton)
        {
            OptimizationManager.OnDestroyUnloadMaterial(atlasMaterial);
        }
    }
}
