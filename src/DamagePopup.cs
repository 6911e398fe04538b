/*
 * Shows one damage number that starts at a randomly jittered spot, bounces under gravity and then
 * fades. Init sets the text, position and floor height, then calls PopupInit to reset scale,
 * timer, velocity and alpha. Each frame, Update calls DamageUpdate, which advances the timer and
 * passes it to UtilBattle.ChangeValue with TweenPos and TweenPosEnd as callbacks until
 * MOVE_TIME_SECOND has passed. TweenPos moves the number by the vertical speed vy and applies the
 * fade.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DamagePopup : MonoBehaviour {

    [SerializeField] private CanvasGroup cnvsGrp;
    [SerializeField] private Text damageText;

    private const float DEFAULT_SCALE = 1.0f;

    // 숫자 표시 Transform의 랜덤한 값 범위 (-12~12)
    private const float VARIABILITY = 12.0f;

    //데미지량에 비례해서 크기가 증가하는 임계점
    private const int SIZE_THRESHOLD = 100;
    //데미지량에 따라 카운트가 증가하는 데미지 임계점
    private const int COUNTUP_THRESHOLD = 140;

    //데미지량에 비례해서 크기가 증가하는 시간
    private const float SIZE_CHANGE_TIME = 0.15f;
    //숫자에 흔들림 시간
    private const float SHAKE_TIME = 0.15f;
    //숫자 작아질 때 늘어나는 시간
    private const float END_STRETCH_TIME = 0.9f;
    // 중력
    private const float GRAVITY = -2500f;

    // 알파 값이 변하기 시작하는 시간
    private const float END_ALPHA_TIME = 0.5f;

    private Camera mainCam;
    private Camera uiCam;

    private long damage;
    private long startCountUpDamage;
    private float baseLocalPositionY;

    private float shake_magnitude;

    private float time;
    private float MOVE_TIME_SECOND = 0.8f;

    //vy = v_0 + (g * t)
    //임의로 y 방향 초기 값 500 (2500 * 0.2)
    private float vy = 500.0f;

    private void Update()
    {
        DamageUpdate();
    }

    public void Init(long damage, Vector3 baseLocalPosition) {
        damageText.text = damage.ToString();

        // Each axis gets its own offset in the range -12 to 12.
        float x = Random.Range(-VARIABILITY, VARIABILITY);
        float y = Random.Range(-VARIABILITY, VARIABILITY);

        //random position
        transform.localPosition = new Vector3(baseLocalPosition.x + x, baseLocalPosition.y + y, baseLocalPosition.z);
        transform.localScale = Vector3.one;

        // Read after the offset is applied, so the bounce floor is the jittered height, not
        // baseLocalPosition.y.
        baseLocalPositionY = transform.localPosition.y;

        time = 0f;

        PopupInit();
    }
    
    private void PopupInit()
    {
        transform.localScale = Vector3.one;

        time = 0f;
        // Restores the launch speed so a reused popup rises again.
        vy = 500.0f;

        cnvsGrp.alpha = 1f;
    }

    private void DamageUpdate()
    {
        // Once time reaches 0.8 seconds, movement stops and the popup keeps its last position and
        // alpha, since nothing here hides or destroys it.
        if (time < MOVE_TIME_SECOND)
        {
            time += BattleManager.masterDeltaTime;
            UtilBattle.ChangeValue(time, 0, 1, MOVE_TIME_SECOND, TweenPos, TweenPosEnd);
        }
    }

    private void TweenPos(float value)
    {
        Vector3 nowLocalPos = transform.localPosition;
        vy = vy + (GRAVITY * Time.deltaTime);

        // Bounces only while below the floor and still falling, so an already reversed speed is
        // not flipped again. Example: vy of -300 becomes 195.
        if(nowLocalPos.y < baseLocalPositionY && vy < 0f)
        {
            vy = vy * -0.65f;
        }

        transform.localPosition = new Vector3(nowLocalPos.x, nowLocalPos.y + (vy * Time.deltaTime), nowLocalPos.z);

        if(value > END_ALPHA_TIME)
        {
            // Example: value 0.95 gives (1 - 0.95) / (1 - 0.9) = 0.5.
            cnvsGrp.alpha = DEFAULT_SCALE * ((1f - value) / (1f - END_STRETCH_TIME));
        }
    }
    
    private void TweenPosEnd()
    {
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(3f);

        PopupInit();
    }
}
