/*
 * Drives one card's thumbnail during a battle replay. SetData fills the card from a report entry,
 * and the replay then calls ReceiveDamage, ReceiveStatusEffect, InvokeAction and Die to play
 * animations, particles and spawned effect objects, all scaled by a shared BattlePlaybackSpeed. HP
 * is tracked locally as currentHp over maxHp and shown by an iTween tween of the bar. Callbacks
 * passed in go to the spawned effect or animation task, so the caller learns when a step has
 * finished. SetData must run before the other calls because it sets speed, HP and the damage text
 * object, and it also clears leftovers from an earlier use.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using System;
using System.Collections;
using UnityEngine;

public class BattlePlaybackCard : CardThumbnailViewBase
{
    /// <summary>
    /// Base seconds for the HP bar tween before speed scaling. At double speed, HpBarAnimationTime
    /// gives 0.5 / 2 = 0.25 s.
    /// </summary>
    private const float hpBarAnimationTimeBase = 0.5f;

    [SerializeField]
    private SimpleSprite whiteCover;

    [SerializeField]
    private GameObject hitEffectParticles;

    [SerializeField]
    private GameObject invocationEffectPrefab;

    [SerializeField]
    private GameObject statusEffectPrefab;

    [SerializeField]
    private GameObject positiveStatusEffectParticles;

    [SerializeField]
    private GameObject negativeStatusEffectParticles;

    [SerializeField]
    private GameObject passiveStatusEffectParticles;

    [SerializeField]
    private GameObject cardThumbnailContainer;

    [SerializeField]
    private GameObject effectContainer;

    [SerializeField]
    private GameObject damageTextEffectPrefab;

    [SerializeField]
    private SimpleSprite baseBackground;

    /// <summary>
    /// Tint for the background of support cards. Stand decides which of the two colours is used.
    /// </summary>
    [SerializeField]
    private UnityEngine.Color allySupportBGColor = UnityEngine.Color.black;

    [SerializeField]
    private UnityEngine.Color enemySupportBGColor = UnityEngine.Color.black;

    private static readonly Vector3 damageTextEffectPosition = new Vector3(10f, -32f, 0f);

    /// <summary>
    /// Assigned in SetData and read by every animation and particle speed in this class, so the
    /// other methods assume SetData has already run.
    /// </summary>
    private BattlePlaybackSpeed speed;

    /// <summary>
    /// Each damage in StartHpBarAnimation lowers this, and only SetData resets it. It is not
    /// clamped, so overkill damage makes it negative.
    /// </summary>
    private double currentHp;

    private double maxHp;

    /// <summary>
    /// Created once per card object and reused across SetData calls, which hide it each time.
    /// </summary>
    private BattlePlaybackDamageTextEffect damageTextEffect;

    public bool IsAlly { get; set; }

    /// <summary>
    /// Die() sets this before its animation starts, and the task factory's annihilation step skips
    /// cards that have it set.
    /// </summary>
    public bool HasDied { get; set; }

    public int Id { get; private set; }

    public BattleReportModel.Stand Stand { get; private set; }

    private float HpBarAnimationTime
    {
        get { return speed.CalculateTime(hpBarAnimationTimeBase); }
    }

    private float CurrentHpRate
    {
        // The fraction of max HP shown by the bar, e.g. 800 / 1000 gives 0.8.
        get { return (float)(currentHp / maxHp); }
    }

    protected override void SubscribeModel(GameModel.ChildModels model) { }

    protected override void UnsubscribeModel(GameModel.ChildModels model) { }

    public void SetData(BattlePlaybackSpeed speed, bool isNpc, BattleReportCardInfo info, BattleReportModel.Stand stand)
    {
        // Reset runs first so a reused card drops running tweens, scale and tint changes, and any
        // status or invocation effect objects left from a previous replay.
        Reset();
        SetUpDamageTextEffect();

        this.speed = speed;
        IsAlly = stand == BattleReportModel.Stand.Ally;
        HasDied = false;
        currentHp = System.Convert.ToDouble(info.BattleStartHp);
        maxHp = System.Convert.ToDouble(info.BattleStartMaxHp);
        Id = info.CardId;
        Stand = stand;

        // NPC cards and player cards are looked up in different master tables by the same card
        // number.
        ICardCharacterMaster cardMaster = isNpc ? GameModel.Current.Master.GetNPCCardMaster(info.CardNumber) : GameModel.Current.Master.GetCardMaster(info.CardNumber);
        Utility.SetActive(MoveTypeLabel.gameObject, false);
        LoadThumbnailIllust(cardMaster.CharacterId);
        SetElement(cardMaster.Element);
        SetFrame(cardMaster.Rarity);
        SetCost((int)cardMaster.Cost);
        // Draws the starting fraction at once, with no tween.
        SetHpBar(CurrentHpRate, double.MinValue, true);
        // A missing combat power, or one that CheckCombatPowerOverflow rejects, is shown as the
        // secret-parameter term. The rank icon then takes the number of ranks instead of a
        // looked-up rank.
        if (string.IsNullOrEmpty(info.CombatPower) || CheckCombatPowerOverflow(System.Convert.ToDouble(info.CombatPower)))
        {
            int rankCount = GameModel.Current.Master.CombatPowerRanks.Count;
            SetRankIcon(rankCount);
            SetCombatPowerText(TermDefinition.Instance.BattlePlaybackSecretParameter);
        }
        else
        {
            int combatPower = System.Convert.ToInt32(info.CombatPower);
            int rankIndex = GameModel.Current.Master.GetCombatPowerRank(combatPower);
            // IsMaxCombatPower is nullable, and null counts as false.
            bool isFull = info.IsMaxCombatPower is bool && (bool)info.IsMaxCombatPower;
            SetRankIcon(rankIndex);
            SetCombatPowerText(combatPower, isFull);
        }
        if (info.Morale != null)
        {
            SetMoraleBar((int)info.Morale);
        }
        else
        {
            // A missing morale value is displayed as 100.
            SetMoraleBar(100);
        }
        // A missing or overflowing troop count also shows the secret-parameter term.
        if (info.TroopCount == null || CheckTroopCountOverflow((int)info.TroopCount))
        {
            SetTroopText(TermDefinition.Instance.BattlePlaybackSecretParameter);
        }
        else
        {
            SetTroopText(false, (int)info.TroopCount, false);
        }
        // Only support cards change scale and tint here. Reset has already restored scale 1 and
        // the default tint, so a non-support card never keeps an earlier support look.
        if (info.IsSupportCard)
        {
            baseBackground.transform.localScale = new Vector3(1.1f, 1.1f, 1.0f);
            if (Stand == BattleReportModel.Stand.Ally)
            {
                baseBackground.GetComponent<Renderer>().material.SetColor("_TintColor", allySupportBGColor);
            }
            else
            {
                baseBackground.GetComponent<Renderer>().material.SetColor("_TintColor", enemySupportBGColor);
            }
        }
    }

    public void ReceiveDamage(int damage, BattleReportModel.HitStatus hitStatus, Action callback)
    {
        // The callback goes to the damage text effect, so the caller continues when that text
        // animation ends, not when the HP tween ends.
        damageTextEffect.StartAnimation(damage, speed.Speed, hitStatus, callback);
        AnimationUtility.SetSpeedToParticlesIn(hitEffectParticles, speed.Speed);
        switch (hitStatus)
        {
            // A miss plays its own card animation without hit particles. The HP tween below still
            // runs with whatever damage is passed, which is 0 from the task factory.
            case BattleReportModel.HitStatus.Miss:
                GetComponent<Animation>().Play("CardMissEffect");
                break;
            case BattleReportModel.HitStatus.Critical:
                GetComponent<Animation>().Play("CardCriticalHitEffect");
                AnimationUtility.PlayParticlesIn(hitEffectParticles);
                break;
            case BattleReportModel.HitStatus.Hit:
                GetComponent<Animation>().Play("CardHitEffect");
                AnimationUtility.PlayParticlesIn(hitEffectParticles);
                break;
        }
        StartHpBarAnimation(damage);
    }

    public void ReceiveStatusEffect(string text, int effectType, int index, Action callback)
    {
        // Each call spawns a new effect object under effectContainer, and Reset destroys these on
        // the next SetData. The index keeps several effects on one card apart.
        var effect = Utility.InstantiateGetComponent<BattlePlaybackStatusEffect>(effectContainer, statusEffectPrefab);
        effect.SetPositionByIndex(index);
        effect.StartAnimation(this, text, speed.Speed, (BattleReportModel.EffectType)effectType, callback);
        // Only Positive and Negative types play particles. Other types show just the spawned
        // effect.
        switch ((BattleReportModel.EffectType)effectType)
        {
            case BattleReportModel.EffectType.Positive:
                AnimationUtility.SetSpeedToParticlesIn(positiveStatusEffectParticles, speed.Speed);
                AnimationUtility.PlayParticlesIn(positiveStatusEffectParticles);
                break;
            case BattleReportModel.EffectType.Negative:
                AnimationUtility.SetSpeedToParticlesIn(negativeStatusEffectParticles, speed.Speed);
                AnimationUtility.PlayParticlesIn(negativeStatusEffectParticles);
                break;
        }
    }

    public void PlayPassiveStatusEffectParticles()
    {
        AnimationUtility.SetSpeedToParticlesIn(passiveStatusEffectParticles, speed.Speed);
        AnimationUtility.PlayParticlesIn(passiveStatusEffectParticles);
    }

    public void Die(Action callback)
    {
        // Die() already starts the animation task, so here the callback is only attached to its
        // completion. A null callback is allowed.
        var task = Die();
        if (callback != null)
        {
            task.OnComplete(_ => callback());
        }
    }

    public Task Die()
    {
        // Set before the animation so other steps see the card as dead at once.
        HasDied = true;
        // Setting the clip state's speed before the task plays it makes the death animation follow
        // the replay speed.
        GetComponent<Animation>()["CardDeadEffect"].speed = speed.Speed;
        var task = AnimationUtility.CreateAnimationTask(GetComponent<Animation>(), "CardDeadEffect");
        GameModel.Current.StartTask(task);
        return task;
    }

    public void InvokeAction(string actionName, bool isAssist, int index, Action callback)
    {
        // Clip speed is set before Play so the action animation runs at replay speed. The callback
        // is handed to the invocation effect.
        GetComponent<Animation>()["CardActionEffect"].speed = speed.Speed;
        GetComponent<Animation>().Play("CardActionEffect");
        var effect = Utility.InstantiateGetComponent<BattlePlaybackInvocationEffect>(effectContainer, invocationEffectPrefab);
        effect.SetPositionByIndex(index);
        effect.StartAnimation(actionName, speed.Speed, callback, isAssist);
    }

    private void SetUpDamageTextEffect()
    {
        // Created lazily on the first SetData and then kept, because Reset does not destroy damage
        // text effects.
        if (damageTextEffect == null)
        {
            damageTextEffect = Utility.InstantiateGetComponent<BattlePlaybackDamageTextEffect>(effectContainer, damageTextEffectPrefab);
            damageTextEffect.transform.localPosition = damageTextEffectPosition;
        }
        damageTextEffect.Hide();
    }

    public void StartHpBarAnimation(int damage)
    {
        // currentHp changes at once while the bar catches up over HpBarAnimationTime. For example,
        // 800/1000 hit for 300 tweens from 0.8 to 0.5, taking 0.25 s at double speed.
        float beforeRate = CurrentHpRate;
        currentHp -= damage;
        var parameters = new Hashtable();
        parameters.Add("from", beforeRate);
        parameters.Add("to", CurrentHpRate);
        parameters.Add("time", HpBarAnimationTime);
        parameters.Add("easetype", iTween.EaseType.easeInOutExpo);
        // iTween calls this method by name, so renaming OnUpdateHpBar stops the bar from moving
        // without any compile error.
        parameters.Add("onupdate", "OnUpdateHpBar");
        iTween.ValueTo(gameObject, parameters);
    }

    private void OnUpdateHpBar(float value)
    {
        SetHpBar(value, double.MinValue, true);
    }

    private void Reset()
    {
        // Stops any HP tween still running on this object so it cannot overwrite the new starting
        // bar value.
        iTween.Stop(gameObject);
        cardThumbnailContainer.transform.localPosition = new Vector3(0f, 0f, 0f);
        cardThumbnailContainer.transform.localScale = new Vector3(1f, 1f, 1f);
        baseBackground.transform.localScale = new Vector3(1f, 1f, 1f);
        baseBackground.GetComponent<Renderer>().material.SetColor("_TintColor", new UnityEngine.Color(0.5f, 0.5f, 0.5f, 0.5f));
        whiteCover.GetComponent<Renderer>().material.SetColor("_TintColor", new UnityEngine.Color(0.5f, 0.5f, 0.5f, 0f));
        AnimationUtility.ResetParticlesIn(hitEffectParticles);
        AnimationUtility.ResetParticlesIn(positiveStatusEffectParticles);
        AnimationUtility.ResetParticlesIn(negativeStatusEffectParticles);
        AnimationUtility.ResetParticlesIn(passiveStatusEffectParticles);
        // Only invocation and status effects are destroyed. The damage text effect lives in the
        // same container and is kept for reuse.
        foreach (var effect in effectContainer.GetComponentsInChildren<BattlePlaybackInvocationEffect>())
        {
            Destroy(effect.gameObject);
        }
        foreach (var effect in effectContainer.GetComponentsInChildren<BattlePlaybackStatusEffect>())
        {
            Destroy(effect.gameObject);
        }
    }
}
