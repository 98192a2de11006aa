namespace Solleren.TSS.RPC
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	#if !UNITY_5_3_OR_NEWER
	#endif
	using LitJson.Solleren;
	#if UNITY_5_3_OR_NEWER
	using UnityEngine;
	#endif

	public partial class APIDummyServer : APIInterface, IResponseRaiser
	{
		public IEnumerator BuildFacility(int villageId, int panelId, int? facilityId, bool useCp, Action<BuildFacilityResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (BuildFacilityLogic != null)
			{
				return RunWithCancellationToken(BuildFacilityLogic(new BuildFacilityRequest(){
					VillageId = villageId,
					PanelId = panelId,
					FacilityId = facilityId,
					UseCp = useCp,
					Success = (x) =>
					{
						success(x);
						JsonData mock_res = JsonMapper.ToObject(JsonExtensions.ToJson(x));
						(this as IResponseRaiser).RaiseResponded(mock_res);
					},
					Error = error == null ? ErrorHandler : error
				}), throwIfCancelRequested);
			}
			return _api.BuildFacility(villageId, panelId, facilityId, useCp, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}
		public Func<RemoveFacilityRequest, IEnumerator> RemoveFacilityLogic { get; set; }
		public IEnumerator RemoveFacility(int villageId, int panelId, Action<RemoveFacilityResponse> success)
		{
			return RemoveFacility(villageId, panelId, success, null, null, null);
		}
		public IEnumerator RemoveFacility(int villageId, int panelId, Action<RemoveFacilityResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (RemoveFacilityLogic != null)
			{
				return RunWithCancellationToken(RemoveFacilityLogic(new RemoveFacilityRequest(){
					VillageId = villageId,
					PanelId = panelId,
					Success = (x) =>
					{
						success(x);
						JsonData mock_res = JsonMapper.ToObject(JsonExtensions.ToJson(x));
						(this as IResponseRaiser).RaiseResponded(mock_res);
					},
					Error = error == null ? ErrorHandler : error
				}), throwIfCancelRequested);
			}
			return _api.RemoveFacility(villageId, panelId, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}
		public Func<CancelQueueFacilityRequest, IEnumerator> CancelQueueFacilityLogic { get; set; }
		public IEnumerator CancelQueueFacility(int queueId, Action<CancelQueueFacilityResponse> success)
		{
			return CancelQueueFacility(queueId, success, null, null, null);
		}
		public IEnumerator CancelQueueFacility(int queueId, Action<CancelQueueFacilityResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (CancelQueueFacilityLogic != null)
			{
				return RunWithCancellationToken(CancelQueueFacilityLogic(new CancelQueueFacilityRequest(){
					QueueId = queueId,
					Success = (x) =>
					{
						success(x);
						JsonData mock_res = JsonMapper.ToObject(JsonExtensions.ToJson(x));
						(this as IResponseRaiser).RaiseResponded(mock_res);
					},
					Error = error == null ? ErrorHandler : error
				}), throwIfCancelRequested);
			}
			return _api.CancelQueueFacility(queueId, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}
		public Func<ReturnTroopsNowRequest, IEnumerator> ReturnTroopsNowLogic { get; set; }
		public IEnumerator ReturnTroopsNow(int queueId, Action<ReturnTroopsNowResponse> success)
		{
			return ReturnTroopsNow(queueId, success, null, null, null);
		}
		public IEnumerator ReturnTroopsNow(int queueId, Action<ReturnTroopsNowResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (ReturnTroopsNowLogic != null)
			{
				return RunWithCancellationToken(ReturnTroopsNowLogic(new ReturnTroopsNowRequest(){
					QueueId = queueId,
					Success = (x) =>
					{
						success(x);
						JsonData mock_res = JsonMapper.ToObject(JsonExtensions.ToJson(x));
						(this as IResponseRaiser).RaiseResponded(mock_res);
					},
					Error = error == null ? ErrorHandler : error
				}), throwIfCancelRequested);
			}
			return _api.ReturnTroopsNow(queueId, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}
		public Func<ReturnWarTroopsNowRequest, IEnumerator> ReturnWarTroopsNowLogic { get; set; }
		public IEnumerator ReturnWarTroopsNow(int queueId, Action<ReturnWarTroopsNowResponse> success)
		{
			return ReturnWarTroopsNow(queueId, success, null, null, null);
		}
		public IEnumerator ReturnWarTroopsNow(int queueId, Action<ReturnWarTroopsNowResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (ReturnWarTroopsNowLogic != null)
			{
				return RunWithCancellationToken(ReturnWarTroopsNowLogic(new ReturnWarTroopsNowRequest(){
					QueueId = queueId,
					Success = (x) =>
					{
						success(x);
						JsonData mock_res = JsonMapper.ToObject(JsonExtensions.ToJson(x));
						(this as IResponseRaiser).RaiseResponded(mock_res);
					},
					Error = error == null ? ErrorHandler : error
				}), throwIfCancelRequested);
			}
			return _api.ReturnWarTroopsNow(queueId, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}
		public Func<ReturnReinforceTroopsWaitingRequest, IEnumerator> ReturnReinforceTroopsWaitingLogic { get; set; }
		public IEnumerator ReturnReinforceTroopsWaiting(int unitId, Action<ReturnReinforceTroopsWaitingResponse> success)
		{
			return ReturnReinforceTroopsWaiting(unitId, success, null, null, null);
		}
		public IEnumerator ReturnReinforceTroopsWaiting(int unitId, Action<ReturnReinforceTroopsWaitingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (ReturnReinforceTroopsWaitingLogic != null)
			{
				return RunWithCancellationToken(ReturnReinforceTroopsWaitingLogic(new ReturnReinforceTroopsWaitingRequest(){
					UnitId = unitId,
					Success = (x) =>
					{
						success(x);
						JsonData mock_res = JsonMapper.ToObject(JsonExtensions.ToJson(x));
						(this as IResponseRaiser).RaiseResponded(mock_res);
					},
					Error = error == null ? ErrorHandler : error
				}), throwIfCancelRequested);
			}
			return _api.ReturnReinforceTroopsWaiting(unitId, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}
		public Func<ReturnWarReinforceTroopsWaitingRequest, IEnumerator> ReturnWarReinforceTroopsWaitingLogic { get; set; }
		public IEnumerator ReturnWarReinforceTroopsWaiting(int unitId, Action<ReturnWarReinforceTroopsWaitingResponse> success)
		{
			return ReturnWarReinforceTroopsWaiting(unitId, success, null, null, null);
		}
		public IEnumerator ReturnWarReinforceTroopsWaiting(int unitId, Action<ReturnWarReinforceTroopsWaitingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (ReturnWarReinforceTroopsWaitingLogic != null)
			{
				return RunWithCancellationToken(ReturnWarReinforceTroopsWaitingLogic(new ReturnWarReinforceTroopsWaitingRequest(){
					UnitId = unitId,
					Success = (x) =>
					{
						success(x);
						JsonData mock_res = JsonMapper.ToObject(JsonExtensions.ToJson(x));
						(this as IResponseRaiser).RaiseResponded(mock_res);
					},
					Error = error == null ? ErrorHandler : error
				}), throwIfCancelRequested);
			}
			return _api.ReturnWarReinforceTroopsWaiting(unitId, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}
		public Func<ReturnStrifeReinforceTroopsWaitingRequest, IEnumerator> ReturnStrifeReinforceTroopsWaitingLogic { get; set; }
		public IEnumerator ReturnStrifeReinforceTroopsWaiting(int unitId, Action<ReturnStrifeReinforceTroopsWaitingResponse> success)
		{
			return ReturnStrifeReinforceTroopsWaiting(unitId, success, null, null, null);
		}
		public IEnumerator ReturnStrifeReinforceTroopsWaiting(int unitId, Action<ReturnStrifeReinforceTroopsWaitingResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (ReturnStrifeReinforceTroopsWaitingLogic != null)
			{
				return RunWithCancellationToken(ReturnStrifeReinforceTroopsWaitingLogic(new ReturnStrifeReinforceTroopsWaitingRequest(){
					UnitId = unitId,
					Success = (x) =>
					{
						success(x);
						JsonData mock_res = JsonMapper.ToObject(JsonExtensions.ToJson(x));
						(this as IResponseRaiser).RaiseResponded(mock_res);
					},
					Error = error == null ? ErrorHandler : error
				}), throwIfCancelRequested);
			}
			return _api.ReturnStrifeReinforceTroopsWaiting(unitId, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}
		public Func<FinishConstructionNowRequest, IEnumerator> FinishConstructionNowLogic { get; set; }
		public IEnumerator FinishConstructionNow(int villageId, Action<FinishConstructionNowResponse> success)
		{
			return FinishConstructionNow(villageId, success, null, null, null);
		}
		public IEnumerator FinishConstructionNow(int villageId, Action<FinishConstructionNowResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (FinishConstructionNowLogic != null)
			{
				return RunWithCancellationToken(FinishConstructionNowLogic(new FinishConstructionNowRequest(){
					VillageId = villageId,
					Success = (x) =>
					{
						success(x);
						JsonData mock_res = JsonMapper.ToObject(JsonExtensions.ToJson(x));
						(this as IResponseRaiser).RaiseResponded(mock_res);
					},
					Error = error == null ? ErrorHandler : error
				}), throwIfCancelRequested);
			}
			return _api.FinishConstructionNow(villageId, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}
		public Func<SetVillageNameRequest, IEnumerator> SetVillageNameLogic { get; set; }
		public IEnumerator SetVillageName(int villageId, string villageName, Action<SetVillageNameResponse> success)
		{
			return SetVillageName(villageId, villageName, success, null, null, null);
		}
		public IEnumerator SetVillageName(int villageId, string villageName, Action<SetVillageNameResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (SetVillageNameLogic != null)
			{
				return RunWithCancellationToken(SetVillageNameLogic(new SetVillageNameRequest(){
					VillageId = villageId,
					VillageName = villageName,
					Success = (x) =>
					{
						success(x);
						JsonData mock_res = JsonMapper.ToObject(JsonExtensions.ToJson(x));
						(this as IResponseRaiser).RaiseResponded(mock_res);
					},
					Error = error == null ? ErrorHandler : error
				}), throwIfCancelRequested);
			}
			return _api.SetVillageName(villageId, villageName, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}
		public Func<CheckNewInfoRequest, IEnumerator> CheckNewInfoLogic { get; set; }
		public IEnumerator CheckNewInfo(Action<CheckNewInfoResponse> success)
		{
			return CheckNewInfo(success, null, null, null);
		}
		public IEnumerator CheckNewInfo(Action<CheckNewInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (CheckNewInfoLogic != null)
			{
				return RunWithCancellationToken(CheckNewInfoLogic(new CheckNewInfoRequest(){
					Success = (x) =>
					{
						success(x);
						JsonData mock_res = JsonMapper.ToObject(JsonExtensions.ToJson(x));
						(this as IResponseRaiser).RaiseResponded(mock_res);
					},
					Error = error == null ? ErrorHandler : error
				}), throwIfCancelRequested);
			}
			return _api.CheckNewInfo(success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}
		public Func<GetUserPrefsRequest, IEnumerator> GetUserPrefsLogic { get; set; }
		public IEnumerator GetUserPrefs(Action<GetUserPrefsResponse> success)
		{
			return GetUserPrefs(success, null, null, null);
		}
		public IEnumerator GetUserPrefs(Action<GetUserPrefsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (GetUserPrefsLogic != null)
			{
				return RunWithCancellationToken(GetUserPrefsLogic(new GetUserPrefsRequest(){
					Success = (x) =>
					{
						success(x);
						JsonData mock_res = JsonMapper.ToObject(JsonExtensions.ToJson(x));
						(this as IResponseRaiser).RaiseResponded(mock_res);
					},
					Error = error == null ? ErrorHandler : error
				}), throwIfCancelRequested);
			}
			return _api.GetUserPrefs(success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}
		public Func<SetUserPrefsRequest, IEnumerator> SetUserPrefsLogic { get; set; }
		public IEnumerator SetUserPrefs(string data, bool? partialUpdate, Action<SetUserPrefsResponse> success)
		{
			return SetUserPrefs(data, partialUpdate, success, null, null, null);
		}
		public IEnumerator SetUserPrefs(string data, bool? partialUpdate, Action<SetUserPrefsResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (SetUserPrefsLogic != null)
			{
				return RunWithCancellationToken(SetUserPrefsLogic(new SetUserPrefsRequest(){
					Data = data,
					PartialUpdate = partialUpdate,
					Success = (x) =>
					{
						success(x);
						JsonData mock_res = JsonMapper.ToObject(JsonExtensions.ToJson(x));
						(this as IResponseRaiser).RaiseResponded(mock_res);
					},
					Error = error == null ? ErrorHandler : error
				}), throwIfCancelRequested);
			}
			return _api.SetUserPrefs(data, partialUpdate, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}
		public Func<GetMapRequest, IEnumerator> GetMapLogic { get; set; }
		public IEnumerator GetMap(int mapX, int mapY, int? sideLength, Action<GetMapResponse> success)
		{
			return GetMap(mapX, mapY, sideLength, success, null, null, null);
		}
		public IEnumerator GetMap(int mapX, int mapY, int? sideLength, Action<GetMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (GetMapLogic != null)
			{
				return RunWithCancellationToken(GetMapLogic(new GetMapRequest(){
					MapX = mapX,
					MapY = mapY,
					SideLength = sideLength,
					Success = (x) =>
					{
						success(x);
						JsonData mock_res = JsonMapper.ToObject(JsonExtensions.ToJson(x));
						(this as IResponseRaiser).RaiseResponded(mock_res);
					},
					Error = error == null ? ErrorHandler : error
				}), throwIfCancelRequested);
			}
			return _api.GetMap(mapX, mapY, sideLength, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}
		public Func<GetWarMapRequest, IEnumerator> GetWarMapLogic { get; set; }
		public IEnumerator GetWarMap(int mapX, int mapY, int? sideLength, Action<GetWarMapResponse> success)
		{
			return GetWarMap(mapX, mapY, sideLength, success, null, null, null);
		}
		public IEnumerator GetWarMap(int mapX, int mapY, int? sideLength, Action<GetWarMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (GetWarMapLogic != null)
			{
				return RunWithCancellationToken(GetWarMapLogic(new GetWarMapRequest(){
					MapX = mapX,
					MapY = mapY,
					SideLength = sideLength,
					Success = (x) =>
					{
						success(x);
						JsonData mock_res = JsonMapper.ToObject(JsonExtensions.ToJson(x));
						(this as IResponseRaiser).RaiseResponded(mock_res);
					},
					Error = error == null ? ErrorHandler : error
				}), throwIfCancelRequested);
			}
			return _api.GetWarMap(mapX, mapY, sideLength, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}
		public Func<GetStrifeMapRequest, IEnumerator> GetStrifeMapLogic { get; set; }
		public IEnumerator GetStrifeMap(int mapX, int mapY, int? sideLength, Action<GetStrifeMapResponse> success)
		{
			return GetStrifeMap(mapX, mapY, sideLength, success, null, null, null);
		}
		public IEnumerator GetStrifeMap(int mapX, int mapY, int? sideLength, Action<GetStrifeMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (GetStrifeMapLogic != null)
			{
				return RunWithCancellationToken(GetStrifeMapLogic(new GetStrifeMapRequest(){
					MapX = mapX,
					MapY = mapY,
					SideLength = sideLength,
					Success = (x) =>
					{
						success(x);
						JsonData mock_res = JsonMapper.ToObject(JsonExtensions.ToJson(x));
						(this as IResponseRaiser).RaiseResponded(mock_res);
					},
					Error = error == null ? ErrorHandler : error
				}), throwIfCancelRequested);
			}
			return _api.GetStrifeMap(mapX, mapY, sideLength, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}
		public Func<GetMapOutlineRequest, IEnumerator> GetMapOutlineLogic { get; set; }
		public IEnumerator GetMapOutline(int ix, int iy, Action<GetMapOutlineResponse> success)
		{
			return GetMapOutline(ix, iy, success, null, null, null);
		}
		public IEnumerator GetMapOutline(int ix, int iy, Action<GetMapOutlineResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (GetMapOutlineLogic != null)
			{
				return RunWithCancellationToken(GetMapOutlineLogic(new GetMapOutlineRequest(){
					Ix = ix,
					Iy = iy,
					Success = (x) =>
					{
						success(x);
						JsonData mock_res = JsonMapper.ToObject(JsonExtensions.ToJson(x));
						(this as IResponseRaiser).RaiseResponded(mock_res);
					},
					Error = error == null ? ErrorHandler : error
				}), throwIfCancelRequested);
			}
			return _api.GetMapOutline(ix, iy, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}
		public Func<GetWarMapOutlineRequest, IEnumerator> GetWarMapOutlineLogic { get; set; }
		public IEnumerator GetWarMapOutline(int ix, int iy, Action<GetWarMapOutlineResponse> success)
		{
			return GetWarMapOutline(ix, iy, success, null, null, null);
		}
		public IEnumerator GetWarMapOutline(int ix, int iy, Action<GetWarMapOutlineResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (GetWarMapOutlineLogic != null)
			{
				return RunWithCancellationToken(GetWarMapOutlineLogic(new GetWarMapOutlineRequest(){
					Ix = ix,
					Iy = iy,
					Success = (x) =>
					{
						success(x);
						JsonData mock_res = JsonMapper.ToObject(JsonExtensions.ToJson(x));
						(this as IResponseRaiser).RaiseResponded(mock_res);
					},
					Error = error == null ? ErrorHandler : error
				}), throwIfCancelRequested);
			}
			return _api.GetWarMapOutline(ix, iy, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}
		public Func<GetStrifeMapOutlineRequest, IEnumerator> GetStrifeMapOutlineLogic { get; set; }
		public IEnumerator GetStrifeMapOutline(int ix, int iy, Action<GetStrifeMapOutlineResponse> success)
		{
			return GetStrifeMapOutline(ix, iy, success, null, null, null);
		}
		public IEnumerator GetStrifeMapOutline(int ix, int iy, Action<GetStrifeMapOutlineResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			if (GetStrifeMapOutlineLogic != null)
			{
				return RunWithCancellationToken(GetStrifeMapOutlineLogic(new GetStrifeMapOutlineRequest(){
					Ix = ix,
					Iy = iy,
					Success = (x) =>
					{
						success(x);
						JsonData mock_res = JsonMapper.ToObject(JsonExtensions.ToJson(x));
						(this as IResponseRaiser).RaiseResponded(mock_res);
					},
					Error = error == null ? ErrorHandler : error
				}), throwIfCancelRequested);
			}
			return _api.GetStrifeMapOutline(ix, iy, success, error == null ? ErrorHandler : error, throwIfCancelRequested, reportProgress);
		}
	}
}
