/*
 * Builds the replay timeline as iterator Tasks. Each visible step, from phase banners to card
 * actions, damage and deaths, is a callback-style call that CreateTask wraps into a task finishing
 * when the call reports done. CreateSeriesTask and CreateParallelTask combine these steps. Each
 * combined task gets its own cancellation source that cancels its children, so cancelling the
 * outer task reaches the running step.
 */
using Solleren.Extensions;
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public class BattlePlaybackTaskFactory
{
    public Task CreateSeriesTask(List<Task> tasks)
    {
        Task seriesTask = Task.Empty();
        // Starts from an empty task and chains each task after the previous one, so tasks run in
        // list order. An empty list gives just the empty task.
        tasks.ForEach(t => seriesTask = seriesTask.ContinueWithTask(() => t));
        seriesTask.Cancellation = new CancellationTokenSource();
        // Cancelling the chain cancels every child that has a cancellation source, whether it has
        // finished, is running or is not yet reached.
        seriesTask.Cancellation.Canceled += () =>
        {
            foreach (var task in tasks)
            {
                if (task.Cancellation != null)
                {
                    task.Cancel();
                }
            }
        };
        return seriesTask;
    }

    public Task CreateParallelTask(List<Task> tasks)
    {
        var parallelTask = Task.WhenAllTask(tasks.ToArray());
        parallelTask.Cancellation = new CancellationTokenSource();
        parallelTask.Cancellation.Canceled += () =>
        {
            foreach (var task in tasks)
            {
                if (task.Cancellation != null)
                {
                    task.Cancel();
                }
            }
        };
        return parallelTask;
    }

    public Task CreatePassiveActionTask(BattlePlaybackCard card, List<BattleActionInfo> infos)
    {
        // Null or empty input yields an empty task, so callers need no check.
        if (infos == null || infos.Count == 0) { return Task.Empty(); }

        var actionTasks = new List<Task>();
        // Each action gets its list position as index, which places its invocation effect
        // separately. All actions and the particle step run together.
        infos.ForEach((info, i) =>
        {
            var actionTask = CreateCardActionTask(card, info.ActionName, info.IsAssist, i);
            actionTasks.Add(actionTask);
        });

        var particlesTask = CreateTask(done =>
            {
                card.PlayPassiveStatusEffectParticles();
                // The particles need no waiting, so this step reports done at once.
                done();
            });
        actionTasks.Add(particlesTask);

        return CreateParallelTask(actionTasks);
    }

    public Task CreateCardEffectTask(BattlePlaybackCard actionCard, List<BattlePlaybackCard> cards, List<BattleEffectInfo> effectInfos)
    {
        if (effectInfos == null || effectInfos.Count == 0) { return Task.Empty(); }

        var tasks = new List<Task>();

        // 敵陣営
        var opponents = cards.FindAll(x => x.Stand != actionCard.Stand);
        var enemyEffectTasks = new List<Task>();
        var hasDamageEffect = false;
        foreach (var card in opponents)
        {
            var relativeInfos = effectInfos.FindAll(x => card.Id == x.AcceptCardId);
            if (relativeInfos.Count == 0) { continue; }

            hasDamageEffect = hasDamageEffect || relativeInfos.Any(info => info.EffectType == (int)BattleReportModel.EffectType.Damage);
            var effectTask = CreateEffectTask(card, relativeInfos);
            enemyEffectTasks.Add(effectTask);
        }

        // With damage, opponent tasks are added one by one, so they play in turn. Without damage,
        // their effects play together as one step. For example, two damaged enemies A and B run A,
        // then B, then the allies.
        if (hasDamageEffect)
        {
            tasks.AddRange(enemyEffectTasks);
        }
        else
        {
            tasks.Add(CreateParallelTask(enemyEffectTasks));
        }

        // 味方陣営
        var allies = cards.FindAll(x => x.Stand == actionCard.Stand);
        var allyEffectTasks = new List<Task>();
        foreach (var card in allies)
        {
            var relativeInfos = effectInfos.FindAll(x => card.Id == x.AcceptCardId);
            if (relativeInfos.Count == 0) { continue; }
            var effectTask = CreateEffectTask(card, relativeInfos);
            allyEffectTasks.Add(effectTask);
        }
        // Ally effects always play together, after every opponent step.
        tasks.Add(CreateParallelTask(allyEffectTasks));
        return CreateSeriesTask(tasks);
    }

    public Task CreateCardActionTask(BattlePlaybackCard card, string actionName, bool isAssist)
    {
        return CreateCardActionTask(card, actionName, isAssist, 0);
    }

    public Task CreateCardActionTask(BattlePlaybackCard card, string actionName, bool isAssist, int index)
    {
        return CreateTask(done => card.InvokeAction(actionName, isAssist, index, done));
    }

    public Task CreateTurnStartPhaseTask(BattlePlaybackPhaseEffect phaseEffect, int turn)
    {
        return CreateTask(done =>
            {
                var message = string.Format(TermDefinition.Instance.BattlePlaybackTurnStart, turn);
                phaseEffect.StartAnimation(message, done);
            });
    }

    public Task CreateBattleStartPhaseTask(BattlePlaybackPhaseEffect phaseEffect)
    {
        return CreateTask(done => phaseEffect.StartAnimation(TermDefinition.Instance.BattlePlaybackStart, done));
    }

    public Task CreateEnchantPhaseTask(BattlePlaybackPhaseEffect phaseEffect)
    {
        return CreateTask(done => phaseEffect.StartAnimation(TermDefinition.Instance.BattlePlaybackEnchantPhase, done));
    }

    public Task CreatePassiveSkillPhaseTask(BattlePlaybackPhaseEffect phaseEffect)
    {
        return CreateTask(done => phaseEffect.StartAnimation(TermDefinition.Instance.BattlePlaybackPassiveSkillPhase, done));
    }

    public Task CreateVillageSkillPhaseTask(BattlePlaybackPhaseEffect phaseEffect)
    {
        return CreateTask(done =>
            {
                var message = TermDefinition.Instance.BattlePlaybackVillageSkillPhase;
                phaseEffect.StartAnimation(message, done);
            });
    }

    public Task CreateAbilityPhaseTask(BattlePlaybackPhaseEffect phaseEffect)
    {
        return CreateTask(done =>
            {
                var message = TermDefinition.Instance.BattlePlaybackAbilityPhase;
                phaseEffect.StartAnimation(message, done);
            });
    }

    public Task CreateAnnihilateCardsTask(List<BattlePlaybackCard> cards, bool annihilatesAlly)
    {
        return CreateTask(done =>
            {
                // Only living cards on the chosen side die here; HasDied keeps already dead cards
                // out.
                var annihilationTasks = cards.Where(card => !card.HasDied && annihilatesAlly == card.IsAlly).Select(card => card.Die()).ToList();
                if (!annihilationTasks.Any())
                {
                    done();
                    return;
                }
                annihilationTasks.ForEach(task => GameModel.Current.StartTask(task));
                // The step ends when the first death animation ends; the other deaths are not
                // awaited.
                annihilationTasks[0].OnComplete(_ => done());
            });
    }

    public Task CreateBattleResultTask(BattlePlaybackResultPanel resultPanel, bool result)
    {
        return CreateTask(done => resultPanel.Show(result, done));
    }

    public Task CreateWaitingTask(float time)
    {
        var cts = new CancellationTokenSource();
        // Cancellation is checked only before the wait starts, so a wait already running lasts its
        // full time.
        var task = new Task(() => Await(time, cts));
        task.Cancellation = cts;
        return task;
    }

    private Task CreateEffectTask(BattlePlaybackCard card, List<BattleEffectInfo> infos)
    {
        var damageTasks = new List<Task>();
        var statusEffectTasks = new List<Task>();
        // i counts every info for this card, damage included, so a status effect listed after one
        // damage entry gets index 1.
        infos.ForEach((info, i) =>
        {
            switch ((BattleReportModel.EffectType)info.EffectType)
            {
                case BattleReportModel.EffectType.Damage:
                    damageTasks.Add(CreateDamageEffectTask(card, info));
                    break;
                default:
                    statusEffectTasks.Add(CreateStatusEffectTask(card, info, i));
                    break;
            }
        });
        // All damage to this card plays first, then all its status effects together.
        var damageTask = CreateParallelTask(damageTasks);
        var statusEffectTask = CreateParallelTask(statusEffectTasks);
        var tasks = new List<Task>();
        tasks.Add(damageTask);
        tasks.Add(statusEffectTask);
        return CreateSeriesTask(tasks);
    }

    private Task CreateStatusEffectTask(BattlePlaybackCard card, BattleEffectInfo info, int index)
    {
        return CreateTask(done => card.ReceiveStatusEffect(info.Effect, (int)info.EffectType, index, done));
    }

    private Task CreateDamageEffectTask(BattlePlaybackCard card, BattleEffectInfo info)
    {
        return CreateTask(done =>
            {
                var damage = 0;
                // A miss skips parsing and deals 0.
                if (info.HitStatus != (int)BattleReportModel.HitStatus.Miss)
                {
                    // DB 側の仕様として、 DAMAGE 系のエフェクトメッセージだけが数値以外の文字を含んでいる場合がある。
                    // ここで数値以外の文字を取り除く。
                    var rex = new Regex(@"[^0-9]");
                    // Non-digits are dropped, so "1,234" becomes 1234 and any sign is lost. A
                    // non-miss Effect needs at least one digit for Int32.Parse to succeed.
                    damage = Int32.Parse(rex.Replace(info.Effect, string.Empty));
                }
                card.ReceiveDamage(damage, (BattleReportModel.HitStatus)info.HitStatus, () =>
                    {
                        // IsKill is nullable, and only true plays the death animation before
                        // reporting done.
                        if (info.IsKill != null && (bool)info.IsKill)
                        {
                            card.Die(done);
                            return;
                        }
                        done();
                    });
            });
    }

    private Task CreateTask(Action<Action> callback)
    {
        var cts = new CancellationTokenSource();
        // Adapts a callback API: the callback receives a done action, and the task finishes once
        // that action is called.
        var task = new Task(() => AwaitToComplete(callback, cts));
        task.Cancellation = cts;
        return task;
    }

    private IEnumerator AwaitToComplete(Action<Action> callback, CancellationTokenSource cts)
    {
        // If cancellation was requested before the task starts, the callback never runs.
        if (cts.IsCancellationRequested) { yield break; }

        var isCompleted = false;
        callback(() => isCompleted = true);
        // Polls once per frame until done is called or cancellation is requested. Cancelling ends
        // the task but does not stop an animation already started.
        while (!isCompleted && !cts.IsCancellationRequested)
        {
            yield return new WaitForEndOfFrame();
        }
    }

    private IEnumerator Await(float time, CancellationTokenSource cts)
    {
        if (cts.IsCancellationRequested)
        {
            yield break;
        }
        yield return new WaitForSeconds(time);
    }
}
