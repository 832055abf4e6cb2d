/*
 * Animates one pooled cloud sprite. InitCloud places it, sets its sprite and speed, fades it in
 * and activates it, and Update then drifts it sideways each frame. After the given duration it
 * fades out and deactivates itself so the pool can reuse it.
 */
using UnityEngine;
using System.Collections;

public class CloudController : MonoBehaviour
{
    private  bool bInit;
    private UISprite _sprite;
    private Transform _transform;

    private float fMovingSpeed = 20.0f;
    private Color cBaseColor = new Color(1.0f, 1.0f, 1.0f,0.0f);
    private Color cFullAlphaColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);

    private void Start()
    {
        _transform = transform;
    }

    public void InitCloud(Vector2 v2Pos , float fDur ,float fMovSpd , string strCloudType , bool isImme)
    {
        // InitCloud can run on an object that has never been active, so Start has not yet cached
        // the transform.
        if (_transform == null)
        {
            _transform = transform;
        }

        _transform.localPosition = new Vector3(v2Pos.x, v2Pos.y, _transform.localPosition.z);
        fMovingSpeed = fMovSpd;

        _sprite = _transform.GetComponent<UISprite>();
        // Immediate clouds start opaque, so the fade-in changes nothing; other clouds start
        // transparent and fade in over 2.5 seconds.
        if (!isImme)
        {
            _sprite.color = cBaseColor;
        }
        else
        {
            _sprite.color = cFullAlphaColor;
        }
       
        _sprite.spriteName = strCloudType;
        _sprite.MakePixelPerfect();

        FadeIn();
        // The object must be active before StartCoroutine, because Unity cannot start a coroutine
        // on an inactive object.
        gameObject.SetActive(true);
        bInit = true;
        StartCoroutine("CloudFloatingDuration" , fDur);
    }

    private void Update()
    {
        if (bInit)
        {
            // The sign of fMovingSpeed sets the direction, in local units per second; movement
            // stops while Time.timeScale is 0.
            _transform.localPosition += new Vector3(fMovingSpeed, 0) * Time.deltaTime;
        }
    }

    private IEnumerator CloudFloatingDuration(float fValue)
    {
        yield return new WaitForSeconds(fValue);

        FadeAway();
    }

    // Cloud FadeTween
    private void FadeIn()
    {  
        LeanTween.value(this.gameObject, "UpdateAlphaFloat", _transform.GetComponent<UISprite>().color.a, 1, 2.5f,
                        new Hashtable()
                        {
                            {"useEstimatedTime", false},
                            {"ease", LeanTweenType.easeOutQuad}
                        });
    }

    private void FadeAway()
    {
        LeanTween.value(this.gameObject, "UpdateAlphaFloat", _transform.GetComponent<UISprite>().color.a, 0, 2.5f,
                        new Hashtable()
                        {
                            {"useEstimatedTime", false},
                            {"ease", LeanTweenType.easeOutQuad},
                            {"onComplete", "CompleteTweeningCloud"}
                        });
    }

    private void UpdateAlphaFloat(float fAlpha)
    {
        Color newColor = _sprite.color;
        newColor.a = (float)fAlpha;
        _transform.GetComponent<UISprite>().color = newColor;
    }

    private void CompleteTweeningCloud()
    {
        // Going inactive marks the cloud as free for CloudManager, which reuses only inactive
        // children.
        LeanTween.cancel(this.gameObject);
        bInit = false;
        gameObject.SetActive(false);
    }
}
