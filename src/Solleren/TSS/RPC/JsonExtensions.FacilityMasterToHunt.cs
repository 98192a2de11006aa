/*
 * Converts game data models to and from LitJson JsonData trees, as one part of the partial
 * JsonExtensions class. Each model type gets the same set of extension methods. ToJson returns the
 * model's ToString text, or the literal "null" for a null model. ToJsonData parses that same text
 * back into a JsonData tree, so ToString must emit valid JSON. A list overload passes each element
 * through the single-item ToJsonData. Reading goes the other way through the Create overloads: the
 * static type of an unused dummy argument picks the target type, each known key is copied into a
 * new model, and nested models and lists are read by calling Create again with a typed null.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
  ///<summary>
  ///	Json拡張用クラス
  ///</summary>
  public static partial class JsonExtensions
  {
    /// <summary>
    /// Returns the literal text "null" for a null item, so the result is always a JSON token.
    /// Otherwise the output is exactly what FacilityLevelMaster.ToString produces, with no further
    /// formatting here.
    /// </summary>
    public static string ToJson(this FacilityLevelMaster item)
    {
      return item == null ? "null" : item.ToString();
    }

    /// <summary>
    /// Round-trips through text: the item's ToString output is parsed by JsonMapper.ToObject into a
    /// new JsonData tree. Unlike ToJson there is no null branch, so item must not be null.
    /// </summary>
    public static JsonData ToJsonData(this FacilityLevelMaster item)
    {
      return JsonMapper.ToObject(item.ToString());
    }

    /// <summary>
    /// Passes the single-item ToJsonData above as the selector to the list helper, so every element
    /// goes through the same ToString-then-parse route and none may be null.
    /// </summary>
    public static JsonData ToJsonData(this IEnumerable<FacilityLevelMaster> list)
    {
      return list.ToJsonData(x => x.ToJsonData());
    }

    /// <summary>
    /// Builds a FacilityLevelMaster from a JSON object. The dummy argument is never read; it lets
    /// callers pick this overload by passing a typed null, as the list overload below does. Returns
    /// null when the input is null or is not an object, for example an array or a number.
    /// </summary>
    public static FacilityLevelMaster Create(this JsonData jsonData, FacilityLevelMaster dummy)
    {
      if (jsonData == null || !jsonData.IsObject)
      {
        return null;
      }

      // Every key is optional. TryGetValue gates each assignment, so a missing key leaves that
      // property at whatever the FacilityLevelMaster constructor gives it.
      var result = new FacilityLevelMaster();
      JsonData jsonFacility_id;
      if (jsonData.TryGetValue(@"facility_id", out jsonFacility_id))
      {
        result.FacilityId = (int)jsonFacility_id;
      }
      JsonData jsonLevel;
      if (jsonData.TryGetValue(@"level", out jsonLevel))
      {
        result.Level = (int)jsonLevel;
      }
      JsonData jsonBuild_cost;
      if (jsonData.TryGetValue(@"build_cost", out jsonBuild_cost))
      {
        // build_cost is a nested object. The typed null picks the ResourceSet overload of Create,
        // defined elsewhere in this partial class, and that overload decides what a non-object
        // value yields.
        result.BuildCost = jsonBuild_cost.Create((ResourceSet)null);
      }
      JsonData jsonPopulation;
      if (jsonData.TryGetValue(@"population", out jsonPopulation))
      {
        result.Population = (int)jsonPopulation;
      }
      JsonData jsonTime_required;
      if (jsonData.TryGetValue(@"time_required", out jsonTime_required))
      {
        result.TimeRequired = (int)jsonTime_required;
      }
      JsonData jsonBonus;
      if (jsonData.TryGetValue(@"bonus", out jsonBonus))
      {
        result.Bonus = (string)jsonBonus;
      }
      JsonData jsonValue;
      // The number may arrive as a JSON float or as an integer. A float such as 1.5 passes
      // IsDouble and takes the double cast. An integer such as 3 fails IsDouble and takes the int
      // cast instead.
      if (jsonData.TryGetValue(@"value", out jsonValue))
      {
        if (jsonValue != null && jsonValue.IsDouble)
        {
          result.Value = (double)jsonValue;
        }
        else
        {
          result.Value = (int)jsonValue;
        }
      }
      return result;
    }

    /// <summary>
    /// Maps a JSON array to a list by calling the object Create on each element in array order. A
    /// null or non-array input returns null rather than an empty list, while an empty array returns
    /// an empty list. An element that is not an object becomes a null entry, so the list length
    /// always equals the array length.
    /// </summary>
    public static List<FacilityLevelMaster> Create(this JsonData jsonData, List<FacilityLevelMaster> dummy)
    {
      if (jsonData == null || !jsonData.IsArray)
      {
        return null;
      }

      var result = new List<FacilityLevelMaster>();
      for (var i = 0; i < jsonData.Count; i++)
      {
        result.Add(jsonData[i].Create((FacilityLevelMaster)null));
      }
      return result;
    }
    /// <summary>
    /// Same null-to-"null" rule as the FacilityLevelMaster ToJson; otherwise the output is
    /// FacilityMaster.ToString.
    /// </summary>
    public static string ToJson(this FacilityMaster item)
    {
      return item == null ? "null" : item.ToString();
    }

    /// <summary>
    /// Parses FacilityMaster.ToString output with JsonMapper.ToObject; item must not be null.
    /// </summary>
    public static JsonData ToJsonData(this FacilityMaster item)
    {
      return JsonMapper.ToObject(item.ToString());
    }

    public static JsonData ToJsonData(this IEnumerable<FacilityMaster> list)
    {
      return list.ToJsonData(x => x.ToJsonData());
    }

    /// <summary>
    /// Reads a FacilityMaster object, including two nested lists: dependency groups and the
    /// per-level rows handled by the FacilityLevelMaster Create overloads above. Null or non-object
    /// input returns null.
    /// </summary>
    public static FacilityMaster Create(this JsonData jsonData, FacilityMaster dummy)
    {
      if (jsonData == null || !jsonData.IsObject)
      {
        return null;
      }

      var result = new FacilityMaster();
      JsonData jsonFacility_id;
      if (jsonData.TryGetValue(@"facility_id", out jsonFacility_id))
      {
        result.FacilityId = (int)jsonFacility_id;
      }
      JsonData jsonFacility_name;
      if (jsonData.TryGetValue(@"facility_name", out jsonFacility_name))
      {
        result.FacilityName = (string)jsonFacility_name;
      }
      JsonData jsonGroup_id;
      // group_id is nullable. When the key is present its node is cast to int?. When the key is
      // absent, the else branch writes null explicitly instead of leaving the constructor value.
      if (jsonData.TryGetValue(@"group_id", out jsonGroup_id))
      {
        result.GroupId = (int?)jsonGroup_id;
      }
      else
      {
        result.GroupId = null;
      }
      JsonData jsonMax_level;
      if (jsonData.TryGetValue(@"max_level", out jsonMax_level))
      {
        result.MaxLevel = (int)jsonMax_level;
      }
      JsonData jsonMax_count;
      if (jsonData.TryGetValue(@"max_count", out jsonMax_count))
      {
        result.MaxCount = (int)jsonMax_count;
      }
      JsonData jsonRebuild_facility_id;
      // Same present-or-null handling as group_id: a missing rebuild_facility_id always ends as
      // null.
      if (jsonData.TryGetValue(@"rebuild_facility_id", out jsonRebuild_facility_id))
      {
        result.RebuildFacilityId = (int?)jsonRebuild_facility_id;
      }
      else
      {
        result.RebuildFacilityId = null;
      }
      JsonData jsonComment;
      if (jsonData.TryGetValue(@"comment", out jsonComment))
      {
        result.Comment = (string)jsonComment;
      }
      JsonData jsonDisplay_order;
      if (jsonData.TryGetValue(@"display_order", out jsonDisplay_order))
      {
        result.DisplayOrder = (int)jsonDisplay_order;
      }
      JsonData jsonCan_build_home;
      // The bool flags from here on are set only when their key exists. A missing flag keeps the
      // constructor's value, because this method does not force it to false.
      if (jsonData.TryGetValue(@"can_build_home", out jsonCan_build_home))
      {
        result.CanBuildHome = (bool)jsonCan_build_home;
      }
      JsonData jsonCan_build_base;
      if (jsonData.TryGetValue(@"can_build_base", out jsonCan_build_base))
      {
        result.CanBuildBase = (bool)jsonCan_build_base;
      }
      JsonData jsonIn_build_menu;
      if (jsonData.TryGetValue(@"in_build_menu", out jsonIn_build_menu))
      {
        result.InBuildMenu = (bool)jsonIn_build_menu;
      }
      JsonData jsonIs_material;
      if (jsonData.TryGetValue(@"is_material", out jsonIs_material))
      {
        result.IsMaterial = (bool)jsonIs_material;
      }
      JsonData jsonShould_reload;
      if (jsonData.TryGetValue(@"should_reload", out jsonShould_reload))
      {
        result.ShouldReload = (bool)jsonShould_reload;
      }
      JsonData jsonDependence_facility_group_mst;
      // A missing dependence_facility_group_mst key sets the list to null. A key that is present
      // but holds a non-array value also yields null, through the list Create for
      // DependenceFacilityMasterGroup.
      if (jsonData.TryGetValue(@"dependence_facility_group_mst", out jsonDependence_facility_group_mst))
      {
        result.DependenceFacilityGroupMst = jsonDependence_facility_group_mst.Create((List<DependenceFacilityMasterGroup>)null);
      }
      else
      {
        result.DependenceFacilityGroupMst = null;
      }
      JsonData jsonFacility_level_mst;
      // Reuses the FacilityLevelMaster list Create defined above. Unlike the dependence list, a
      // missing facility_level_mst key leaves the property untouched instead of setting it to
      // null.
      if (jsonData.TryGetValue(@"facility_level_mst", out jsonFacility_level_mst))
      {
        result.FacilityLevelMst = jsonFacility_level_mst.Create((List<FacilityLevelMaster>)null);
      }
      return result;
    }

    /// <summary>
    /// Same array-to-list mapping as the FacilityLevelMaster list Create: non-array input gives
    /// null, and non-object elements give null entries.
    /// </summary>
    public static List<FacilityMaster> Create(this JsonData jsonData, List<FacilityMaster> dummy)
    {
      if (jsonData == null || !jsonData.IsArray)
      {
        return null;
      }

      var result = new List<FacilityMaster>();
      for (var i = 0; i < jsonData.Count; i++)
      {
        result.Add(jsonData[i].Create((FacilityMaster)null));
      }
      return result;
    }
    /// <summary>
    /// Returns "null" for a null Fame, otherwise Fame.ToString.
    /// </summary>
    public static string ToJson(this Fame item)
    {
      return item == null ? "null" : item.ToString();
    }

    /// <summary>
    /// Parses Fame.ToString output into JsonData; item must not be null.
    /// </summary>
    public static JsonData ToJsonData(this Fame item)
    {
      return JsonMapper.ToObject(item.ToString());
    }

    public static JsonData ToJsonData(this IEnumerable<Fame> list)
    {
      return list.ToJsonData(x => x.ToJsonData());
    }

    /// <summary>
    /// Reads a Fame object whose current and total may each be a float or an integer.
    /// latest_update_time is stored as the raw string and is not parsed into a time value here.
    /// </summary>
    public static Fame Create(this JsonData jsonData, Fame dummy)
    {
      if (jsonData == null || !jsonData.IsObject)
      {
        return null;
      }

      var result = new Fame();
      JsonData jsonCurrent;
      if (jsonData.TryGetValue(@"current", out jsonCurrent))
      {
        // IsDouble chooses the cast. For example, 12.5 is read as a double, while 12 fails
        // IsDouble and goes through the int cast.
        if (jsonCurrent != null && jsonCurrent.IsDouble)
        {
          result.Current = (double)jsonCurrent;
        }
        else
        {
          result.Current = (int)jsonCurrent;
        }
      }
      JsonData jsonTotal;
      if (jsonData.TryGetValue(@"total", out jsonTotal))
      {
        // Same float-or-integer split as current, applied separately, so current and total may
        // differ in JSON number type.
        if (jsonTotal != null && jsonTotal.IsDouble)
        {
          result.Total = (double)jsonTotal;
        }
        else
        {
          result.Total = (int)jsonTotal;
        }
      }
      JsonData jsonLatest_update_time;
      if (jsonData.TryGetValue(@"latest_update_time", out jsonLatest_update_time))
      {
        result.LatestUpdateTime = (string)jsonLatest_update_time;
      }
      return result;
    }

    /// <summary>
    /// Array-to-list mapping for Fame, with the same null and element rules as the other list
    /// Create overloads.
    /// </summary>
    public static List<Fame> Create(this JsonData jsonData, List<Fame> dummy)
    {
      if (jsonData == null || !jsonData.IsArray)
      {
        return null;
      }

      var result = new List<Fame>();
      for (var i = 0; i < jsonData.Count; i++)
      {
        result.Add(jsonData[i].Create((Fame)null));
      }
      return result;
    }
    public static string ToJson(this FilterMasters item)
    {
      return item == null ? "null" : item.ToString();
    }

    public static JsonData ToJsonData(this FilterMasters item)
    {
      return JsonMapper.ToObject(item.ToString());
    }

    public static JsonData ToJsonData(this IEnumerable<FilterMasters> list)
    {
      return list.ToJsonData(x => x.ToJsonData());
    }

    /// <summary>
    /// Holds two typed lists. Each is read through its own list Create overload, chosen by the
    /// typed null argument. A missing key leaves that list at its constructor value.
    /// </summary>
    public static FilterMasters Create(this JsonData jsonData, FilterMasters dummy)
    {
      if (jsonData == null || !jsonData.IsObject)
      {
        return null;
      }

      var result = new FilterMasters();
      JsonData jsonSkill_filter_type_master;
      if (jsonData.TryGetValue(@"skill_filter_type_master", out jsonSkill_filter_type_master))
      {
        result.SkillFilterTypeMaster = jsonSkill_filter_type_master.Create((List<SkillFilterTypeMaster>)null);
      }
      JsonData jsonCard_assist_ability_filter_type_master;
      if (jsonData.TryGetValue(@"card_assist_ability_filter_type_master", out jsonCard_assist_ability_filter_type_master))
      {
        result.CardAssistAbilityFilterTypeMaster = jsonCard_assist_ability_filter_type_master.Create((List<CardAssistAbilityFilterTypeMaster>)null);
      }
      return result;
    }

    /// <summary>
    /// Array-to-list mapping for FilterMasters, with non-array input giving null.
    /// </summary>
    public static List<FilterMasters> Create(this JsonData jsonData, List<FilterMasters> dummy)
    {
      if (jsonData == null || !jsonData.IsArray)
      {
        return null;
      }

      var result = new List<FilterMasters>();
      for (var i = 0; i < jsonData.Count; i++)
      {
        result.Add(jsonData[i].Create((FilterMasters)null));
      }
      return result;
    }
    public static string ToJson(this FormationMaster item)
    {
      return item == null ? "null" : item.ToString();
    }

    public static JsonData ToJsonData(this FormationMaster item)
    {
      return JsonMapper.ToObject(item.ToString());
    }

    public static JsonData ToJsonData(this IEnumerable<FormationMaster> list)
    {
      return list.ToJsonData(x => x.ToJsonData());
    }

    /// <summary>
    /// Starts a three-level tree: a formation holds positions, and each position holds ratio
    /// entries. The FormationPosition and FormationRatio overloads below read the lower levels.
    /// </summary>
    public static FormationMaster Create(this JsonData jsonData, FormationMaster dummy)
    {
      if (jsonData == null || !jsonData.IsObject)
      {
        return null;
      }

      var result = new FormationMaster();
      JsonData jsonFormation_id;
      if (jsonData.TryGetValue(@"formation_id", out jsonFormation_id))
      {
        result.FormationId = (int)jsonFormation_id;
      }
      JsonData jsonFormation_name;
      if (jsonData.TryGetValue(@"formation_name", out jsonFormation_name))
      {
        result.FormationName = (string)jsonFormation_name;
      }
      JsonData jsonFormation_positions;
      if (jsonData.TryGetValue(@"formation_positions", out jsonFormation_positions))
      {
        // The typed null picks the FormationPosition list overload below, which in turn calls the
        // FormationRatio overloads for each position.
        result.FormationPositions = jsonFormation_positions.Create((List<FormationPosition>)null);
      }
      return result;
    }

    /// <summary>
    /// Array-to-list mapping for FormationMaster; non-object elements become null entries.
    /// </summary>
    public static List<FormationMaster> Create(this JsonData jsonData, List<FormationMaster> dummy)
    {
      if (jsonData == null || !jsonData.IsArray)
      {
        return null;
      }

      var result = new List<FormationMaster>();
      for (var i = 0; i < jsonData.Count; i++)
      {
        result.Add(jsonData[i].Create((FormationMaster)null));
      }
      return result;
    }
    public static string ToJson(this FormationPosition item)
    {
      return item == null ? "null" : item.ToString();
    }

    public static JsonData ToJsonData(this FormationPosition item)
    {
      return JsonMapper.ToObject(item.ToString());
    }

    public static JsonData ToJsonData(this IEnumerable<FormationPosition> list)
    {
      return list.ToJsonData(x => x.ToJsonData());
    }

    /// <summary>
    /// Reads one position: an integer id and its list of ratio entries. A missing position_ratio
    /// key leaves that list unset.
    /// </summary>
    public static FormationPosition Create(this JsonData jsonData, FormationPosition dummy)
    {
      if (jsonData == null || !jsonData.IsObject)
      {
        return null;
      }

      var result = new FormationPosition();
      JsonData jsonPosition_id;
      if (jsonData.TryGetValue(@"position_id", out jsonPosition_id))
      {
        result.PositionId = (int)jsonPosition_id;
      }
      JsonData jsonPosition_ratio;
      if (jsonData.TryGetValue(@"position_ratio", out jsonPosition_ratio))
      {
        result.PositionRatio = jsonPosition_ratio.Create((List<FormationRatio>)null);
      }
      return result;
    }

    /// <summary>
    /// Array-to-list mapping for FormationPosition, used by the FormationMaster Create above.
    /// </summary>
    public static List<FormationPosition> Create(this JsonData jsonData, List<FormationPosition> dummy)
    {
      if (jsonData == null || !jsonData.IsArray)
      {
        return null;
      }

      var result = new List<FormationPosition>();
      for (var i = 0; i < jsonData.Count; i++)
      {
        result.Add(jsonData[i].Create((FormationPosition)null));
      }
      return result;
    }
    public static string ToJson(this FormationRatio item)
    {
      return item == null ? "null" : item.ToString();
    }

    public static JsonData ToJsonData(this FormationRatio item)
    {
      return JsonMapper.ToObject(item.ToString());
    }

    public static JsonData ToJsonData(this IEnumerable<FormationRatio> list)
    {
      return list.ToJsonData(x => x.ToJsonData());
    }

    /// <summary>
    /// Reads one ratio entry. influence is always cast to int, while status accepts either a float
    /// or an integer.
    /// </summary>
    public static FormationRatio Create(this JsonData jsonData, FormationRatio dummy)
    {
      if (jsonData == null || !jsonData.IsObject)
      {
        return null;
      }

      var result = new FormationRatio();
      JsonData jsonParameter_name;
      if (jsonData.TryGetValue(@"parameter_name", out jsonParameter_name))
      {
        result.ParameterName = (string)jsonParameter_name;
      }
      JsonData jsonInfluence;
      if (jsonData.TryGetValue(@"influence", out jsonInfluence))
      {
        result.Influence = (int)jsonInfluence;
      }
      JsonData jsonStatus;
      if (jsonData.TryGetValue(@"status", out jsonStatus))
      {
        // Only status gets the float check; an influence value that is a JSON float still goes
        // through the plain int cast.
        if (jsonStatus != null && jsonStatus.IsDouble)
        {
          result.Status = (double)jsonStatus;
        }
        else
        {
          result.Status = (int)jsonStatus;
        }
      }
      return result;
    }

    /// <summary>
    /// Array-to-list mapping for FormationRatio, used by the FormationPosition Create above.
    /// </summary>
    public static List<FormationRatio> Create(this JsonData jsonData, List<FormationRatio> dummy)
    {
      if (jsonData == null || !jsonData.IsArray)
      {
        return null;
      }

      var result = new List<FormationRatio>();
      for (var i = 0; i < jsonData.Count; i++)
      {
        result.Add(jsonData[i].Create((FormationRatio)null));
      }
      return result;
    }
    public static string ToJson(this GameWorld item)
    {
      return item == null ? "null" : item.ToString();
    }

    public static JsonData ToJsonData(this GameWorld item)
    {
      return JsonMapper.ToObject(item.ToString());
    }

    public static JsonData ToJsonData(this IEnumerable<GameWorld> list)
    {
      return list.ToJsonData(x => x.ToJsonData());
    }

    /// <summary>
    /// Reads a world description with many optional fields. Three string fields, three bool? fields
    /// and the world id list are set to null when their key is missing. The remaining fields keep
    /// their constructor values when absent.
    /// </summary>
    public static GameWorld Create(this JsonData jsonData, GameWorld dummy)
    {
      if (jsonData == null || !jsonData.IsObject)
      {
        return null;
      }

      var result = new GameWorld();
      JsonData jsonWorld_id;
      if (jsonData.TryGetValue(@"world_id", out jsonWorld_id))
      {
        result.WorldId = (int)jsonWorld_id;
      }
      JsonData jsonWorld_name;
      if (jsonData.TryGetValue(@"world_name", out jsonWorld_name))
      {
        result.WorldName = (string)jsonWorld_name;
      }
      JsonData jsonWorld_comment;
      if (jsonData.TryGetValue(@"world_comment", out jsonWorld_comment))
      {
        result.WorldComment = (string)jsonWorld_comment;
      }
      JsonData jsonBase_url;
      if (jsonData.TryGetValue(@"base_url", out jsonBase_url))
      {
        result.BaseUrl = (string)jsonBase_url;
      }
      JsonData jsonAsset_url;
      if (jsonData.TryGetValue(@"asset_url", out jsonAsset_url))
      {
        result.AssetUrl = (string)jsonAsset_url;
      }
      JsonData jsonGame_version;
      if (jsonData.TryGetValue(@"game_version", out jsonGame_version))
      {
        result.GameVersion = (string)jsonGame_version;
      }
      JsonData jsonWorld_period;
      if (jsonData.TryGetValue(@"world_period", out jsonWorld_period))
      {
        result.WorldPeriod = (string)jsonWorld_period;
      }
      JsonData jsonCurrent_flg;
      if (jsonData.TryGetValue(@"current_flg", out jsonCurrent_flg))
      {
        result.CurrentFlg = (bool)jsonCurrent_flg;
      }
      JsonData jsonBefore_regist_flg;
      if (jsonData.TryGetValue(@"before_regist_flg", out jsonBefore_regist_flg))
      {
        result.BeforeRegistFlg = (bool)jsonBefore_regist_flg;
      }
      JsonData jsonRegist_flg;
      if (jsonData.TryGetValue(@"regist_flg", out jsonRegist_flg))
      {
        result.RegistFlg = (bool)jsonRegist_flg;
      }
      JsonData jsonRecommended_world_flg;
      if (jsonData.TryGetValue(@"recommended_world_flg", out jsonRecommended_world_flg))
      {
        result.RecommendedWorldFlg = (bool)jsonRecommended_world_flg;
      }
      JsonData jsonIs_max_regist_count;
      if (jsonData.TryGetValue(@"is_max_regist_count", out jsonIs_max_regist_count))
      {
        result.IsMaxRegistCount = (bool)jsonIs_max_regist_count;
      }
      JsonData jsonTaking_over_flg;
      if (jsonData.TryGetValue(@"taking_over_flg", out jsonTaking_over_flg))
      {
        result.TakingOverFlg = (bool)jsonTaking_over_flg;
      }
      JsonData jsonSplit_union_world_ids;
      if (jsonData.TryGetValue(@"split_union_world_ids", out jsonSplit_union_world_ids))
      {
        // If the key is present but its node is null, this check skips the assignment and the
        // property keeps its constructor value. That differs from the missing-key case, which sets
        // null.
        if (jsonSplit_union_world_ids != null)
        {
          // No list Create overload handles this field. The node is serialised back to JSON text
          // and mapped by JsonMapper.ToObject into a typed List<int?>.
          result.SplitUnionWorldIds = JsonMapper.ToObject<List<int?>>(jsonSplit_union_world_ids.ToJson());
        }
      }
      else
      {
        result.SplitUnionWorldIds = null;
      }
      JsonData jsonHas_taken_over_to_other_split_world;
      if (jsonData.TryGetValue(@"has_taken_over_to_other_split_world", out jsonHas_taken_over_to_other_split_world))
      {
        // The bool? cast is used only when the key exists; otherwise the else branch stores null.
        // The same pattern repeats for the later bool? fields.
        result.HasTakenOverToOtherSplitWorld = (bool?)jsonHas_taken_over_to_other_split_world;
      }
      else
      {
        result.HasTakenOverToOtherSplitWorld = null;
      }
      JsonData jsonUses_legion;
      if (jsonData.TryGetValue(@"uses_legion", out jsonUses_legion))
      {
        result.UsesLegion = (bool)jsonUses_legion;
      }
      JsonData jsonMaster_version;
      if (jsonData.TryGetValue(@"master_version", out jsonMaster_version))
      {
        // master_version is a nested object read through the MasterVersion overload of Create.
        result.MasterVersion = jsonMaster_version.Create((MasterVersion)null);
      }
      JsonData jsonWorld_end_date;
      if (jsonData.TryGetValue(@"world_end_date", out jsonWorld_end_date))
      {
        // world_end_date is stored as the raw string; this method does no date parsing.
        result.WorldEndDate = (string)jsonWorld_end_date;
      }
      JsonData jsonIs_world_end_date_visible;
      if (jsonData.TryGetValue(@"is_world_end_date_visible", out jsonIs_world_end_date_visible))
      {
        result.IsWorldEndDateVisible = (bool)jsonIs_world_end_date_visible;
      }
      JsonData jsonReason_for_deletion;
      if (jsonData.TryGetValue(@"reason_for_deletion", out jsonReason_for_deletion))
      {
        // reason_for_deletion and the two message strings that follow are set to null when absent,
        // unlike world_name and the other plain strings above.
        result.ReasonForDeletion = (string)jsonReason_for_deletion;
      }
      else
      {
        result.ReasonForDeletion = null;
      }
      JsonData jsonMaintenance_comment;
      if (jsonData.TryGetValue(@"maintenance_comment", out jsonMaintenance_comment))
      {
        result.MaintenanceComment = (string)jsonMaintenance_comment;
      }
      else
      {
        result.MaintenanceComment = null;
      }
      JsonData jsonIs_yabage_transfer_world;
      if (jsonData.TryGetValue(@"is_yabage_transfer_world", out jsonIs_yabage_transfer_world))
      {
        result.IsYabageTransferWorld = (bool?)jsonIs_yabage_transfer_world;
      }
      else
      {
        result.IsYabageTransferWorld = null;
      }
      JsonData jsonYabage_transfer_error_message;
      if (jsonData.TryGetValue(@"yabage_transfer_error_message", out jsonYabage_transfer_error_message))
      {
        result.YabageTransferErrorMessage = (string)jsonYabage_transfer_error_message;
      }
      else
      {
        result.YabageTransferErrorMessage = null;
      }
      JsonData jsonCan_invite;
      if (jsonData.TryGetValue(@"can_invite", out jsonCan_invite))
      {
        result.CanInvite = (bool)jsonCan_invite;
      }
      JsonData jsonTime_per_fame;
      if (jsonData.TryGetValue(@"time_per_fame", out jsonTime_per_fame))
      {
        // time_per_fame is read with the plain int cast, with no float check.
        result.TimePerFame = (int)jsonTime_per_fame;
      }
      JsonData jsonIs_pre_open_limited_mode;
      if (jsonData.TryGetValue(@"is_pre_open_limited_mode", out jsonIs_pre_open_limited_mode))
      {
        result.IsPreOpenLimitedMode = (bool?)jsonIs_pre_open_limited_mode;
      }
      else
      {
        result.IsPreOpenLimitedMode = null;
      }
      JsonData jsonIs_advanced_world;
      if (jsonData.TryGetValue(@"is_advanced_world", out jsonIs_advanced_world))
      {
        result.IsAdvancedWorld = (bool)jsonIs_advanced_world;
      }
      JsonData jsonCan_regist_advanced_world_flg;
      if (jsonData.TryGetValue(@"can_regist_advanced_world_flg", out jsonCan_regist_advanced_world_flg))
      {
        result.CanRegistAdvancedWorldFlg = (bool)jsonCan_regist_advanced_world_flg;
      }
      return result;
    }

    /// <summary>
    /// Array-to-list mapping for GameWorld; an empty array yields an empty list.
    /// </summary>
    public static List<GameWorld> Create(this JsonData jsonData, List<GameWorld> dummy)
    {
      if (jsonData == null || !jsonData.IsArray)
      {
        return null;
      }

      var result = new List<GameWorld>();
      for (var i = 0; i < jsonData.Count; i++)
      {
        result.Add(jsonData[i].Create((GameWorld)null));
      }
      return result;
    }
    public static string ToJson(this GoldLotInfo item)
    {
      return item == null ? "null" : item.ToString();
    }

    public static JsonData ToJsonData(this GoldLotInfo item)
    {
      return JsonMapper.ToObject(item.ToString());
    }

    public static JsonData ToJsonData(this IEnumerable<GoldLotInfo> list)
    {
      return list.ToJsonData(x => x.ToJsonData());
    }

    /// <summary>
    /// Reads lot settings that come as two groups of the same shape: a base group and a continue_
    /// group. Each group has a ticket count, a TicketLotType, a low-cost limit count and a list of
    /// Lot entries, and the two groups are read independently.
    /// </summary>
    public static GoldLotInfo Create(this JsonData jsonData, GoldLotInfo dummy)
    {
      if (jsonData == null || !jsonData.IsObject)
      {
        return null;
      }

      var result = new GoldLotInfo();
      JsonData jsonLot_group_id;
      if (jsonData.TryGetValue(@"lot_group_id", out jsonLot_group_id))
      {
        result.LotGroupId = (int)jsonLot_group_id;
      }
      JsonData jsonImage_url;
      if (jsonData.TryGetValue(@"image_url", out jsonImage_url))
      {
        result.ImageUrl = (string)jsonImage_url;
      }
      JsonData jsonGold_ticket;
      if (jsonData.TryGetValue(@"gold_ticket", out jsonGold_ticket))
      {
        result.GoldTicket = (int)jsonGold_ticket;
      }
      JsonData jsonTicket_lot_type;
      if (jsonData.TryGetValue(@"ticket_lot_type", out jsonTicket_lot_type))
      {
        // The TicketLotType.Gold argument picks the TicketLotType overload of Create. How that
        // value affects the result is decided inside that overload.
        result.TicketLotType = jsonTicket_lot_type.Create(TicketLotType.Gold);
      }
      JsonData jsonLow_cost_limit_count;
      if (jsonData.TryGetValue(@"low_cost_limit_count", out jsonLow_cost_limit_count))
      {
        result.LowCostLimitCount = (int)jsonLow_cost_limit_count;
      }
      JsonData jsonLot;
      if (jsonData.TryGetValue(@"lot", out jsonLot))
      {
        result.Lot = jsonLot.Create((List<Lot>)null);
      }
      JsonData jsonContinue_gold_ticket;
      if (jsonData.TryGetValue(@"continue_gold_ticket", out jsonContinue_gold_ticket))
      {
        result.ContinueGoldTicket = (int)jsonContinue_gold_ticket;
      }
      JsonData jsonContinue_ticket_lot_type;
      if (jsonData.TryGetValue(@"continue_ticket_lot_type", out jsonContinue_ticket_lot_type))
      {
        // The continue_ group uses the same TicketLotType overload and argument as the base group
        // above.
        result.ContinueTicketLotType = jsonContinue_ticket_lot_type.Create(TicketLotType.Gold);
      }
      JsonData jsonContinue_low_cost_limit_count;
      if (jsonData.TryGetValue(@"continue_low_cost_limit_count", out jsonContinue_low_cost_limit_count))
      {
        result.ContinueLowCostLimitCount = (int)jsonContinue_low_cost_limit_count;
      }
      JsonData jsonContinue_lot;
      if (jsonData.TryGetValue(@"continue_lot", out jsonContinue_lot))
      {
        result.ContinueLot = jsonContinue_lot.Create((List<Lot>)null);
      }
      return result;
    }

    /// <summary>
    /// Array-to-list mapping for GoldLotInfo.
    /// </summary>
    public static List<GoldLotInfo> Create(this JsonData jsonData, List<GoldLotInfo> dummy)
    {
      if (jsonData == null || !jsonData.IsArray)
      {
        return null;
      }

      var result = new List<GoldLotInfo>();
      for (var i = 0; i < jsonData.Count; i++)
      {
        result.Add(jsonData[i].Create((GoldLotInfo)null));
      }
      return result;
    }
    public static string ToJson(this GroupChatInfo item)
    {
      return item == null ? "null" : item.ToString();
    }

    public static JsonData ToJsonData(this GroupChatInfo item)
    {
      return JsonMapper.ToObject(item.ToString());
    }

    public static JsonData ToJsonData(this IEnumerable<GroupChatInfo> list)
    {
      return list.ToJsonData(x => x.ToJsonData());
    }

    /// <summary>
    /// Reads chat group data. The nested group_info object and the member list are read through
    /// their own Create overloads. member_list and the auto-invite flag become null when their key
    /// is missing.
    /// </summary>
    public static GroupChatInfo Create(this JsonData jsonData, GroupChatInfo dummy)
    {
      if (jsonData == null || !jsonData.IsObject)
      {
        return null;
      }

      var result = new GroupChatInfo();
      JsonData jsonGroup_info;
      if (jsonData.TryGetValue(@"group_info", out jsonGroup_info))
      {
        result.GroupInfo = jsonGroup_info.Create((ChatGroupInfo)null);
      }
      JsonData jsonBrief;
      if (jsonData.TryGetValue(@"brief", out jsonBrief))
      {
        result.Brief = (string)jsonBrief;
      }
      JsonData jsonMember_list;
      if (jsonData.TryGetValue(@"member_list", out jsonMember_list))
      {
        // Each member is read by the GroupChatMemberInfo Create below; a non-array value yields
        // null.
        result.MemberList = jsonMember_list.Create((List<GroupChatMemberInfo>)null);
      }
      else
      {
        result.MemberList = null;
      }
      JsonData jsonCreate_user_id;
      if (jsonData.TryGetValue(@"create_user_id", out jsonCreate_user_id))
      {
        result.CreateUserId = (int)jsonCreate_user_id;
      }
      JsonData jsonAuto_invite_new_member_flg;
      if (jsonData.TryGetValue(@"auto_invite_new_member_flg", out jsonAuto_invite_new_member_flg))
      {
        // auto_invite_new_member_flg is a bool?: cast when present, set to null explicitly when
        // absent.
        result.AutoInviteNewMemberFlg = (bool?)jsonAuto_invite_new_member_flg;
      }
      else
      {
        result.AutoInviteNewMemberFlg = null;
      }
      return result;
    }

    /// <summary>
    /// Array-to-list mapping for GroupChatInfo.
    /// </summary>
    public static List<GroupChatInfo> Create(this JsonData jsonData, List<GroupChatInfo> dummy)
    {
      if (jsonData == null || !jsonData.IsArray)
      {
        return null;
      }

      var result = new List<GroupChatInfo>();
      for (var i = 0; i < jsonData.Count; i++)
      {
        result.Add(jsonData[i].Create((GroupChatInfo)null));
      }
      return result;
    }
    public static string ToJson(this GroupChatMemberInfo item)
    {
      return item == null ? "null" : item.ToString();
    }

    public static JsonData ToJsonData(this GroupChatMemberInfo item)
    {
      return JsonMapper.ToObject(item.ToString());
    }

    public static JsonData ToJsonData(this IEnumerable<GroupChatMemberInfo> list)
    {
      return list.ToJsonData(x => x.ToJsonData());
    }

    /// <summary>
    /// Reads one chat member. Apart from the nested user object, every field is nullable and is set
    /// to null when its key is missing, so a caller can tell an absent home position from a zero
    /// one.
    /// </summary>
    public static GroupChatMemberInfo Create(this JsonData jsonData, GroupChatMemberInfo dummy)
    {
      if (jsonData == null || !jsonData.IsObject)
      {
        return null;
      }

      var result = new GroupChatMemberInfo();
      JsonData jsonUser;
      if (jsonData.TryGetValue(@"user", out jsonUser))
      {
        result.User = jsonUser.Create((SimpleUser)null);
      }
      JsonData jsonHome_x;
      if (jsonData.TryGetValue(@"home_x", out jsonHome_x))
      {
        result.HomeX = (int?)jsonHome_x;
      }
      else
      {
        result.HomeX = null;
      }
      JsonData jsonHome_y;
      if (jsonData.TryGetValue(@"home_y", out jsonHome_y))
      {
        result.HomeY = (int?)jsonHome_y;
      }
      else
      {
        result.HomeY = null;
      }
      JsonData jsonJoin_group;
      if (jsonData.TryGetValue(@"join_group", out jsonJoin_group))
      {
        result.JoinGroup = (bool?)jsonJoin_group;
      }
      else
      {
        result.JoinGroup = null;
      }
      JsonData jsonAlliance_post_type;
      if (jsonData.TryGetValue(@"alliance_post_type", out jsonAlliance_post_type))
      {
        // The typed null (AlliancePost?) picks a nullable-enum overload of Create. login_status
        // below follows the same pattern with LoginStatusType?.
        result.AlliancePostType = jsonAlliance_post_type.Create((AlliancePost?)null);
      }
      else
      {
        result.AlliancePostType = null;
      }
      JsonData jsonLogin_status;
      if (jsonData.TryGetValue(@"login_status", out jsonLogin_status))
      {
        result.LoginStatus = jsonLogin_status.Create((LoginStatusType?)null);
      }
      else
      {
        result.LoginStatus = null;
      }
      return result;
    }

    /// <summary>
    /// Array-to-list mapping for GroupChatMemberInfo, used by the GroupChatInfo Create above.
    /// </summary>
    public static List<GroupChatMemberInfo> Create(this JsonData jsonData, List<GroupChatMemberInfo> dummy)
    {
      if (jsonData == null || !jsonData.IsArray)
      {
        return null;
      }

      var result = new List<GroupChatMemberInfo>();
      for (var i = 0; i < jsonData.Count; i++)
      {
        result.Add(jsonData[i].Create((GroupChatMemberInfo)null));
      }
      return result;
    }
    /// <summary>
    /// Returns "null" for a null HuntDetail, otherwise its ToString text.
    /// </summary>
    public static string ToJson(this HuntDetail item)
    {
      return item == null ? "null" : item.ToString();
    }

    /// <summary>
    /// Parses HuntDetail.ToString output with JsonMapper.ToObject; item must not be null.
    /// </summary>
    public static JsonData ToJsonData(this HuntDetail item)
    {
      return JsonMapper.ToObject(item.ToString());
    }

    /// <summary>
    /// Applies the single-item ToJsonData to every element through the list helper, so every
    /// element must be non-null.
    /// </summary>
    public static JsonData ToJsonData(this IEnumerable<HuntDetail> list)
    {
      return list.ToJsonData(x => x.ToJsonData());
    }

  }
}
