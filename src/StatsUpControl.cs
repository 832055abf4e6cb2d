using System.Collections;
using UnityEngine;

/// <summary>
/// Shows "+N" on this object's UILabel, pops it up to expandScale, then eases it down to
/// normalScale.
/// </summary>
public class StatsUpControl : MonoBehaviour {
    private UILabel _label;                    //라벨
    private Transform _transform;            //속성 변환
    private int iStatsValue = 1;    //증가하는 스텟수치

    //---------------------------------------------------------------------------------스킨정보
    //크기
    private float duration = 0.2f;        //지속시간
    private float duration2 = 0.1f;        //지속시간2

    private Vector3 expandScale = new Vector3(24, 24, 24);        //확장 사이즈
    private Vector3 normalScale = new Vector3(20, 20, 20);        //기본 사이즈

    void Awake ()
    {
        _label = gameObject.GetComponent<UILabel>();
        _transform = transform;
    }

    //초기화(스텟수치)
    public void Initialization ()
    {
        _label.text = string.Empty;
        // Scale is reset to 1 before the tween, so each call grows from 1 to 24 over 0.2s rather
        // than from the previous size.
        _transform.localScale = new Vector3(1, 1, 1);
        _label.text = "+" + this.iStatsValue;            //+숫자

        //스타스 스케일확장
        LeanTween.scale(gameObject, this.expandScale, this.duration,
            new Hashtable()
            {
                {"useEstimatedTime", false},                                //시간지연
                {"ease", LeanTweenType.easeOutQuad},                        //라인종류
                {"onComplete", "CompleteStatScalling"}                        //완료될경우 실행될 함수
            });
    }

    /// <summary>
    /// Named in the onComplete string of Initialization; renaming it breaks the chain, since the
    /// lookup is by name.
    /// </summary>
    private void CompleteStatScalling ()
    {
        //다시 기본 스케일로 돌아오기 스텟
        LeanTween.scale(gameObject, this.normalScale, this.duration2,
                new Hashtable()
                {
                    {"useEstimatedTime", false},                                //시간지연
                    {"ease", LeanTweenType.easeOutQuad},                        //라인종류
                    {"onComplete", "CompleteStatScalling2"} //완료될경우 실행될 함수
                });
    }

    //완료될경우 실행될 함수2
    private void CompleteStatScalling2 ()
    {
        // Runs after the 0.1s shrink to 20, clearing any tweens left on this object.
        LeanTween.cancel(gameObject);
    }
}
