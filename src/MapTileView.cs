/*
 * Renders one map cell and can be reconfigured repeatedly on the same instance. SetTile cancels
 * earlier coroutines and clears the label, then applies new data: the sprite comes from
 * MapTileViewModel, the tint and material follow the relation or legion, and a name label or a
 * power/element label is chosen by the display mode. It also adds an HP bar or a lock chain when
 * the data calls for one. ClearTile hides the tile in a grey loading state. SetMaterial supplies
 * the materials that every material lookup here returns, and Parent must be set before SetTile
 * because positions come from its coordinate transformer.
 */
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Views;

public class MapTileView : MonoBehaviour {

	/// <summary>
	/// Passed to SetElementLabel in place of a tile element when an NPC power value is shown, so
	/// the label view receives this index instead of the tile's element.
	/// </summary>
	public const int NpcPowerLabelIndex = 7;
	private const float powerLabelSpriteHeight = 16f;
	private const string MapTileAnimationName = "MapTileBlinker";
	/// <summary>
	/// Grey tint used while the tile's data is still loading; SetLoadingTile switches between this
	/// and defaultColor.
	/// </summary>
	private static readonly Color loadingTileColor = new Color (0.7f, 0.7f, 0.7f, 1f);
	private static readonly Color defaultColor = new Color (1f, 1f, 1f, 1f);
	private static readonly Color npcPowerColor = new Color (1, 0.16f, 0, 1);
	/// <summary>
	/// Written into the shared material's _Color by ClearBlink.
	/// </summary>
	private static readonly Color defaultMaterialColor = new Color (0.5f, 0.5f, 0.5f, 1f);
	/// <summary>
	/// HP bar offsets relative to the tile; the even variant is used when the tile's x coordinate
	/// is even, putting the bar at y -3.5 instead of 7.
	/// </summary>
	private static readonly Vector3 mapTileHpLabelPosition = new Vector3 (0, 7f, -0.01f);
	private static readonly Vector3 mapTileHpLabelPositionForEven = new Vector3 (0, -3.5f, -0.01f);
	/// <summary>
	/// Subtracted from a relation colour while a same-alliance tile blinks; alpha is 0 so only RGB
	/// darkens, e.g. (0.5,0.5,0.5,1) becomes (0.38,0.38,0.38,1).
	/// </summary>
	private static readonly Color allianceGroupDeltaColor = new Color (0.12f, 0.12f, 0.12f, 0f);
	
	/// <summary>
	/// 味方マスの色設定
	/// </summary>
	[SerializeField]
	private Color tileOwnColor = new Color ( );
	
	/// <summary>
	/// 敵マスの色設定
	/// </summary>
	[SerializeField]
	private Color tileEnemyColor = new Color ();
	
	/// <summary>
	/// 連盟マスの色設定
	/// </summary>
	[SerializeField]
	private Color tileAllianceColor = new Color ();
	
	/// <summary>
	/// 友好マスの色設定
	/// </summary>
	[SerializeField]
	private Color tileFriendColor = new Color ();
	
	/// <summary>
	/// 敵対マスの色設定
	/// </summary>
	[SerializeField]
	private Color tileAntagonistColor = new Color ();
	
	/// <summary>
	/// Tint for NPC and unmatched tiles, and the fallback of both branches of GetRelationColor.
	/// </summary>
	[SerializeField]
	private Color tileNaturalColor = new Color ();
	
	
	/// <summary>
	/// 保護中の味方マスの色設定
	/// </summary>
	[SerializeField]
	private Color protectedTileOwnColor = new Color ();
	
	/// <summary>
	/// 保護中の敵マスの色設定
	/// </summary>
	[SerializeField]
	private Color protectedTileEnemyColor = new Color ();
	
	/// <summary>
	/// 保護中の連盟マスの色設定
	/// </summary>
	[SerializeField]
	private Color protectedTileAllianceColor = new Color ();
	
	/// <summary>
	/// 保護中の友好マスの色設定
	/// </summary>
	[SerializeField]
	private Color protectedTileFriendColor = new Color ();
	
	/// <summary>
	/// 保護中の敵対マスの色設定
	/// </summary>
	[SerializeField]
	private Color protectedTileAntagonistColor = new Color ();
	
	/// <summary>
	/// Filled from the sprite's height in Awake via InitTile.
	/// </summary>
	public float imageSize { get; set; }

	[SerializeField]
	private GameObject tileLabelObject;

	/// <summary>
	/// Any value assigned in the inspector is replaced in Awake by the SpriteText found under
	/// tileLabelObject.
	/// </summary>
	[SerializeField]
	private EZGUI.SpriteText _labelText;

	[SerializeField]
	private GameObject mapTileHpLabelPrefab;

	/// <summary>
	/// Kept from the last SetTile so CheckProtectEnd can notify its map model.
	/// </summary>
	private MapControllerBase mapController;
	private Solleren.TSS.Map.MapTileData tileData;
	private EZGUI.UISlicedSprite labelSprite;
	/// <summary>
	/// Recomputed on each SetTile from x parity; moves the name label and the HP bar.
	/// </summary>
	private bool isEvenCoordinateX;
	
	private void Awake()
	{
		InitTile ();
		// _tileSprite must be cached before ClearTile runs, because ClearTile calls
		// SetLoadingTile, which tints through this sprite.
		_tileSprite = GetComponent<EZGUI.SimpleSprite>();
		labelSprite = tileLabelObject.GetComponent<EZGUI.UISlicedSprite>();
		_labelText = tileLabelObject.GetComponentInChildren<EZGUI.SpriteText>();
		// Activates the whole hierarchy, then ClearTile deactivates the root, so a new tile starts
		// hidden with its children left active.
		Utility.SetActiveRecursively(this.gameObject, true);
		ClearTile();
	}
	
	/// <summary>
	/// Drops references to the materials supplied by SetMaterial; the materials themselves are not
	/// destroyed here.
	/// </summary>
	private void OnDestroy()
	{
		mapTilesLoading = null;
		mapTilesOwn = null;
		mapTilesNatural = null;				
		mapTilesEnemy = null;
		mapTilesAlliance = null;		
		mapTilesFriend = null;		
		mapTilesAntagonist = null;
	}

	/// <summary>
	/// Stores the loading, natural and per-relation materials that SetLoadingTile, ResetRelation
	/// and GetRelationMaterial choose among.
	/// </summary>
	public void SetMaterial (Material mapTilesLoading, Material mapTilesNatural, Material mapTilesOwn, Material mapTilesEnemy, Material mapTilesAlliance, Material mapTilesFriend, Material mapTilesAntagonist)
	{
		this.mapTilesLoading = mapTilesLoading;
		this.mapTilesNatural = mapTilesNatural;	
		this.mapTilesOwn = mapTilesOwn;		
		this.mapTilesEnemy = mapTilesEnemy;
		this.mapTilesAlliance = mapTilesAlliance;		
		this.mapTilesFriend = mapTilesFriend;		
		this.mapTilesAntagonist = mapTilesAntagonist;		
	}
	
	/// <summary>
	/// Resets the tile: grey loading tint with the natural material (ResetRelation replaces the
	/// loading material set just before), hidden object, empty hidden label and stopped blink.
	/// _setIt stays true, so SetBlinkFrame will not blink this tile until SetTile applies loaded
	/// data.
	/// </summary>
	public void ClearTile()
	{
		this.SetLoadingTile(true);
		gameObject.SetActive(false);
		ResetRelation ();
		DisableLabel ();
		ResetLabel ();
		DisableBlinkFrame ();
	}
	
	/// <summary>
	/// Parentのマップを取得する
	/// </summary>
	internal MapWholeView Parent { get; set; }

	/// <summary>
	/// 親が保持しているCoordinate
	/// </summary>
	private Solleren.TSS.Map.CoordinateTransformer Coordinate
	{
		get { return Parent.Coordinate; }
	}

	/// <summary>
	/// 指定した場所のタイル情報を設定する
	/// </summary>
	/// <param name="controller"></param>
	/// <param name="x"></param>
	/// <param name="y"></param>
	/// <param name="data"></param>
	/// <param name="state"></param>
	/// <param name="mapSize"></param>
	public void SetTile (MapControllerBase controller, int x, int y, Solleren.TSS.Map.MapTileData data, TileDisplayMode state, int mapSize)
	{
		// legionId is recorded only for non-NPC tiles with detail; NPC and empty tiles get null,
		// which in legion-colour worlds falls back to the natural colour and material.
		legionId = (data.Detail != null && data.Detail.RelationType != AllianceRelation.Npc) ? data.Detail.SimpleLegionId : null;
		// Stops a CheckProtectEnd loop left over from earlier data on this instance before a new
		// one may start.
		StopAllCoroutines();
		// ClearTile deactivates the object, so a cleared tile is reactivated here before its
		// visuals are set.
		if(!Utility.IsActive(this.gameObject))
		{
			Utility.SetActiveRecursively(this.gameObject, true);
		}

		//ここでxとyが反転する
		var p = Coordinate.Convert(x, y);
		mapController = controller;
		tileData = data;
		// For example, x=4 gives true and x=5 gives false.
		isEvenCoordinateX = x % 2 == 0;

		if ( (data.Detail != null) && (tileData.Detail.ProtectEndDate != null) )
		{
			StartCoroutine(CheckProtectEnd());
		}


		// Unloaded data gets the loading material and grey tint; tiles with detail then have
		// material and colour overwritten by SetRelationType.
		SetLoadingTile(!data.IsLoaded);//ロード中スプライトの設定
		// Clears text and colour left from the previous label, including the NPC power colour set
		// below.
		ResetLabel();

		//HP設定
		if (data.Detail != null && data.Detail.SimpleVillage.NpcHpPercent != null)
		{
			// NpcHpPercent is nullable; only villages that carry a value get an HP bar, which is
			// created on first use.
			SetHpLabel((float)data.Detail.SimpleVillage.NpcHpPercent.Value);
		}
		else
		{
			// Without a value, a bar created for earlier data is hidden rather than destroyed.
			if (mapTileHpLabel != null)
			{
				mapTileHpLabel.Hide(true);
			}
		}

		if (data.Detail != null)
		{
			//キャラクタがいる
			_tileSprite.SetUVs(MapTileViewModel.GetSpritePosition(data));

			//メモリマスの色設定
			var c = data.Detail.RelationType.Value;
			var isProtected = (data.Detail.ProtectEndDate != null);
			// Protection is judged only by the presence of ProtectEndDate; expiry is detected by
			// CheckProtectEnd.
			SetRelationType(c,isProtected);

			//ラベルの表示
			var village = data.Detail.SimpleVillage;
			// Village type 3 or an NPC relation shows a power/element label instead of a name.
			// With NpcPower, that value is shown with NpcPowerLabelIndex and npcPowerColor;
			// otherwise the tile's own power and element are used. The colour is applied even in
			// modes where SetElementLabel hides the label.
			if (village.VillageType == 3 ||
			    data.Detail.RelationType.Value == AllianceRelation.Npc)
			{
				if (village.NpcPower != null)
				{
					SetElementLabel(state, village.NpcPower.Value, NpcPowerLabelIndex);
					_labelText.SetColor(npcPowerColor);
				}
				else
				{
					SetElementLabel(state, data.TilePower, (int) data.TileElement);
				}
			}
			else
			{
				SetNameLabel(village, state, c);			
			}
			
		}
		else 
		{
			//キャラクタが居ない場合（砂漠、岩、空地、要塞手前等
          
			//土地の種類から画像の上下左右を取得
			if (data.OutlineID == -1) // 土地の名前がない（、例えばキャラクターの周りの黒いマス）
			{
				// Cells without an outline get the block sprite and no label.
				SetTileBlock();
			}
			else
			{
				//タイルタイプから画像の上下左右を取得
				SetTileSprite(data);
				// The power number appears only once the tile's data is loaded.
				if (data.IsLoaded)
				{
					SetElementLabel(state, data.TilePower, (int) data.TileElement);
				}
				else
				{
					//ロード中は数字を表示しない
					DisableLabel();
				}
			}
		}
		
		// Depth grows with the converted y: p.y=10 and mapSize=100 give z=0.11, while p.y=-20
		// gives 0.08; z stays positive while p.y > -mapSize.
		Vector3 pos = new Vector3(p.x, p.y, (p.y + mapSize) * 0.001f);
		this.transform.localPosition = pos;

		if (!tileData.IsOpen)
		{
			// The chain prefab is loaded from Resources and parented at z -1. Unity's null check
			// also treats a destroyed object as missing, so a chain destroyed earlier is
			// instantiated again when the tile closes again.
			if (!chainSpriteObject)
			{
				var chainSprite = Resources.Load("Map/Prefabs/MapChain");
				chainSpriteObject = UnityEngine.GameObject.Instantiate(chainSprite) as GameObject;
				chainSpriteObject.transform.parent = this.transform;
				chainSpriteObject.transform.localPosition = new Vector3(0,0,-1);
			}
		}
		else
		{
			if (chainSpriteObject != null)
			{
				GameObject.Destroy(chainSpriteObject);
			}
		}

	}

	/// <summary>
	/// 土地保護の終了時間を経過したかを判定する
	/// </summary>
	/// <returns>The protect end.</returns>
	private System.Collections.IEnumerator CheckProtectEnd()
	{
		// Checks once per second, parsing the stored date string with DateTime.Parse each time.
		// After the first expiry it calls TileProtectDateFinish once and ends; StopAllCoroutines
		// in SetTile also ends it.
		while(true) {
			//経過したら、タイルの保護情報を更新してcoroutineを終了する
			if ( (tileData.Detail != null) && (tileData.Detail.ProtectEndDate != null) &&
				(System.DateTime.Parse(tileData.Detail.ProtectEndDate) < Solleren.TSS.Models.GameModel.Current.Now) )
			{
				mapController.MapModel.TileProtectDateFinish();
				yield break;
			}

			//指定した秒数毎にチェックを行う
			yield return new UnityEngine.WaitForSeconds(1.0f);
		}
	}
	
	/// <summary>
	/// マスの中心を四角で表示するか
	/// </summary>
	/// <param name="setIt"></param>
	public void SetLoadingTile(bool setIt)
	{
        // Records whether the tile is in the loading state; while it is true, SetBlinkFrame
        // neither blinks nor restores relation visuals.
        _setIt = setIt;
		GetComponent<Renderer>().sharedMaterial = setIt ? mapTilesLoading : mapTilesNatural;
		SetTileColor(setIt ? loadingTileColor : defaultColor);
	}

	/// <summary>
	/// タイルの色を設定する
	/// </summary>
	/// <param name="c"></param>
	private void SetTileColor(Color c)
	{
		_tileSprite.SetColor(c);
	}

	/// <summary>
	/// タイル情報を初期化する
	/// </summary>
	private void InitTile()
	{
		// Runs in Awake before _tileSprite is cached, so it looks up the sprite component itself.
		imageSize = GetComponent<EZGUI.SimpleSprite>().height;
	}

	/// <summary>
	/// マップタイルのスプライトを設定する。
	/// ブロックのスプライトを利用する場合は、SetTileBlock()を利用する。
	/// </summary>
	/// <param name="data"></param>
	private void SetTileSprite(Solleren.TSS.Map.MapTileData data)
	{
		// Used for tiles without detail; it repeats the SetLoadingTile call already made in
		// SetTile, so the loading state matches data.IsLoaded.
		_tileSprite.SetUVs(MapTileViewModel.GetSpritePosition(data));
		SetLoadingTile(!data.IsLoaded);
	}
	
	/// <summary>
	/// ブロックスプライトを設定する
	/// </summary>
	private void SetTileBlock()
	{
		_tileSprite.SetUVs(MapTileViewModel.BlockSpritePosition);
		DisableLabel();
	}
	
	#region マスのラベル設定

	/// <summary>
	/// EnableLabel and DisableLabel toggle both the label object and its sliced sprite, in mirrored
	/// order.
	/// </summary>
	private void EnableLabel() {
		tileLabelObject.SetActive(true);
		labelSprite.enabled = true;
	}
	
	private void DisableLabel() {
		labelSprite.enabled = false;
		tileLabelObject.SetActive(false);
	}
	
	private void ResetLabel() {
		_labelText.color = defaultColor;
		_labelText.Text = string.Empty;
	}
	
	/// <summary>
	/// Name plates are sized to the text: text 40 wide gives a 46 x 13 plate at y 8 on even x and
	/// 18.5 on odd x. Power labels use a fixed 14 x 16 plate at y 2.
	/// </summary>
	private void SetLabel(string text, bool isPowerLabel)
	{
		_labelText.Text = text;
		if (!isPowerLabel) {
			labelSprite.SetSize(_labelText.TotalWidth + 6, 13f);
			var labelY = isEvenCoordinateX ? 8f : 18.5f;
			labelSprite.transform.localPosition = new Vector3 (0, labelY, -1);
		}
		else {
			labelSprite.SetSize(14f, powerLabelSpriteHeight);
			labelSprite.transform.localPosition = new Vector3 (0, 2f,-1);
		}
	}

	/// <summary>
	/// Unlisted modes leave the label as it was. SHOW_EMPTY_TILE_DETAIL hides name labels, and it
	/// is the only mode in which SetElementLabel shows a power label.
	/// </summary>
	private void SetNameLabel(Solleren.TSS.RPC.ISimpleVillage village, TileDisplayMode state, AllianceRelation type) {
		switch (state) {
		case TileDisplayMode.SHOW_VILLAGE_NAME:
			SetLabel ( village.VillageName,false);
			SetNameType (type);
			EnableLabel ();
			break;
		case TileDisplayMode.SHOW_ALLIANCE_NAME:
			SetLabel ( village.Alliance.AllianceName ,false);
			SetNameType (type);
			EnableLabel ();
			break;
		case TileDisplayMode.SHOW_EMPTY_TILE_DETAIL:
			DisableLabel ();
			break;
		case TileDisplayMode.SHOW_USER_NAME:
			SetLabel ( village.User.UserName ,false);
			SetNameType (type);
			EnableLabel ();
			break;
		}
	}

	/// <summary>
	/// In legion-colour worlds the type is set only when legionId exists, so a label without a
	/// legion keeps whatever type the label view last had.
	/// </summary>
	private void SetNameType(AllianceRelation type) {
		if (Solleren.TSS.Models.GameModel.Current.World.IsLegionSymbolColor) {
			if (legionId.HasValue) {
				tileLabelObject.GetComponent<MapTileLabelView> ().SetType (type, legionId);
			}
		}
		else {
			tileLabelObject.GetComponent<MapTileLabelView> ().SetType (type);
		}
	}
	
	/// <summary>
	/// マスの属性値のラベルを設定する
	/// </summary>
	/// <param name="state"></param>
	/// <param name="power"></param>
	private void SetElementLabel(TileDisplayMode state, int power, int element)
	{
		// Mirrors SetNameLabel: the name modes hide this label, SHOW_EMPTY_TILE_DETAIL shows power
		// text with an element icon, and other modes leave it unchanged.
		switch (state) {
		case TileDisplayMode.SHOW_VILLAGE_NAME:
		case TileDisplayMode.SHOW_ALLIANCE_NAME:
		case TileDisplayMode.SHOW_USER_NAME:
			DisableLabel ();
			break;			
		case TileDisplayMode.SHOW_EMPTY_TILE_DETAIL:
			SetLabel ( power.ToString(),true );					
			SetElementType (element);
			EnableLabel ();
			break;
		}
	}
	
	/// <summary>
	/// 属性アイコンを設定する
	/// </summary>
	/// <param name="element">Element.</param>
	private void SetElementType(int element)
	{
		tileLabelObject.GetComponent<MapTileLabelView>().SetElementType(element);
	}
	
	/// <summary>
	/// HP表示を指定する
	/// </summary>
	/// <param name="percentHp"></param>
	private void SetHpLabel(float percentHp)
	{
		//GameObjectが存在していない場合、表示のための更新ができないため、存在するように生成しておく
        if (mapTileHpLabel == null)
        {
			// Created once per tile as a child of this object and reused afterwards.
			mapTileHpLabel = Utility.InstantiateGetComponent<MapTileHpLabel>(gameObject, mapTileHpLabelPrefab);
        }
        
        // Position follows x parity. At 100 percent or above the bar is hidden, but it is still
        // updated below.
        mapTileHpLabel.transform.localPosition = isEvenCoordinateX ? mapTileHpLabelPositionForEven : mapTileHpLabelPosition ;

		//100%以上のときは、HPバーを非表示にする
		mapTileHpLabel.Hide(percentHp >= 100);
		
		//HPバーを更新する
		var normalizedHp = percentHp / 100f;
		// For example, 45 percent gives 0.45; values above 100 give more than 1 while the bar is
		// hidden.
		mapTileHpLabel.SetHPBar(normalizedHp);
	}
	
	#endregion

	#region タイルの色決定
	/// <summary>
	/// タイルのデザインを指定する
	/// </summary>
	private void ResetRelation()
	{
		// Swaps only the material; the sprite tint is left as it is.
		GetComponent<Renderer>().sharedMaterial = mapTilesNatural;	
	}
	/// <summary>
	/// タイルのデザインを指定する
	/// </summary>
	/// <param name="type"></param>
	/// <param name="isProtected"></param>
	private void SetRelationType(AllianceRelation type,bool isProtected)
	{
		// Colour and material both branch on IsLegionSymbolColor, so they always come from the
		// same mode.
		SetTileColor (GetRelationColor (type, isProtected));
		GetComponent <Renderer> ().sharedMaterial = GetRelationMaterial (type);
	}
	#endregion

	#region 点滅制御
	/// <summary>
	/// 点滅する枠を消す
	/// </summary>
	private void DisableBlinkFrame()
	{
		ClearBlink ();
	}
	/// <summary>
	/// タイルを点滅させる
	/// </summary>
	/// <param name="isBlink"></param>
	public void SetBlinkFrame(bool isBlink, bool isSameAlliance,AllianceRelation type, bool isProtected, bool isAllianceDestination)
	{
		// Only tiles outside the loading state blink.
		if (isBlink&&!_setIt) 
		{
			GetComponent<Animation>().Play ();//アニメーションが進むのは、カメラを移動後
			// The animation time is taken from the global clock: Time.time 7.5 with a 2-second
			// clip gives 1.5, so tiles started at different moments blink in phase.
			var time = Time.time % GetComponent<Animation>().clip.length; 
			
			// Same-alliance tiles that are not the alliance destination keep a darkened relation
			// tint; the rest blink over white.
			if (isSameAlliance && !isAllianceDestination ) {
				GetComponent<Animation>()[MapTileAnimationName].time = time;
				SetTileColor ( GetRelationColor (type, isProtected) - allianceGroupDeltaColor);
			}
			else {
				GetComponent<Animation>()[MapTileAnimationName].time = time;
				SetTileColor (defaultColor);
			}
		}
		else
			//点滅してたらアニメーションを解除する
		{
			// The animation is stopped for loading tiles too, but their material and tint are left
			// as they are.
			GetComponent<Animation>().Stop ();
			if (!_setIt)
			{
				// Reading Renderer.material gives the renderer its own material instance, which is
				// destroyed before the shared relation material is assigned again.
				Destroy ( GetComponent<Renderer>().material);
				GetComponent <Renderer> ().sharedMaterial = GetRelationMaterial ( type );
				SetTileColor (GetRelationColor (type, isProtected));
			}
		}

	}

	/// <summary>
	/// 点滅を消す
	/// </summary>
	private void ClearBlink()
	{
		GetComponent<Animation>().Stop();
		
		var renderer = GetComponent<Renderer>();
		if (renderer != null && renderer.sharedMaterial != null) {
			// This writes to the shared material, so the colour applies to every renderer using
			// that material.
			renderer.sharedMaterial.SetColor("_Color", defaultMaterialColor);
		}
	}
	#endregion

	#region プロパティ
	/// <summary>
	/// Set by SetMaterial and cleared in OnDestroy; null until SetMaterial runs.
	/// </summary>
	private Material mapTilesLoading;
	private Material mapTilesOwn;	
	private Material mapTilesNatural;					
	private Material mapTilesEnemy;
	private Material mapTilesAlliance;
	private Material mapTilesFriend;
	private Material mapTilesAntagonist;
	
	/// <summary>
	/// Created lazily by SetHpLabel and hidden, not destroyed, when data has no HP.
	/// </summary>
	private MapTileHpLabel mapTileHpLabel;
	
	/// <summary>
	/// マスのタイプに応じて色を指定する
	/// </summary>
	/// <returns>The tile color.</returns>
	/// <param name="type">Relation type.</param>
	/// <param name="isProtected">Whether the tile is protected.</param>
	private Color GetRelationColor(AllianceRelation type, bool isProtected)
	{
		/*
		 * コース制のみのPlugin対応
		 * 開催期間内の場合はLegionIdより色を取得、ランキングマップの場合はRelationTypeを参照
		 * */
		if (Solleren.TSS.Models.GameModel.Current.World.IsLegionSymbolColor)
		{
			// Legion mode ignores the relation: legionId 1 to 4 map to the friend, enemy, own and
			// alliance colours, and anything else maps to natural. For example, legionId 3 on a
			// protected tile gives protectedTileOwnColor.
			if ( ! legionId.HasValue) return tileNaturalColor;
				
			switch (legionId.Value)
			{
			case 1 : return isProtected ? protectedTileFriendColor : tileFriendColor;
			case 2 : return isProtected ? protectedTileEnemyColor  : tileEnemyColor;
			case 3 : return isProtected ? protectedTileOwnColor : tileOwnColor;
			case 4 : return isProtected ? protectedTileAllianceColor : tileAllianceColor;
			default : return tileNaturalColor;
			}
		}
		else
		{
			// Legion shares the friend colours with FriendlyAlliance, and Npc ignores protection.
			switch (type)
			{
				case AllianceRelation.Myself : return isProtected ? protectedTileOwnColor : tileOwnColor;
				case AllianceRelation.Alliance : return isProtected ? protectedTileAllianceColor : tileAllianceColor;	                                 
	            case AllianceRelation.FriendlyAlliance : return isProtected ? protectedTileFriendColor : tileFriendColor;
				case AllianceRelation.Legion: return isProtected ? protectedTileFriendColor : tileFriendColor;
	                case AllianceRelation.Npc : return tileNaturalColor;
				case AllianceRelation.OtherAlliance : return isProtected ? protectedTileEnemyColor : tileEnemyColor;
	                case AllianceRelation.AntagonisticAlliance : return isProtected ? protectedTileAntagonistColor : tileAntagonistColor;
	                default : return tileNaturalColor;
			}
		}
	}
	
	/// <summary>
	/// Follows the same branching as GetRelationColor over the materials from SetMaterial;
	/// protection does not affect the material.
	/// </summary>
	private Material GetRelationMaterial(AllianceRelation type)
	{
		/*
		 * コース制のみのPlugin対応
		 * 開催期間内の場合はLegionIdより色を取得、ランキングマップの場合はRelationTypeを参照
		 * */
		if (Solleren.TSS.Models.GameModel.Current.World.IsLegionSymbolColor)
		{
			if ( ! legionId.HasValue ) return mapTilesNatural;
			
			switch (legionId.Value)
			{
			case 1 : return mapTilesFriend;
			case 2 : return mapTilesEnemy;
			case 3 : return mapTilesOwn;
			case 4 : return mapTilesAlliance;
			default : return mapTilesNatural;
			}
		}
		else
		{
			switch (type)
			{
				case AllianceRelation.Myself : return mapTilesOwn;
				case AllianceRelation.Alliance : return mapTilesAlliance;	                                 
	            case AllianceRelation.FriendlyAlliance : return mapTilesFriend;
				case AllianceRelation.Legion: return mapTilesFriend;
	                case AllianceRelation.Npc : return mapTilesNatural;
				case AllianceRelation.OtherAlliance : return mapTilesEnemy;
	                case AllianceRelation.AntagonisticAlliance : return mapTilesAntagonist;
	                default : return mapTilesNatural;
			}
		}
	}
	
	/// <summary>
	/// マスのスプライト
	/// </summary>
	private EZGUI.SimpleSprite _tileSprite;
	
	/// <summary>
	/// コース制対応；条件付きで追加
	/// BeginPeriodTimeとEndPeriodTimeの間での場合に条件として追加
	/// 
	/// 陣営制での描画色
	/// 開催期間前と開催期間後 : RelationTypeを参照
	/// 開催期間中：LegionId参照
	/// </summary>
	private int? legionId;
	
	/**
	 * 未開放マスの鎖
	 * */
	private GameObject chainSpriteObject;
	#endregion
    /// <summary>
    /// True after ClearTile or while applied data is unloaded; read by SetBlinkFrame.
    /// </summary>
    private bool _setIt = false;
}
