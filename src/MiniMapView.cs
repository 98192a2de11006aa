/*
 * Draws a minimap inside a frame sprite. A cursor and a draggable pin mark tile positions, and
 * pooled icon objects mark villages and important installations. Initialize builds a
 * CoordinateTransformer scaled so the map's full extent fits the frame, and creates one icon
 * object per village slot and per installation entry. SetCurrentPosition then moves the cursor and
 * pin and places every icon again. Dragging on the frame or on the pin moves the pin and reports
 * the new tile position through MapPinLocationChanged.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Map;
using EZGUI;
using UnityEngine;

	public class MiniMapView : MonoBehaviour {
		[SerializeField]
		GameObject frameObject;
		[SerializeField]
		GameObject cursorObject;
		[SerializeField]
		GameObject villagePrefab;
		[SerializeField]
		List<GameObject> miniMapIconPrefabList;

		[SerializeField]
		UIButton mapPin;
		private readonly Vector3 OffsetToMapPinHead = new Vector3(0, -30, 0);

		[SerializeField]
		UIButton inputArea;
		[SerializeField]
		Camera GUICamera;
		[SerializeField]
		private float horizontalLimit = 70f;
		[SerializeField]
		private float verticalLimit = 50f;
		/// <summary>
		/// Icon objects keyed from 0 upward. SetVillageIcon and SetImportantInstallationsIcon look
		/// them up by consecutive index.
		/// </summary>
		private Dictionary<int, GameObject> villageDictionary = new Dictionary<int, GameObject>();
		private Dictionary<int, GameObject> miniMapIconDictionary = new Dictionary<int, GameObject>();

		/// <summary>
		/// Offset from the pin to the pointer at the last press or drag step, so the pin keeps the
		/// point where it was grabbed under the pointer.
		/// </summary>
		Vector3 relativeDistanceFromMapPinToPressingPos;
		int mapSize;
		SimpleSprite frameSprite;
		VillageSet villages;
		private bool isInitialize;
		private Action<Vector2> mapPinLocationChanged;
		public event Action<Vector2> MapPinLocationChanged {
			add {
				mapPinLocationChanged += value;
			}
			remove {
				mapPinLocationChanged -= value;
			}
		}

		private CoordinateTransformer Coordinate { get; set; }
		private List<MiniMapIconInfo> minimapIconInfos { get; set; }

		public void Initialize(MapControllerBase mapController) {
			Initialize(mapController, null);
		}

		/// <summary>
		/// Call this only once, because a second call adds the same dictionary keys again and
		/// throws. Each tile unit maps to frame size divided by twice the map size. For example, a
		/// 200-wide frame with map size 50 gives 2 per unit, matching a map that runs from -mapSize
		/// to mapSize.
		/// </summary>
		public void Initialize(MapControllerBase mapController, ImportantInstallationsMaster importInstallationsMaster) {
			villages = mapController.Villages;
			if (importInstallationsMaster != null) {
				minimapIconInfos = importInstallationsMaster.MiniMapIconInfo;
			}

			if (frameSprite == null) {
				frameSprite = frameObject.GetComponent<SimpleSprite>();
			}
			float frameWidth = frameSprite.width;
			float frameHeight = frameSprite.height;

			mapSize = mapController.GetMapSize();
			frameWidth /= mapSize * 2;
			frameHeight /= mapSize * 2;


			Coordinate = new CoordinateTransformer(frameWidth, -frameHeight, frameWidth, frameHeight);
			
			int start;
			start = 1;   
			// One village slot per RequireFameForVillageMaster entry, plus one. SetVillageIcon
			// needs at least as many slots as there are villages.
			var len = GameModel.Current.Master.SmallMasters.Data.RequireFameForVillageMaster.Count+start;
			for (int i=0;i<len;i++) {
				var obj = Instantiate(villagePrefab) as GameObject;
				obj.transform.parent = frameObject.transform;
				villageDictionary.Add(i ,obj);
			}

			AddImportantInstallationPrefabToDictionary(minimapIconInfos, miniMapIconDictionary);
			isInitialize = true;

		}
		// マスタの存在チェックを兼ねてマスタから分離した
		private void AddImportantInstallationPrefabToDictionary(List<MiniMapIconInfo> iconInfos, Dictionary<int, GameObject> dict) {
			// An IconType beyond the prefab list falls back to prefab 0; the flag is true when the
			// type indexes the list. Entry i gets key i, matching the order
			// SetImportantInstallationsIcon reads.
			if (iconInfos == null) {
				return;
			}
			var len = iconInfos.Count;
			for (int i = 0; i < len; i++) {
				bool notExistsIconFlag = iconInfos[i].IconType < miniMapIconPrefabList.Count;
				var normalIconType = notExistsIconFlag ? iconInfos[i].IconType : 0;
				var importantIcon = miniMapIconPrefabList[normalIconType];
				var addObj = Instantiate(importantIcon) as GameObject;
				addObj.transform.parent = frameObject.transform;
				dict.Add(i, addObj);
			}
		}

		void Start () {
			mapPin.SetInputDelegate(OnMapPinInput);
			inputArea.SetInputDelegate(OnMiniMapInput);
		}

		/// <summary>
		/// Coordinate is built in Initialize, so this must not run earlier. Each call repositions
		/// the cursor, the pin and all icons.
		/// </summary>
		public void SetCurrentPosition(Point position) {
			Vector2 pos = Coordinate.Convert(position);
			
			cursorObject.transform.localPosition = new Vector3(pos.x, pos.y, -0.01f);
			SetPinPosition(position);

			SetVillageIcon();
			SetImportantInstallationsIcon(minimapIconInfos, miniMapIconDictionary);
		}

		private void SetIconPosition(Point position, GameObject villageObject, float positionZ) {
			var vilPos = Coordinate.Convert(position);
			var newPos = new Vector3(vilPos.x, vilPos.y, positionZ);
			villageObject.transform.localPosition = newPos;
		}
		/// <summary>
		/// Every slot is first hidden and parked at the origin. Then one slot per village is shown,
		/// in enumeration order, so slots beyond the village count stay hidden.
		/// </summary>
		private void SetVillageIcon() {
			for (int i = 0; i < villageDictionary.Count; i++) {
				SetIconPosition(new Point(0, 0), villageDictionary[i], -0.03f);
				Utility.SetActiveRecursively(villageDictionary[i], false);
			}
			if (isInitialize) {
				var num = 0;
				foreach (var vil in villages) {
					var vilPos = new Point(vil.VillageX, vil.VillageY);
					SetIconPosition(vilPos, villageDictionary[num], -0.03f);
					Utility.SetActiveRecursively(villageDictionary[num], true);
					num += 1;
				}
			}
		}
		private void SetImportantInstallationsIcon(List<MiniMapIconInfo> iconInfos, Dictionary<int, GameObject> dict) {
			if (iconInfos == null) {
				return;
			}
			var len = iconInfos.Count;
			for (int i = 0; i < len; i++) {
				SetIconPosition(new Point(0, 0), dict[i], -0.02f);
				Utility.SetActiveRecursively(dict[i], false);
			}

			if (isInitialize) {
				var num = 0;
				foreach (var info in iconInfos) {
					var obj = dict[num];
					var sp = obj.GetComponent<SimpleSprite>();
					sp.SetColor(Utility.GetColor(iconInfos[num].Color));
					
					float BIG_DISTANCE = -0.03f;
					float SMALL_DISTANCE = -0.01f;
					// Higher DrawingPriority gives a more negative z. Priority 0 shares the
					// villages' -0.03, and priority 2 gives -0.05.
					float positionZ =  BIG_DISTANCE + (info.DrawingPriority) * SMALL_DISTANCE;
					
					Point vilPos = new Point(info.Position.X, info.Position.Y);
					SetIconPosition(vilPos, dict[num], positionZ);
					Utility.SetActiveRecursively(dict[num], true);
					num += 1;
				}
			}
		}

		public void SetPinPosition(Point position) {
			var pos = Coordinate.Convert(position);
			mapPin.transform.localPosition = new Vector3(pos.x, pos.y, 0);
		}

		/// <summary>
		/// Adds a world-space delta to the pin and converts the target into the frame's local
		/// space. The result goes to ConstraintsToRhombusMap with doubled limits, 140 and 100 by
		/// default. The placed position is converted back to a tile point clamped to ±mapSize
		/// before the event fires.
		/// </summary>
		void DragObject(Vector2 worldDelta) {
			var pin = mapPin.transform;
			var parent = pin.parent;
			var wp = VecUtility.XY(pin.position) + worldDelta;
			var localPos = parent.transform.InverseTransformPoint(wp);

			var clampPos = Utility.ConstraintsToRhombusMap(horizontalLimit * 2f, verticalLimit * 2f, (Vector2)pin.localPosition, (Vector2)localPos);
			mapPin.transform.localPosition = (Vector3)clampPos;
			if (mapPinLocationChanged != null) {
				var cp = Coordinate.ConvertBack(clampPos.x, clampPos.y);
				var pinPosition = new Point(Mathf.Clamp(cp.X, -mapSize, mapSize),
				                            Mathf.Clamp(cp.Y, -mapSize, mapSize));
				mapPinLocationChanged(new Vector2(pinPosition.X, pinPosition.Y));
			}
		}

		private void OnMiniMapInput(ref POINTER_INFO ptr)
		{
			// Ray pointers already carry a world position. Other pointers are converted from
			// screen space through GUICamera.
			var pos = (ptr.type != POINTER_INFO.POINTER_TYPE.RAY) ? GUICamera.ScreenToWorldPoint(ptr.devicePos) : ptr.devicePos;
			switch (ptr.evt) {
			// 押したらピンとの相対位置を記録
			case POINTER_INFO.INPUT_EVENT.PRESS:
				relativeDistanceFromMapPinToPressingPos = pos - mapPin.transform.position;
				break;
			// 枠内のマウス移動
			case POINTER_INFO.INPUT_EVENT.DRAG:
				// The delta is how far the pointer has moved relative to the pin, beyond the
				// recorded offset. The offset is measured again after the move, so the next step
				// starts from where the pin actually ended up.
				var worldCursorVec = pos - mapPin.transform.position;
				var worldVec = worldCursorVec - relativeDistanceFromMapPinToPressingPos;
				DragObject(worldVec);
				// 次のドラッグで使用
				var nextRelDist = pos - mapPin.transform.position;
				relativeDistanceFromMapPinToPressingPos = nextRelDist;
				break;
			default:
				break;
			}
		}

		private void OnMapPinInput(ref POINTER_INFO ptr)
		{
			if (ptr.evt == POINTER_INFO.INPUT_EVENT.DRAG) {
				var pos = (ptr.type != POINTER_INFO.POINTER_TYPE.RAY) ? GUICamera.ScreenToWorldPoint(ptr.devicePos) : ptr.devicePos;
				// The pin follows the pointer shifted by OffsetToMapPinHead, 30 units lower on y,
				// instead of keeping a press offset.
				var cursolWp = pos + OffsetToMapPinHead;
				var vec = cursolWp - mapPin.transform.position;
				DragObject(vec);
			}
		}

	}
