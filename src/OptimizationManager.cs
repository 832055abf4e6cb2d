/*
 * Keeps a shared static list of textures queued for unloading and loads atlas textures on demand,
 * reusing a queued texture with the same name that is still in memory. Load takes a texture out of
 * the queue and at once unloads other queued textures of the same priority category. Textures
 * enter the queue through the static OnDestroy helpers or the delayed UnloadMaterial. The queue
 * stays sorted by TexturePriorityComparer. When a fade-out finishes or the clearMemory flag is
 * seen, queued textures are unloaded from the front one at a time while summed texture memory
 * stays above the low-memory threshold, estimated in whole megabytes from size, format and mip
 * count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OptimizationManager : BaseManager<OptimizationManager>
{
    #region Properties

    /// <summary>
    /// When false, LoadMaterial loads only missing textures and UnloadMaterial queues nothing.
    /// </summary>
    [HideInInspector]
    public bool isActive = true;
    /// <summary>
    /// Materials whose atlas texture is loaded in Awake and queued for unloading in OnDestroy.
    /// </summary>
    public List<Material> constantMaterials = new List<Material>();

    public List<Texture2D> texturessss = new List<Texture2D>();

    static public int highDevMemThres = 100;

    /// <summary>
    /// Megabytes, compared against GetCurrentMemory in IsMemoryLow.
    /// </summary>
    static public int lowDevMemThres = 50;

    /// <summary>
    /// Polled once a second by CheckMemory; setting it true triggers one unload pass, after which
    /// it is cleared.
    /// </summary>
    static public bool clearMemory = false;
    #endregion

    #region Static methods

    /// <summary>
    /// Textures queued for unloading, shared by every instance and sorted so the first entry is
    /// unloaded first.
    /// </summary>
    static List<Texture2D> textures = new List<Texture2D>();

    /// <summary>
    /// A material with no texture is skipped.
    /// </summary>
    static public void OnDestroyUnloadMaterial(Material material)
    {
        if (material.mainTexture == null)
        {
            return;
        }

        AddTexturesToUnload((Texture2D)material.mainTexture);
    }

    static public void OnDestroyUnloadTexture(Texture2D texture)
    {
        AddTexturesToUnload(texture);
    }

    static void AddTexturesToUnload(Texture2D texture)
    {
        if (texture == null)
        {
            return;
        }

        // Duplicates are ignored; each new entry re-sorts the whole list so its order follows
        // TexturePriorityComparer.
        if (!textures.Contains(texture))
        {
            textures.Add(texture);
            textures.Sort(new TexturePriorityComparer());
        }
    }

    static Texture2D GetTexture(string path)
    {
        // Compared by the last path segment only; "Atlas/Lobby" looks for a queued texture named
        // "Lobby".
        string textureName = GetTextureName(path);
        Texture2D t = null;

        foreach (var item in textures)
        {
            if (item.name == textureName)
            {
                t = item;
                break;
            }
        }

        // Falls back to Resources when nothing queued matches.
        if (t == null)
        {
            t = (Texture2D)Resources.Load(path, typeof(Texture2D));
        }

        return t;
    }
    
    static Texture2D GetLobbyMaterials(string path)
    {
        Texture2D t = null;

        if (t == null)
        {
            t = (Texture2D)Resources.Load(path, typeof(Texture2D));
        }

        return t;
    }


    static string GetTextureName(string path)
    {
        // For example, "Atlas/Main" gives "Main"; a path without '/' is returned whole.
        string[] s = path.Split('/');
        return s[s.Length - 1];
    }

    #endregion

    #region Public methods

    public Texture2D Load(string path)
    {
        // Order matters: the texture is found first, other textures in its category are unloaded,
        // and then it is taken out of the queue so it is not unloaded later.
        Texture2D t = GetTexture(path);

        RemoveSameGroupTexture(t);
        RemoveTexturesFromUnloadList(t);

        return t;
    }

    void RemoveSameGroupTexture(Texture2D t)
    {
        TexturePriority category = TexturePriorityComparer.GetTexturePriority(t.name);

        // Misc textures are never unloaded as a group.
        if (category == TexturePriority.Misc)
        {
            return;
        }

        List<Texture2D> tempList = new List<Texture2D>();

        foreach (var item in textures)
        {
            if (TexturePriorityComparer.GetTexturePriority(item.name) == category)
            {
                // Compared by name so the texture being loaded, if still queued, is kept.
                if (item.name != t.name)
                {
                    tempList.Add(item);
                }
            }
        }

        // Collected first and removed afterwards, since removing from textures inside the foreach
        // would break the enumeration.
        for (int index = 0; index < tempList.Count; index++)
        {
            Resources.UnloadAsset(tempList[index]);
            textures.Remove(tempList[index]);
        }
    }

    #endregion

    #region Main Methods

    void Awake()
    {
        // Assigned before the loop below, which loads each constant material's texture through
        // Load.
        _instance = this;
        // Same list object, not a copy, so the public field shows the live static queue.
        texturessss = textures;

        for (int index = 0; index < constantMaterials.Count; index++)
        {
            constantMaterials[index].mainTexture = Load("Atlas/" + constantMaterials[index].name);
        }
    }

    void OnDestroy()
    {
        for (int index = 0; index < constantMaterials.Count; index++)
        {
            OnDestroyUnloadMaterial(constantMaterials[index]);
        }

        if (BlockInputControllerV2.Instance != null)
        {
            BlockInputControllerV2.Instance.OnFadeOutFinish -= OnFadeOutFinish;
        }
    }

    void RemoveTexturesFromUnloadList(Texture2D texture)
    {
        if (textures.Contains(texture))
        {
            textures.Remove(texture);
        }
    }

    /// <summary>
    /// Drops queued textures whose lower-cased name contains the category text, without unloading
    /// them.
    /// </summary>
    static void ImmediateRemoveCategoryTextureFromUnLoadList(TexturePriority textureCategory)
    {
        List<Texture2D> toRemove = new List<Texture2D>();

        foreach (var item in textures)
        {
            if (item.name.ToLower().Contains(textureCategory.ToString()))
            {
                toRemove.Add(item);
            }
        }

        foreach (var item in toRemove)
        {
            textures.Remove(item);
        }
    }

    #endregion

    void Start()
    {
        if (BlockInputControllerV2.Instance != null)
        {
            BlockInputControllerV2.Instance.OnFadeOutFinish += OnFadeOutFinish;
        }

        // Polls the clearMemory flag once per second, starting at once.
        InvokeRepeating("CheckMemory", 0f, 1f);
    }

    private void CheckMemory()
    {
        if (clearMemory)
        {
            OnFadeOutFinish();
            clearMemory = false;
        }
    }

    public void UnloadMaterial(Material material)
    {
        // Started by name, so the coroutine gets the material as its single argument.
        StartCoroutine("UnloadMaterialDelay", material);
    }

    IEnumerator UnloadMaterialDelay(Material material)
    {
        // The texture is queued only after three frame ends, so it stays loaded for those frames.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        AddTexturesToUnload((Texture2D)material.mainTexture);
    }

    /// <summary>
    /// Works recursively: each call re-measures memory and, while it is low, takes the first queued
    /// texture off the list.
    /// </summary>
    void OnFadeOutFinish()
    {
        MemoryState memoryState = IsMemoryLow();

        if (memoryState == MemoryState.LowMemory)
        {
            if (textures.Count > 0)
            {
                bool isNotificationShowing = false;

                // A notification texture stays loaded while the notification panel is showing, but
                // it still leaves the queue so the loop moves on.
                if (textures[0].name.Contains("Notification"))
                {
                    if (BaseManager<NotificationManager>.Instance != null)
                    {
                        if (BaseManager<NotificationManager>.Instance.notificationPanel.CurrentState == NotificationPanel.State.ShowingPanel)
                        {
                            isNotificationShowing = true;
                        }
                    }
                }

                if (!isNotificationShowing)
                {
                    Resources.UnloadAsset(textures[0]);
                }

                textures.RemoveAt(0);
                // Recursion ends when memory is no longer low or the queue is empty; each step
                // re-scans all loaded textures.
                OnFadeOutFinish();
            }
        }
    }

    static public int GetCurrentMemory()
    {
        // Counts every Texture2D that Unity has loaded, not only the queued ones.
        Object[] textures = Resources.FindObjectsOfTypeAll(typeof(Texture2D));

        int sum = 0;

        for (int i = 0; i < textures.Length; i++)
        {
            Texture2D texture = textures[i] as Texture2D;

            sum += GetMemorySize(texture);
        }

        return sum;
    }

    public MemoryState IsMemoryLow()
    {
        int currentMemory = GetCurrentMemory();
        int thresHold = 0;
        // Read before the device-size adjustment below, so an adjusted threshold takes effect from
        // the next call on.
        thresHold = lowDevMemThres;

        // Devices reporting 512 MB or less get 35, those with 1024 MB or more get 75, and others
        // keep the current value.
        if (SystemInfo.systemMemorySize <= 512)
        {
            lowDevMemThres = 35;
        }
        else if (SystemInfo.systemMemorySize >= 1024)
        {
            lowDevMemThres = 75;
        }

        MemoryState memoryState = MemoryState.LowMemory;

        // For example, against a threshold of 50: 60 MB in use gives 1.2, LowMemory; 40 gives 0.8,
        // ModerateMemory; 30 gives 0.6, LotsMemory.
        float percentage = ((float)currentMemory / (float)thresHold);

        if (percentage > 1)
        {
            memoryState = MemoryState.LowMemory;
        }
        else if (percentage > 0.7f)
        {
            memoryState = MemoryState.ModerateMemory;
        }
        else
        {
            memoryState = MemoryState.LotsMemory;
        }

        return memoryState;
    }

    public enum MemoryState
    {
        LowMemory,
        ModerateMemory,
        LotsMemory,
    }

    /// <summary>
    /// Returns bits per pixel for the listed formats; any other format counts as 0, so such
    /// textures add nothing to the total.
    /// </summary>
    static int GetBitsPerPixel(TextureFormat format)
    {
        switch (format)
        {
            case TextureFormat.Alpha8: //	 Alpha-only texture format, 8 bit integer.
                return 8;
            case TextureFormat.ARGB4444: //	 A 16 bits/pixel texture format. Texture stores color with an alpha channel.
                return 16;
            case TextureFormat.RGB24:	// A color texture format, 8 bits per channel.
                return 24;
            case TextureFormat.RGBA32: //	Color with alpha texture format, 8 bits per channel.
                return 32;
            case TextureFormat.ARGB32: //	Color with alpha texture format, 8 bits per channel.
                return 32;
            case TextureFormat.RGB565: //	 A 16 bit color texture format.
                return 16;
            case TextureFormat.DXT1: //	 Compressed color texture format.
                return 4;
            case TextureFormat.DXT5: //	 Compressed color with alpha channel texture format.
                return 8;
            case TextureFormat.PVRTC_RGB2: // PowerVR (iOS) 2 bits/pixel compressed color texture format.
            case TextureFormat.PVRTC_RGBA2: //	PowerVR (iOS) 2 bits/pixel compressed with alpha channel texture format.
                return 2;
            case TextureFormat.PVRTC_RGB4: //	PowerVR (iOS) 4 bits/pixel compressed color texture format.
            case TextureFormat.PVRTC_RGBA4: //	 PowerVR (iOS) 4 bits/pixel compressed with alpha channel texture format.
                return 4;
            case TextureFormat.ETC_RGB4: //	 ETC (GLES2.0) 4 bits/pixel compressed RGB texture format.
            case TextureFormat.ATC_RGB4: //	 ATC (ATITC) 4 bits/pixel compressed RGB texture format.
                return 4;
            case TextureFormat.ATC_RGBA8: //	 ATC (ATITC) 8 bits/pixel compressed RGB texture format.
                return 8;
            case TextureFormat.BGRA32: //	Format returned by iPhone camera
                return 32;

            case TextureFormat.ATF_RGB_DXT1:
            case TextureFormat.ATF_RGBA_JPG:
            case TextureFormat.ATF_RGB_JPG:
                return 0;
            default:
                return 0;
        }
    }

    static public int GetMemorySize(Texture tTexture)
    {
        int iWidth;
        int iHeight;
        int iBitsPerPixel;
        int iMipMapCount;
        int i;
        int iSize;

        iWidth = tTexture.width;
        iHeight = tTexture.height;

        if (tTexture is Texture2D)
        {
            Texture2D tTexture2D = tTexture as Texture2D;

            iBitsPerPixel = GetBitsPerPixel(tTexture2D.format);
            iMipMapCount = tTexture2D.mipmapCount;
            iSize = 0;

            i = 1;

            // Sums each mip level, halving both sides each step; a 1024×1024 RGBA32 texture with
            // one mip is 1024*1024*32/8 = 4194304 bytes.
            while (i <= iMipMapCount)
            {
                iSize += iWidth * iHeight * iBitsPerPixel / 8;
                iWidth /= 2;
                iHeight /= 2;

                i++;
            }

            // Integer division truncates, so that example counts as 4, and anything under 1 MB
            // counts as 0.
            return iSize / 1048576; //convert to megabytes
        }
        else if (tTexture is Cubemap)
        {
            Cubemap tCubemap = tTexture as Cubemap;

            iBitsPerPixel = GetBitsPerPixel(tCubemap.format);
            // Counts the six faces of the top level only; mip levels are not added.
            return iWidth * iHeight * 6 * iBitsPerPixel / 8 / 1048576;
        }

        return 0; //Error
    }
}

/// <summary>
/// Comparing y against x reverses the order, so the list sorts with the largest TexturePriority
/// value first.
/// </summary>
public class TexturePriorityComparer : IComparer<Texture2D>
{
    public int Compare(Texture2D x, Texture2D y)
    {
        return GetTexturePriority(y.name).CompareTo(
            GetTexturePriority(x.name));
    }

    /// <summary>
    /// Folds a name into a category name by substring, checked in this order, then parses it; a
    /// name matching no TexturePriority member is Misc. The "Dungeon", "ClassAdv" and "training"
    /// tests are case-sensitive, while the Recruitment and Depth tests are not.
    /// </summary>
    static public TexturePriority GetTexturePriority(string name)
    {
        if (name.Contains("Dungeon"))
        {
            name = "Dungeon";
        }
        else if (name.Contains("ClassAdv"))
        {
            name = "ClassAdv";
        }
        else if (name.Contains("training"))
		{
            name = TexturePriority.Training.ToString();
		}
		else if (name.ToLower().Contains(TexturePriority.Recruitment.ToString().ToLower()))
		{
			name = TexturePriority.Recruitment.ToString();
        }
        else if (name.ToLower().Contains(TexturePriority.Depth.ToString().ToLower()))
        {
            name = TexturePriority.Depth.ToString();
        }
        else if (IsBattleground(name))
        {
            name = TexturePriority.Battleground.ToString();
        }

        // Also covers names that already equal a member name exactly.
        if (System.Enum.IsDefined(typeof(TexturePriority), name) == false)
        {
            return TexturePriority.Misc;
        }

        return (TexturePriority)System.Enum.Parse(typeof(TexturePriority), name);
    }

    /// <summary>
    /// True when the lower-cased name equals the text of any Battleground member.
    /// </summary>
    static public bool IsBattleground(string name)
    {
        bool b = false;

        foreach (Battleground type in System.Enum.GetValues(typeof(Battleground)))
        {
            if (name.ToLower() == type.ToString())
            {
                b = true;
                break;
            }
        }

        return b;
    }
}
