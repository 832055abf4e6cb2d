/*
 * Turns a round dial into a slider. While the left button is held over this collider, the
 * pointer's angle from the top gives the value 1 − angle/360. That value is clamped, shown as fill
 * and thumb rotation, and passed to OnValueChange. The static currentUISliderExtender lets only
 * one dial follow a drag. The collider is enlarged while dragging and restored on release. Near
 * the ends, ignoreInputForMax and ignoreInputForMin stop the value jumping across the seam between
 * 0 and 1.
 */
using UnityEngine;



public class UISliderExtender : MonoBehaviour
{
    /// <summary>
    /// Shared by every instance: set when a dial is grabbed and cleared on release.
    /// </summary>
    public static UISliderExtender currentUISliderExtender;

    Vector3 _startPoint = Vector3.zero;
    public float smoothTime = 0.3f;
    public bool ignoreInputForMax;
    public bool ignoreInputForMin;
    public LayerMask layerMask;

    public GameObject thumb;

    public delegate void OnValueChangeEvent(float value);
    public event OnValueChangeEvent OnValueChange;

    float _sliderValue;

    /// <summary>
    /// Reference direction straight up from the collider's center; zero means not yet computed, so
    /// it is built on first use.
    /// </summary>
    Vector3 StartPoint
    {
        get
        {
            if (_startPoint == Vector3.zero)
            {
                _startPoint = new Vector3(0, collider.bounds.extents.y, 0);
            }
            return _startPoint;
        }
    }

    public float SliderValue
    {
        get
        {
            return _sliderValue;
        }
        set
        {
            // Clamping happens twice: for example, 1.2 becomes 1 and then 0.9166667.
            if (value < 0f) value = 0f;
            else if (value > 1f) value = 1f;

            // The new value is stored, then kept within 0.0833–0.9167, the range the fill and
            // thumb show.
            _sliderValue = value;
            if (_sliderValue < 0.083333336f) _sliderValue = 0.083333336f;
            else if (_sliderValue > 0.9166667f) _sliderValue = 0.9166667f;

            GetComponentInChildren<UIFilledSprite>().fillAmount = _sliderValue;
            // The thumb turns with the value: 0.5 gives 180 degrees.
            thumb.transform.localEulerAngles = new Vector3(0, 0, _sliderValue * 360f);
        }
    }











    void OnDestroy()
    {
        OnValueChange = null;
    }

    /// <summary>
    /// Sets the value without raising OnValueChange.
    /// </summary>
    public void Init(float sliderValue)
    {
        SliderValue = sliderValue;
    }

    void Update()
    {
        // Goes on when this dial holds the grab or none does; if another dial holds it, this one
        // ignores input.
        if (currentUISliderExtender != null && currentUISliderExtender == this)
        {
        }
        else if (currentUISliderExtender != null && currentUISliderExtender != this)
        {
            return;
        }

        if (Input.GetMouseButton(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
           
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.gameObject == gameObject)
                {
                    // Enlarged so the ray keeps hitting this dial while dragging; release sets it
                    // back to 200.
                    GetComponent<BoxCollider>().size = new Vector3(2000, 2000);
                    currentUISliderExtender = this;
                    // The max lock clears only when the pointer returns to a value above 0.7 and
                    // at most 0.95; the min lock clears between 0.05 and 0.5.
                    if (ignoreInputForMax)
                    {
                        if (1f - GetAngle(StartPoint, hit.point - collider.bounds.center) / 360f <= 0.95f)
                        {
                            if (1f - GetAngle(StartPoint, hit.point - collider.bounds.center) / 360f > 0.7f)
                                ignoreInputForMax = false;
                        }
                            
                    }

                    if (ignoreInputForMin)
                    {
                        if (1f - GetAngle(StartPoint, hit.point - collider.bounds.center) / 360f >= 0.05f)
                        {
                            if (1f - GetAngle(StartPoint, hit.point - collider.bounds.center) / 360f < 0.5f)
                                ignoreInputForMin = false;
                        }
                            
                    }

                                    

                    // Trace: dragging up past 0.95 sets the max lock and returns. Going on past
                    // the top into 0.02 returns without setting the min lock. At 0.3 neither end
                    // zone matches, but the lock stops the update, so the dial stays at its top
                    // until the pointer comes back into the 0.7–0.95 range.
                    if (1f - GetAngle(StartPoint, hit.point - collider.bounds.center) / 360f > 0.95f)
                    {
                        if(!ignoreInputForMin)
                            ignoreInputForMax = true;

                        return;
                    }
                    else if (1f - GetAngle(StartPoint, hit.point - collider.bounds.center) / 360f < 0.05f)
                    {
                        if (!ignoreInputForMax)
                            ignoreInputForMin = true;

                        return;               
                    }
                    else if (!ignoreInputForMax && !ignoreInputForMin)
                    {
                        SliderValue = 1f - GetAngle(StartPoint, hit.point - collider.bounds.center) / 360f;
                    }

                    // Reached even when a lock kept SliderValue unchanged, so listeners get the
                    // held value again.
                    if (OnValueChange != null)
                    {
                        OnValueChange(SliderValue);
                    }
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            currentUISliderExtender = null;
            GetComponent<BoxCollider>().size = new Vector3(200, 200);
            ignoreInputForMin = false;
            ignoreInputForMax = false;
        }
    }

    /// <summary>
    /// Sets the value without raising OnValueChange.
    /// </summary>
    void UpdateBarValue(float fillValue)
    {
        SliderValue = fillValue;
    }

    /// <summary>
    /// Vector2.Angle is unsigned, 0 to 180, so pointers left of center are mirrored to 360 − angle.
    /// Right of center gives 90 (value 0.75), and left gives 270 (value 0.25).
    /// </summary>
    float GetAngle(Vector3 from, Vector3 to)
    {
        float angle = 0;
        if (to.x < 0)
        {
            angle = 360 - Vector2.Angle(from, to);
        }
        else
        {
            angle = Vector2.Angle(from, to);
        }
        return angle;
    }
}
