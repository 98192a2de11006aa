/*
 * Runs a per-frame state machine that follows a dungeon search queue and keeps it in step with the
 * server. StartHunting or StartUpdating turns on the per-frame dispatch. From then on, Update
 * calls the handler for the current step through a table indexed by step. The steps go from start,
 * to searching until a deadline passes, to a server synchronize whose callback picks the next
 * step, and back. The steps share the tracked queue, its reserve date and a fallback deadline, all
 * held as strings. Initilaize must run first, because the steps use the area model and the event
 * interface it stores.
 */
using UnityEngine;

using Solleren.UIControl;
using Solleren.Attributes;
using Solleren.Extensions;

using Solleren.TSS.RPC;
using Solleren.TSS.Models;

using System;
using System.Linq;

public class DungeonQueueSynchronizer : MonoBehaviour
{

    //search queue sync 
    const int waitSecondsOfSynchronize = 60;
    /// <summary>
    /// Used in place of the 60-second wait once a queue is already more than 60 seconds past its
    /// ReserveDate.
    /// </summary>
    const int waitSecondsOfSynchronizeOfAbnormalQueue = 180;

    QueueDungeon searchingQueue;
    DungeonModel dungeonModel;

    AreaDungeonModel areaDungeonModel;
    Action updateAreaDungeonProcess;
    SEARCH_STEP_TYPE searchStepType;
    /// <summary>
    /// Both deadlines are kept as DateTime.ToString text, and an empty string means no deadline is
    /// set.
    /// </summary>
    string searchAreaEndDate = string.Empty;
    string waitSyncEndDate = string.Empty;

    IDungeonQueueSynchronizeEvent synchronizeInterface;
    bool hasUnreadReport = false;
    /// <summary>
    /// Set only when the start step runs with a queue, so the finish step reports OnFinishSearching
    /// only after a search actually began.
    /// </summary>
    bool isPrevSearch = false;

    #region Enum
    enum SEARCH_STEP_TYPE
    {
        NONE,
        START,
        SEARCHING,
        SYNC,
        WAITING_RES_SYNC,//Wait Response Of Synchronize
        WAITING_SYNC,//Wait Synchronize
        FINISH,
        MAX
    }
    #endregion

    #region Delegate
    /// <summary>
    /// MAX only sizes this array and has no handler of its own.
    /// </summary>
    Action[] updateSearchStepProcess = new Action[(int)SEARCH_STEP_TYPE.MAX];
    #endregion

    #region Getter
    public QueueDungeon SearchingQueue { get { return searchingQueue; } }
    public string SearchEndDate { get { return searchAreaEndDate; } }
    public bool IsSearching { get { return searchingQueue != null; } }
    #endregion

    #region Unity Callback

    void Awake()
    {
        ChangeSearchStepState(SEARCH_STEP_TYPE.NONE);
        updateSearchStepProcess[(int)SEARCH_STEP_TYPE.NONE] = NoneAreaDungeonProcess;
        updateSearchStepProcess[(int)SEARCH_STEP_TYPE.START] = Update_SearchStartStep;
        updateSearchStepProcess[(int)SEARCH_STEP_TYPE.SEARCHING] = Update_SearchingStep;
        updateSearchStepProcess[(int)SEARCH_STEP_TYPE.SYNC] = Update_SearchSyncStep;
        updateSearchStepProcess[(int)SEARCH_STEP_TYPE.WAITING_RES_SYNC] = Update_WaitResponseSyncStep;
        updateSearchStepProcess[(int)SEARCH_STEP_TYPE.WAITING_SYNC] = Update_WaitSearchSyncStep;
        updateSearchStepProcess[(int)SEARCH_STEP_TYPE.FINISH] = Update_FinishStep;
    }

    void Update()
    {
        // This stays unset until StartHunting or StartUpdating assigns the dispatcher, so no step
        // handler runs before then.
        updateAreaDungeonProcess.TryInvoke();
    }
    #endregion

    #region Set Data

    /// <summary>
    /// Call this before StartHunting or StartUpdating. If dungeonModel is null here, the sync step
    /// returns early on every frame and never moves on.
    /// </summary>
    public void Initilaize(AreaDungeonModel model, IDungeonQueueSynchronizeEvent eventInterface)
    {
        dungeonModel = GameModel.Current.Dungeon;
        areaDungeonModel = model;
        synchronizeInterface = eventInterface;
    }
 
    /// <summary>
    /// Clears only the queue and the deadlines; the current step, hasUnreadReport and isPrevSearch
    /// stay as they were.
    /// </summary>
    void Reset()
    {
        searchingQueue = null;
        searchAreaEndDate = string.Empty;
        waitSyncEndDate = string.Empty;
    
    }
    #endregion

    #region STATE

    public void StartHunting(QueueDungeon queue, string endDate)
    {
        searchingQueue = queue;
        searchAreaEndDate = queue.ReserveDate;
        // This 60-second fallback deadline lets a sync still happen even if the reserve date never
        // seems to be reached.
        waitSyncEndDate = GameModel.Current.Now.AddSeconds(waitSecondsOfSynchronize).ToString();
        if (dungeonModel != null)
            dungeonModel.Queues.Replace(queue);
        updateAreaDungeonProcess = Update_AreaDungeonProcess;
        ChangeSearchStepState(SEARCH_STEP_TYPE.START);
    }

    public void StartUpdating()
    {
        // Clearing searchingQueue first means the sync callback treats any queue the server
        // returns as new and restarts at START.
        Reset();
        updateAreaDungeonProcess = Update_AreaDungeonProcess;
        ChangeSearchStepState(SEARCH_STEP_TYPE.SYNC);
    }

    public void StopUpdating()
    {

        ChangeSearchStepState(SEARCH_STEP_TYPE.FINISH);
    }

    public void SearchingQueueLoadFromModel()
    {
        searchingQueue = areaDungeonModel.DungeonQueue;
    }

    #endregion

    #region Search Step Process

    void ChangeSearchStepState(SEARCH_STEP_TYPE stepType)
    {
        searchStepType = stepType;
    }
       
    bool IsSynchronizeTiming()
    {
        var now = GameModel.Current.Now;

        // With no queue or no reserve date there is nothing to time against, so no sync is
        // triggered.
        if (searchingQueue == null)
            return false;

        if (string.IsNullOrEmpty(searchingQueue.ReserveDate))
            return false;

        bool isAbnormalQueue = IsUnusualQueue(searchingQueue, now);
        bool isSynchroCountDown = IsFinishedCountDown(searchingQueue.ReserveDate, now);

        // Example: ReserveDate 12:00:00, now 12:00:30. The countdown is done and the queue is not
        // overdue past 60 s, so a sync happens now. At 12:05:00 the queue is abnormal, and timing
        // falls back to waitSyncEndDate.
        if (isSynchroCountDown == true && isAbnormalQueue == false)
            return true;

        if (string.IsNullOrEmpty(waitSyncEndDate))
            return false;

        bool isWaitSynchroCountDown = IsFinishedCountDown(waitSyncEndDate, now);

        if (isWaitSynchroCountDown == true)
            return true;

        return false;          
    }

    bool IsFinishedCountDown(string endDate, DateTime nowDateTime)
    {
        TimeSpan remainingTime = Utility.GetRemainingTime(endDate, nowDateTime);
        // A remaining time of zero or less counts as finished.
        TimeSpan elapsedTime = new TimeSpan(0, 0, 0);
        return remainingTime <= elapsedTime;
    }

    bool IsUnusualQueue(QueueDungeon queue, DateTime now)
    {
        if (queue == null)
            return false;

        // ReserveDate must parse with DateTime.Parse. Example: reserved at 12:00:00 with now at
        // 12:01:30 gives 12:01:00 < now, so the queue is unusual.
        DateTime queueTime = DateTime.Parse(queue.ReserveDate);
        DateTime plusQueueTime = queueTime.AddSeconds(waitSecondsOfSynchronize);

        bool isUnusual = false;
        if (plusQueueTime < now)
            isUnusual = true;

        return isUnusual;
    }

    void NoneAreaDungeonProcess()
    {
       
    }

    void Update_AreaDungeonProcess()
    {
        // Looks up and runs the handler for the current step on every frame.
        updateSearchStepProcess[(int)searchStepType].Invoke();
    }

    void Update_SearchStartStep()
    {
        if (searchingQueue == null)
        {
            ChangeSearchStepState(SEARCH_STEP_TYPE.FINISH);
            return;
        }
              
        isPrevSearch = true;

        synchronizeInterface.OnStartSearching();

        // Restarts the 60-second fallback deadline for this search.
        waitSyncEndDate = GameModel.Current.Now.AddSeconds(waitSecondsOfSynchronize).ToString();
        ChangeSearchStepState(SEARCH_STEP_TYPE.SEARCHING);
   
    }

    void Update_SearchingStep()
    {
        if (IsSynchronizeTiming())
            ChangeSearchStepState(SEARCH_STEP_TYPE.SYNC);
    }

    void Update_SearchSyncStep()
    {
        if (dungeonModel == null)
            return;

        // The unread flag and the fallback deadline are cleared before the request, and the
        // callback sets them again from the response.
        hasUnreadReport = false;
        waitSyncEndDate = string.Empty;

        areaDungeonModel.AreaDungeonSynchronize((isSuccess, info) =>
        {
            if (isSuccess && info != null && info.DungeonQueues != null)
            {
                // Moves the units to match the queues currently held in the model before the
                // response's queue is handled.
                dungeonModel.Units.UpdateMoveType(dungeonModel.Queues);
                var now = GameModel.Current.Now;
                var queue = info.DungeonQueues.FirstOrDefault();

                hasUnreadReport = info.HasUnreadReport;

                bool isAbnormalQueue = IsUnusualQueue(queue, now);

                if ((queue != null && searchingQueue == null) || (queue != null && searchingQueue != null && queue.QueueId != searchingQueue.QueueId))
                {
                    // Only a queue whose id differs from the tracked one is added to the model and
                    // reported as an area change. A first queue found while none was tracked goes
                    // straight to START.
                    if (queue != null && searchingQueue != null && queue.QueueId != searchingQueue.QueueId)
                    {
                        dungeonModel.Queues.Add(queue);
                        synchronizeInterface.OnAreaChanged(hasUnreadReport);
                        hasUnreadReport = false;
                    }

                    searchingQueue = queue;
                    searchAreaEndDate = queue.ReserveDate;
                    waitSyncEndDate = GameModel.Current.Now.AddSeconds(waitSecondsOfSynchronize).ToString();
                    ChangeSearchStepState(SEARCH_STEP_TYPE.START);
                }
                else if (queue != null && isAbnormalQueue != false)
                {
                    // For an overdue queue, the next sync is pushed out 180 s instead of 60 s, so
                    // the server is not polled every minute.
                    searchAreaEndDate = queue.ReserveDate;
                    waitSyncEndDate = GameModel.Current.Now.AddSeconds(waitSecondsOfSynchronizeOfAbnormalQueue).ToString();
                    CustomDebug.Log("The queue is unusual. " + queue, "#00ff00");
                    ChangeSearchStepState(SEARCH_STEP_TYPE.WAITING_SYNC);
                }
                else if (queue != null && isAbnormalQueue == false)
                {
                    // The same queue is still in time, so the step waits for its reserve date or
                    // for 60 s, whichever comes first.
                    searchAreaEndDate = queue.ReserveDate;
                    waitSyncEndDate = GameModel.Current.Now.AddSeconds(waitSecondsOfSynchronize).ToString();
                    ChangeSearchStepState(SEARCH_STEP_TYPE.WAITING_SYNC);
                }
                else
                    ChangeSearchStepState(SEARCH_STEP_TYPE.FINISH);
            }
            else
                ChangeSearchStepState(SEARCH_STEP_TYPE.FINISH);

        });

        //Queue complete check on the client
        dungeonModel.Queues.Update(GameModel.Current.Now);
        // Set after the request is issued, so the synchronize call is not made again on every
        // frame while the response is awaited.
        ChangeSearchStepState(SEARCH_STEP_TYPE.WAITING_RES_SYNC);

    }

    void Update_WaitResponseSyncStep()
    {
        // This step does nothing; the state changes only when the synchronize callback sets the
        // next step.
        if (string.IsNullOrEmpty(waitSyncEndDate))
            return;

       
    }

    void Update_WaitSearchSyncStep()
    {
        if (IsSynchronizeTiming())
            ChangeSearchStepState(SEARCH_STEP_TYPE.SYNC);
    }

    void Update_FinishStep()
    {
        // Reset runs before the report is sent, so handlers already see no searching queue
        // (IsSearching is false).
        Reset();

        if (isPrevSearch)
        {
            isPrevSearch = false;

            synchronizeInterface.OnFinishSearching(hasUnreadReport);
            hasUnreadReport = false;
        }
        // Returning to NONE leaves the dispatcher set, so Update keeps calling the empty handler
        // until the next StartHunting or StartUpdating.
        ChangeSearchStepState(SEARCH_STEP_TYPE.NONE);
    }
    #endregion
}
