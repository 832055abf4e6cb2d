/*
 * Moves a projectile sideways and applies its attack on the first valid trigger hit. Awake caches
 * components, and a "GlobalObject(Clone)" gets its own trigger collider and kinematic rigidbody.
 * Start sizes the collider to the sprite. Update moves the projectile until a hit stops it.
 * OnTriggerEnter damages the target's UnitBattleManager and plays a hit or burst clip.
 */
using UnityEngine;

public class ArrowManager : MonoBehaviour
{
    public int id;
    public Transform _transform;
    private float MovingSpeed = 385;
    public int direction = +1;
    private PackedSprite sprite;
    private BoxCollider cldr;
    private Rigidbody rgbdy;
    public float P_Atk = 3,M_Atk;
    public float KnockBackPower;
    private bool isCollded = false;
    public bool isMagicalAtk = false;
    private bool isBurst = false;

    void Awake()
    {
        // This sets the frame rate for the whole application, and it runs every time an arrow
        // wakes.
        Application.targetFrameRate = 60;
        _transform = transform;
        sprite = GetComponent<PackedSprite>();
        if (name != "GlobalObject(Clone)") cldr = GetComponent<BoxCollider>();
        else
        {
            // A kinematic, gravity-free rigidbody lets this added trigger collider receive trigger
            // events without physics moving the object.
            cldr = gameObject.AddComponent<BoxCollider>();
            rgbdy = gameObject.AddComponent<Rigidbody>();
            rgbdy.useGravity = false;
            rgbdy.isKinematic = true;
            cldr.isTrigger = true;
        }
    }

    void Start()
    {
        // The depth stays fixed at 2 while width and height follow the sprite.
        cldr.size = new Vector3(sprite.width, sprite.height, 2);
    }

    void Update()
    {
        if (!isCollded)
        {
            // The offset is subtracted, so direction +1 moves toward negative x. At 60 fps,
            // deltaTime is about 0.0167, giving about 6.4 units per frame.
            _transform.position -= new Vector3(MovingSpeed * direction, 0, 0) * Time.deltaTime;
            // This despawn bound is only checked while the arrow is still flying, so an arrow that
            // has hit stays where it stopped.
            if (_transform.position.x > 500 || _transform.position.x < -500)
                Destroy(gameObject);
        }
    }

    void ChangeSizeDelegate(float newWidth, float newHeight, SpriteRoot sprt)
    {
        // Keeps the same depth of 2 as Start, taking the new size and the sprite's centre point.
        cldr.size = new Vector3(newWidth, newHeight, 2);
        cldr.center = sprt.GetCenterPoint();
    }

    void OnTriggerEnter(Collider other)
    {
        // A hit needs a different, non-untagged tag, a name other than the global object's, and a
        // target that is not dead.
        if (other.tag != gameObject.tag && other.tag != "Untagged" && other.name != "GlobalObj(Clone)" 
            && !other.transform.gameObject.GetComponent<UnitBattleManager>().isDead )
        {
            // The flag halts movement in Update, and disabling the collider stops further trigger
            // hits, so each arrow damages at most once.
            isCollded = true;
            cldr.collider.enabled = false;
            if (!isMagicalAtk)
            {
                // Physical hits pass P_Atk; the magical branch makes the same call with M_Atk.
                other.transform.gameObject.GetComponent<UnitBattleManager>().KnockBackPosition(P_Atk, KnockBackPower, -1, isMagicalAtk,true,id);
                sprite.PlayAnim("ArrowHit");
            }
            else
            {
                other.transform.gameObject.GetComponent<UnitBattleManager>().KnockBackPosition(M_Atk, KnockBackPower, -1, isMagicalAtk,true, id);
                // isBurst makes the burst clip play only once per arrow.
                if (!isBurst)
                {
                    // The id picks the burst clip. Ids not listed in any branch fall through to
                    // "FlameBurst", the same clip as the first group.
                    if (id == 15 || id == 17 || id == 33|| id == 19 || id == 35) sprite.PlayAnim("FlameBurst");
                    else if (id == 16) sprite.PlayAnim("FlameBurstWizard");
                    else if (id == 32) sprite.PlayAnim("FlameBurstUEnchantress");
                    else if(id == 18) sprite.PlayAnim("FlameBurstWizard");
                    else if (id == 34) sprite.PlayAnim("FlameBurstUSage");
                    else if (id == 55) sprite.PlayAnim("FlameBurstBanditMage");
                    else if (id == 60) sprite.PlayAnim("FlameBurstBlackMage");
                    else if (id == 58) sprite.PlayAnim("FlameBurstDrakeRed");
                    else if (id ==63) sprite.PlayAnim("FlameBurstKuregon");
                    else if (id == 42) sprite.PlayAnim("FlameBurstArchmage");
                    else sprite.PlayAnim("FlameBurst");
                    isBurst = true;
                }
            }
        }
    }
}
