/*
 * On click, queues an atlas material's texture for unloading through OptimizationManager; on
 * destroy, clears the material's texture at once. When referUIAtlas is set, its replacement
 * atlas's material is used instead of atlasMaterial.
 */
using UnityEngine;

public class UnloadMaterial : MonoBehaviour
{
	public Material atlasMaterial;
    public UIAtlas referUIAtlas;
    public GameObject dependentGO;
	
	void OnClick()
	{
        // Nothing is unloaded while the dependent object is still active.
        if (dependentGO != null && dependentGO.activeSelf)
        {
            return;
        }

        ClearMaterial();
	}

	void OnDestroy()
	{
        Material material = null;

        if (referUIAtlas != null)
        {
            if (referUIAtlas.replacement != null)
            {
                material = referUIAtlas.replacement.spriteMaterial;
            }
        }
        else
        {
            material = atlasMaterial;
        }

        if (material != null)
        {
            // Only drops the reference; the texture is not queued for unloading here.
            material.mainTexture = null;
        }
	}

	void ClearMaterial()
	{
        if (BaseManager<OptimizationManager>.Instance.isActive)
        {
            Material material = null;

            if (referUIAtlas != null)
            {
                if (referUIAtlas.replacement != null)
                {
                    material = referUIAtlas.replacement.spriteMaterial;
                }
                else
                {
                    // A referenced atlas with no replacement means nothing is unloaded, and
                    // atlasMaterial is not used.
                    return;
                }
            }
            else
            {
                material = atlasMaterial;
            }

            BaseManager<OptimizationManager>.Instance.UnloadMaterial(material);
        }
	}
}
