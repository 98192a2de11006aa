/*
 * Drives a lightning-style particle effect aimed at a target height, followed by a text pop-up
 * animation. Initialize must come first: it aims and stretches the two slanted beams toward the
 * target and moves the other nodes to that height. Play starts a coroutine that, every interval
 * seconds, sets the particle limit of every node from an integer tick counter. When the counter
 * reaches popUpTextStartTime it stops the particles, plays the text animation and calls the
 * callbacks. Skip shares that counter with the coroutine and jumps it to the pop-up tick.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkillEnchantLightningEffectView : MonoBehaviour
{
    /// <summary>
    /// Added to the target Y for the slanted beams' end point, so they meet slightly below the
    /// target; the straight nodes use the unshifted Y.
    /// </summary>
    private const float toPositionForLineBottomSlantOffsetY = -5f;

    [SerializeField]
    private List<ParticleSystem> ParticleNodes;

    [SerializeField]
    private float interval = 0.17f;

    [SerializeField]
    private int attackStartTime;

    /// <summary>
    /// 発動開始直後と減衰終盤の光線のパーティクル数
    /// </summary>
    [SerializeField]
    private int minParticleSize = 1;

    /// <summary>
    /// 発動中と減衰開始後の光線のパーティクル数
    /// </summary>
    [SerializeField]
    private int midParticleSize = 2;

    /// <summary>
    /// 発動完了～減衰開始までの光線のパーティクル数
    /// </summary>
    [SerializeField]
    private int maxParticleSize = 4;

    /// <summary>
    /// 発動中の光線 -> 発動完了後の光線 のシフト開始タイミング
    /// </summary>
    [SerializeField]
    private int attackMidTime = 2;

    /// <summary>
    /// 発動中の光線 -> 発動完了後の光線 のシフト終了タイミング
    /// </summary>
    [SerializeField]
    private int attackEndTime = 2;

    /// <summary>
    /// 発動完了後の光線 -> 減衰中盤開始前までの光線 のシフト開始タイミング
    /// </summary>
    [SerializeField]
    private int decayStartTime = 8;

    /// <summary>
    /// 発動完了後の光線 -> 減衰中盤開始前までの光線 のシフト終了タイミング & 
    /// 減衰中盤開始前までの光線 -> 減衰終盤後開始前までの光線 のシフト開始タイミング
    /// </summary>
    [SerializeField]
    private int decayMidTime = 10;

    /// <summary>
    /// 減衰終盤前までの光線 -> 完全発動終了後の光線 のシフト終了タイミング
    /// </summary>
    [SerializeField]
    private int decayEndTime = 15;

    /// <summary>
    /// スキル解放テキスト発光開始タイミング
    /// </summary>
    [SerializeField]
    private int popUpTextStartTime = 20;

    [SerializeField]
    private Animation skillEnchantTextEffect;

    // ハードコーディングされている値なのでハードコーディングとする
    private float imgWidth = 2.4f;

    // 固定値。これ変えるとマジで見た目が壊れるので修正時はデザイナと打ち合わせしてください
    private Vector3 fromPositionForLineLeftBottomSlant = new Vector3(-89f, 13f, 0);
    /// <summary>
    /// Start points of the two slanted beams. Both share Y, so one triangle height serves both
    /// beams.
    /// </summary>
    private Vector3 fromPositionForLineRightBottomSlant = new Vector3(114f, 13f, 0);
    private double triangleBaseWidth = 82;

    private double startSize;
    private Vector3 toPositionForLineBottomSlant;
    private Vector3 newRotationForL;
    private Vector3 newRotationForR;
    private double triangleHeight;
    private ParticleSystem LineLeftBottomSlant;
    private ParticleSystem LineRightBottomSlant;
    private int counter;

    /// <summary>
    /// Returns the text animation to its current clip's start so the next enable does not begin
    /// mid-animation.
    /// </summary>
    private void OnDisable()
    {
        AnimationUtility.ResetCurrentClip(this.skillEnchantTextEffect);
    }

    public void Initialize(float targetPositionY)
    {
        float targetPositionYWithOffset = targetPositionY + toPositionForLineBottomSlantOffsetY;

        foreach (var particle in this.ParticleNodes)
        {
            // Every node starts with a zero particle limit, so nothing shows until the coroutine
            // raises the limits.
            particle.maxParticles = 0;
        }

        // For example, a targetPositionY of −50 gives an offset Y of −55. The height is |13 −
        // (−55)| = 68, and startSize is √(82² + 68²) ≈ 106.5, the beam length.
        this.triangleHeight = System.Math.Abs(fromPositionForLineLeftBottomSlant.y - targetPositionYWithOffset);
        this.startSize = System.Math.Sqrt(System.Math.Pow(triangleBaseWidth, 2) + System.Math.Pow(triangleHeight, 2));
        this.toPositionForLineBottomSlant = new Vector3(0, targetPositionYWithOffset, 0);

        // 左下の斜線
        LineLeftBottomSlant = ParticleNodes[0];
        // Dividing by imgWidth turns the beam length into particle size. With the example above,
        // 106.5 / 2.4 ≈ 44.4.
        LineLeftBottomSlant.startSize = (float)startSize / imgWidth;
        // LookRotation points the node's forward axis from the shared end point toward this beam's
        // start point, angling the beam along the triangle's side.
        newRotationForL = Quaternion.LookRotation(fromPositionForLineLeftBottomSlant - toPositionForLineBottomSlant).eulerAngles;
        LineLeftBottomSlant.transform.rotation = Quaternion.Euler(newRotationForL);
        // Only Y is replaced; X and Z keep the node's current world position.
        LineLeftBottomSlant.transform.position = new Vector3(LineLeftBottomSlant.transform.position.x, targetPositionYWithOffset, LineLeftBottomSlant.transform.position.z);

        // 右下の斜線
        LineRightBottomSlant = ParticleNodes[1];
        LineRightBottomSlant.startSize = (float)startSize / imgWidth;
        newRotationForR = Quaternion.LookRotation(fromPositionForLineRightBottomSlant - toPositionForLineBottomSlant).eulerAngles;
        LineRightBottomSlant.transform.rotation = Quaternion.Euler(newRotationForR);
        LineRightBottomSlant.transform.position = new Vector3(LineRightBottomSlant.transform.position.x, targetPositionYWithOffset, LineRightBottomSlant.transform.position.z);

        // Rotateしてないパーティクル位置調整
        // bottomSlant以外、listのindex 10 ~ 13
        for (int i = 10; i < 14; i++)
        {
            this.ParticleNodes[i].transform.position = new Vector3(ParticleNodes[i].transform.position.x, targetPositionY, ParticleNodes[i].transform.position.z);
        }
    }

    /// <summary>
    /// エフェクト開始どうぞ↓
    /// </summary>
    /// <param name="onComplete">発光完了時の挙動</param>
    public void Play(Action changeTextColor, Action onComplete)
    {
        // Nothing here stops an earlier run, so calling Play twice runs two coroutines that share
        // counter.
        StartCoroutine(AddParticles(changeTextColor, onComplete));
    }

    public void Skip()
    {
        // The coroutine reads counter at its next tick. With popUpTextStartTime 20 and
        // decayEndTime 15, that tick reaches the pop-up branch and finishes early.
        this.counter = popUpTextStartTime;
    }

    private IEnumerator AddParticles(Action changeTextColor, Action onComplete)
    {
        counter = 0; // 初期値
        while (true)
        {
            // The wait happens before the first check, so the first limit change comes one
            // interval after Play.
            yield return new WaitForSeconds(interval);

            // The branches are ordered thresholds: the first bound above counter wins. With
            // attackStartTime 0 and the field initializers, ticks 0–1 use min, tick 2 skips the
            // empty mid band (attackEndTime equals attackMidTime) and 2–7 use max. Ticks 8–9 use
            // mid and 10–14 use min. Ticks 15–19 match no branch and keep the last limits. Tick 20
            // finishes, about 21 × 0.17 ≈ 3.6 seconds after Play.
            if (counter < attackStartTime)
            {
                // 発動シード開始 -> 発動開始間
                foreach (var particleNode in ParticleNodes)
                {
                    particleNode.maxParticles = 0;
                }
            }
            else if (counter < attackMidTime)
            {
                // 発動シードのシフト
                foreach (var particleNode in ParticleNodes)
                {
                    particleNode.maxParticles = this.minParticleSize;
                }
            }
            else if (counter < attackEndTime)
            {
                // 発動中の光線 -> 発動後の光線 のシフト中
                foreach (var particleNode in ParticleNodes)
                {
                    particleNode.maxParticles = midParticleSize;
                }
            }
            else if (counter < decayStartTime)
            {
                // 発動してから減衰開始までの間
                foreach (var particleNode in ParticleNodes)
                {
                    particleNode.maxParticles = maxParticleSize;
                }
            }
            else if (counter < decayMidTime)
            {
                // 減衰開始 -> 減衰中盤までの光線 のシフト中
                foreach (var particleNode in ParticleNodes)
                {
                    particleNode.maxParticles = midParticleSize;
                }
            }
            else if (counter < decayEndTime)
            {
                // 減衰中盤までの光線 -> 減衰終盤までの光線 のシフト中
                foreach (var particleNode in ParticleNodes)
                {
                    particleNode.maxParticles = minParticleSize;
                }
            }
            else if (counter == popUpTextStartTime)
            {
                // 完了光線 -> 完了シード のシフト中
                foreach (var particleNode in ParticleNodes)
                {
                    particleNode.maxParticles = 0;
                }

                Utility.SetActiveSelf(this.skillEnchantTextEffect.gameObject, true);
                this.skillEnchantTextEffect.Play(); // Play白文字点灯アニメーション

                // 文字の変化と発光演出完了のディスパッチ
                if (changeTextColor != null)
                {
                    // Text colour changes first, then onComplete runs; both happen in the same
                    // tick as the pop-up animation start.
                    changeTextColor();
                }
                if (onComplete != null)
                {
                    onComplete();
                }
                // The coroutine exits without incrementing, so counter stays at
                // popUpTextStartTime.
                yield break;
            }
            counter++;
        }
    }
}
