/*
 * Works out whether a facility can be built, extended or rebuilt in the current village, and keeps
 * the results in properties. CheckCanBuild is the entry point. It records the facility and
 * masters, chooses the level master for the next level or the rebuild target's first level, and
 * derives BuildState and CanBuildFacility from queue limits, paid queue availability and
 * demolition state. CheckSufficiency relies on the level masters and the CanRebuild value chosen
 * by the last CheckCanBuild call. Results stay in place between calls until they are overwritten.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System.Collections.Generic;

public class FacilityBuildHelper
{
    [System.Flags]
    public enum BuildStates
    {
        /// <summary>
        /// None is 1, not 0, so it has its own bit. A state set to None alone tests false against
        /// every other flag.
        /// </summary>
        None = 1,
        CanFreeBuild = 2,
        CanChargeBuild = 4,
        IsBuildQueueMax = 8,
        IsDestroying = 16,
        IsLevelMax = 32,
        IsBuildCountMax = 64
    }

    public FacilityBuildHelper()
    {
        this.BuildState = BuildStates.None;
    }

    public FacilityMaster CurrentFacilityMaster
    {
        get;
        private set;
    }

    public FacilityLevelMaster CurrentFacilityLevelMaster
    {
        get;
        private set;
    }

    public FacilityMaster RebuildFacilityMaster
    {
        get;
        private set;
    }

    public FacilityLevelMaster RebuildFacilityLevelMaster
    {
        get;
        private set;
    }

    public Facility CurrentFacility
    {
        get;
        private set;
    }

    public BuildStates BuildState
    {
        get;
        private set;
    }

    /// <summary>
    /// 選択施設のレベルを取得する
    /// </summary>
    public int CurrentLevel
    {
        get
        {
            // Dereferences CurrentFacility, so it needs a non-null facility from CheckCanBuild.
            return GameModel.Current.City.FacilityQueue.GetCurrentLevel(this.CurrentFacility.VillageId, this.CurrentFacility.PanelId);
        }
    }

    /// <summary>
    /// 現在の施設が拡張が終わっているかを取得する
    /// </summary>
    public bool CurrentFacilityHasFinishedExtension
    {
        get
        {
            // True only when the IsLevelMax bit is set. CheckCanBuild sets that bit only for a
            // facility at maximum level with no rebuild target.
            return ((this.BuildState & BuildStates.IsLevelMax) == BuildStates.IsLevelMax);
        }
    }

    public bool IsFirstBuild
    {
        get;
        private set;
    }

    public bool IsCurrentBuilding
    {
        get;
        private set;
    }

    public bool CanBuildFacility
    {
        get;
        private set;
    }

    public bool IsSufficientResources
    {
        get;
        private set;
    }

    /// <summary>
    /// 初期化処理
    /// </summary>
    public void Init()
    {
        // Only the facility and the level master are cleared. BuildState, CanRebuild and the
        // rebuild masters keep their last values.
        this.CurrentFacility = null;
        this.CurrentFacilityLevelMaster = null;
    }

    /// <summary>
    /// 建設・拡張できるかをチェック
    /// </summary>
    /// <param name="facility"></param>
    /// <param name="master"></param>
    public void CheckCanBuild(Facility facility, FacilityMaster master)
    {
        CityModel cityModel = GameModel.Current.City;

        this.CurrentFacility = facility;
        this.CurrentFacilityMaster = master;
        // Defaults to the level 1 master, which stays in use when facility is null, meaning a new
        // build.
        this.CurrentFacilityLevelMaster = this.CurrentFacilityMaster.GetFacilityLevelMaster(1);

        BuildStates buildState = BuildStates.None;

        // Reset first, because CanChargeBuild and CheckSufficiency choose between the rebuild
        // masters and the current masters by this flag.
        this.CanRebuild = false;

        // Must run after CurrentFacility is assigned, because it compares queue panels against it.
        this.CheckIsFirstBuildAndIsCurrentBuilding(facility);

        if (facility != null)
        {
            if (this.CurrentFacility.IsRebuildPreparation)
            {
                if (this.CurrentFacilityMaster.RebuildFacilityId != null)
                {
                    // For a facility being prepared for rebuild, the rebuild target's master
                    // replaces the current one, so the level and maximum checks below use the
                    // target.
                    this.CurrentFacilityMaster = GameModel.Current.Master.GetFacilityMaster(this.CurrentFacilityMaster.RebuildFacilityId);
                }
            }

            int level = cityModel.FacilityQueue.GetCurrentLevel(facility.VillageId, facility.PanelId);
            // Below the maximum, the next level's master is chosen; level 3 with a maximum of 5
            // selects the level 4 master.
            if (this.CurrentFacilityMaster.MaxLevel > level)
            {
                int nextLevel = level + 1;

                this.CurrentFacilityLevelMaster = this.CurrentFacilityMaster.GetFacilityLevelMaster(nextLevel);

                buildState = this.GetBuildState(facility, cityModel); 
            }
            else if (this.CurrentFacilityMaster.RebuildFacilityId != null)
            {
                // At the maximum level with a rebuild target, the rebuild masters at level 1 are
                // used for cost and charge checks.
                this.CanRebuild = true;
                this.RebuildFacilityMaster = GameModel.Current.Master.GetFacilityMaster(this.CurrentFacilityMaster.RebuildFacilityId);
                this.RebuildFacilityLevelMaster = this.RebuildFacilityMaster.GetFacilityLevelMaster(1);
                buildState = this.GetBuildState(facility, cityModel);
            }
            else
            {
                this.CurrentFacilityLevelMaster = null;
                buildState = BuildStates.IsLevelMax;
            }
        }
        else
        {
            // A new build checks queue capacity only. When paid building is possible it is
            // reported as CanChargeBuild, even if a free slot also exists.
            if (this.CanBuildByFacilityQueueLimit())
            {
                if (this.CanChargeBuild())
                {
                    buildState = BuildStates.CanChargeBuild;
                }
                else
                {
                    buildState = BuildStates.CanFreeBuild;
                }
            }
            else
            {
                buildState = BuildStates.IsBuildQueueMax;
            }
        }

        this.BuildState = buildState;
        // True only for exactly CanChargeBuild or CanFreeBuild. IsDestroying, IsBuildQueueMax and
        // IsLevelMax all give false.
        this.CanBuildFacility = this.CanBuildByFacilityQueueLimit() && (this.BuildState == BuildStates.CanChargeBuild || this.BuildState == BuildStates.CanFreeBuild);
    }

    /// <summary>
    /// 施設の状態を返す
    /// </summary>
    /// <param name="facility"></param>
    /// <param name="cityModel"></param>
    /// <returns></returns>
    private BuildStates GetBuildState(Facility facility, CityModel cityModel)
    {
        BuildStates buildState = BuildStates.None;

        if (this.CanBuildByFacilityQueueLimit())
        {
            if (this.CanChargeBuild())
            {
                buildState = BuildStates.CanChargeBuild;
            }
            else
            {
                buildState = BuildStates.CanFreeBuild;
            }
        }
        else
        {
            buildState = BuildStates.IsBuildQueueMax;
        }

        // Demolition in progress on this panel overrides whatever the queue check decided.
        if(cityModel.FacilityQueue.CheckDestroying(facility.VillageId,facility.PanelId))
        {
            buildState = BuildStates.IsDestroying;
        }

        return buildState;
    }

    /// <summary>
    /// 施設のカジリティーキュー数をチェックする
    /// </summary>
    /// <returns></returns>
    public bool CanBuildByFacilityQueueLimit()
    {
        CityModel cityModel = GameModel.Current.City;

        // Capacity exists when a free build slot remains or paid building is possible.
        bool isFreeBuild = cityModel.FacilityQueue.CheckBuildOrExtendByFree(GameModel.Current.WorldMap.Village.CurrentVillageId);

        return isFreeBuild || this.CanChargeBuild();
    }

    private bool CanChargeBuild()
    {
        // Uses the rebuild target's level master when CanRebuild is set.
        return this.CanRebuild ? this.CanChargeBuild(this.RebuildFacilityLevelMaster) : this.CanChargeBuild(this.CurrentFacilityLevelMaster);
    }

    private bool CanChargeBuild(FacilityLevelMaster levelMaster)
    {
        CityModel cityModel = GameModel.Current.City;

        bool isCharge = cityModel.FacilityQueue.CheckBuildOrExtendByCharge(GameModel.Current.WorldMap.Village.CurrentVillageId);

        ChargeItemMaster chargeMaster = GameModel.Current.Master.GetChargeMaster(ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_QUEUE);

        // Paid building also needs the add-queue charge item to exist and be on sale, and a level
        // master to be present.
        return isCharge && chargeMaster != null && chargeMaster.IsSold && levelMaster != null;
    }

    private void CheckIsFirstBuildAndIsCurrentBuilding(Facility facility)
    {
        CityModel cityModel = GameModel.Current.City;

        bool isFirstBuild = false;
        bool isCurrentBuilding = false;

        List<QueueFacility> queueList = cityModel.FacilityQueue.GetBuildItem(GameModel.Current.WorldMap.Village.CurrentVillageId);

        // An empty queue counts as a first build even when facility is null. A non-empty queue
        // with no entry on this panel leaves both flags false.
        if(queueList.Count > 0)
        {
            if(facility == null)
            {
                isFirstBuild = false;
            }
            else
            {
                foreach(var queue in queueList)
                {
                    // Only the first queue entry on the same panel is used.
                    if(queue.PanelId == this.CurrentFacility.PanelId)
                    {
                        isFirstBuild = cityModel.FacilityQueue.CheckIsFirstBuild(queue.QueueId);
                        isCurrentBuilding = queue.IsBuildItem;
                        break;
                    }
                }
            }
        }
        else
        {
            isFirstBuild = true;
        }

        this.IsFirstBuild = isFirstBuild;
        this.IsCurrentBuilding = isCurrentBuilding;
    }

    /// <summary>
    /// 各資源が建造・拡張できるかをチェック
    /// </summary>
    /// <param name="resources"></param>
    /// <returns></returns>
    public bool CheckSufficiency(ResourceStatus resources)
    {
        // Must follow CheckCanBuild, since the masters it compares against come from there.
        return this.CanRebuild ? checkSufficiency(resources, this.RebuildFacilityMaster, this.RebuildFacilityLevelMaster) :
            this.checkSufficiency(resources, this.CurrentFacilityMaster, this.CurrentFacilityLevelMaster);
    }

    /// <summary>
    /// 各資源が建造・拡張できるかをチェック
    /// </summary>
    /// <param name="resources"></param>
    /// <returns></returns>
    private bool checkSufficiency(ResourceStatus resources, FacilityMaster master, FacilityLevelMaster levelMaser)
    {
        // Falls back to the level 1 entry when no level master was chosen, for example on the
        // IsLevelMax path. The result is also stored in IsSufficientResources.
        if (levelMaser == null && master != null)
            levelMaser = master.FacilityLevelMst.Find(x => x.Level == 1);

        this.IsSufficientResources = resources.CheckSufficiency(levelMaser.BuildCost.Mana, levelMaser.BuildCost.Money, levelMaser.BuildCost.Crystal);

        return this.IsSufficientResources;
    }


    /// <summary>
    /// Set by CheckCanBuild when a maxed facility has a rebuild target; it redirects the charge and
    /// resource checks to the rebuild masters.
    /// </summary>
    public bool CanRebuild
    {
        get;
        private set;
    }

}
