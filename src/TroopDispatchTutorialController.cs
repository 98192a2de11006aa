/*
 * Shows a pointer guide while key quest 5 is incomplete, built from the "TutorialGuide" prefab as
 * a child of this object. Events from the map controller, the sortie controller and view, the
 * sortie model, and two map panels found by polling each frame all lead to OnTutorialIndexChanged
 * or HideTroopDispatchTutorial. A null tutorial clears every child guide. When the sortie screen
 * shows, CheckTroopDispatchTutorial picks a button to point at from the selected unit and the
 * distance between the tile and the current village. Initialize must run before the sortie screen
 * is shown, because that path dereferences sortieView and sortieModel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.ViewModels;
using Solleren.TSS.RPC;

public class TroopDispatchTutorialController : EventDrivenBehavior {
    [SerializeField]
    WorldMapController mapController = null;

    [SerializeField]
    SortieController sortieController = null;

    /// <summary>
    /// Stays null until the polling coroutine finds the panel, which also ends that coroutine's
    /// loop.
    /// </summary>
    GameObject _mapTileOutlineObject = null;

    GameObject _mapTileDetailObject = null;

    //ガイド表示担当
    TutorialView tutorialView = null;

    // 派兵許可マスクガイド
    public void Awake() {
        // Each subscription is paired with an AddDisposable call that carries its matching
        // unsubscribe.
        mapController.TroopDispatchTutorialChanged += OnTutorialIndexChanged;
        AddDisposable( mapController, x => x.TroopDispatchTutorialChanged -= OnTutorialIndexChanged );

        sortieController.OnShow += ShowTroopDispatchTutorial;
        AddDisposable( sortieController, x => x.OnShow -= ShowTroopDispatchTutorial );
        sortieController.OnHidden += HideTroopDispatchTutorial;
        AddDisposable( sortieController, x => x.OnHidden -= HideTroopDispatchTutorial );
    }

    void Start() {
        var keyQuest = GameModel.Current.User.KeyQuest;
        // Polling only starts if quest 5 is open when the object starts, so otherwise the tile
        // panels are never hooked.
        if ( keyQuest != null && keyQuest.QuestId == 5 && keyQuest.IsComplete == false ) {
            StartCoroutine( FindMapTileOutlineObject() );
            StartCoroutine( FindMapTileDetailObject() );
        }
    }

    void OnDisable() {
        // Also stops any pending CheckTroopDispatchTutorial; Start does not run again on
        // re-enable, so polling stops for good.
        StopAllCoroutines();
    }

    public void Initialize( SortieView sortieView, WorldMapSortieModel sortieModel ) {
        this.sortieView = sortieView;
        this.sortieModel = sortieModel;

        sortieModel.TutorialIndexChanged += OnTutorialIndexChanged;
        AddDisposable( sortieModel, x => x.TutorialIndexChanged -= OnTutorialIndexChanged );

        sortieView.HideTroopDispatch += HideTroopDispatchTutorial;
        AddDisposable( sortieView, x => x.HideTroopDispatch -= HideTroopDispatchTutorial );
    }

    IEnumerator FindMapTileOutlineObject() {
        // Unity's object comparison makes this true while the field is null or destroyed, so the
        // search repeats once per frame until the panel exists.
        while( _mapTileOutlineObject == false ) {
            _mapTileOutlineObject = GameObject.Find( "MapTileOutlinePanel" );

            if( _mapTileOutlineObject ) {
                var mapTileOutlineView = _mapTileOutlineObject.GetComponent<WorldMapTileOutlineView>();
                // The loop exits on its next check after a find, so the handler is attached only
                // once.
                mapTileOutlineView.TroopDispatchTutorialChanged += OnTutorialIndexChanged;
                AddDisposable( mapTileOutlineView, x => x.TroopDispatchTutorialChanged -= OnTutorialIndexChanged );
            }

            yield return null;
        }
    }

    IEnumerator FindMapTileDetailObject() {
        while( _mapTileDetailObject == false ) {
            _mapTileDetailObject = GameObject.Find( "MapTileDetailPanel" );

            if( _mapTileDetailObject ) {
                var mapTileDetailView = _mapTileDetailObject.GetComponent<MapTileDetailView>();
                mapTileDetailView.TroopDispatchTutorialChanged += OnTutorialIndexChanged;
                AddDisposable( mapTileDetailView, x => x.TroopDispatchTutorialChanged -= OnTutorialIndexChanged );
            }

            yield return null;
        }
    }

    void OnTutorialIndexChanged( Tutorial tutorial, Vector3 pos ) {
        if( tutorial == null ) {
            HideTutorialGuide();
            return;
        }

        var user = GameModel.Current.User;
        var keyQuest = user.KeyQuest;

        // The tutorial's quest must be the current key quest, and that quest must be 5 and not
        // complete.
        if ( keyQuest != null && keyQuest.QuestId == (int)tutorial.QuestID && keyQuest.IsComplete == false && keyQuest.QuestId == 5 ) {
            //ガイド生成
            if( tutorial.Duplicate == false ) {
                HideTutorialGuide();
            }

            GameObject prefab = UnityEngine.Object.Instantiate( Resources.Load( "Common/Prefabs/TutorialGuide" ) ) as GameObject;
            // Parenting under this transform lets HideTutorialGuide find the guide later and
            // remove it.
            prefab.transform.parent = transform;
            tutorialView = prefab.GetComponent<TutorialView>();

            if ( tutorial != null ) {
                tutorialView.Show( tutorial, pos );
            } else {
                tutorialView.Hide();
            }
        }

    }

    private void HideTutorialGuide() {
        // Removes every child of this object, not only guides; Destroy takes effect at the end of
        // the frame.
        foreach ( Transform child in transform ) {
            UnityEngine.Object.Destroy( child.gameObject );
        }
    }

    // **********************************************************************
    // 派兵許可をする前のマスクガイド
    // **********************************************************************
    SortieView sortieView = null;
    WorldMapSortieModel sortieModel = null;

    public void ShowTroopDispatchTutorial() {
        var keyQuest = GameModel.Current.User.KeyQuest;
        // sortieView must already be set by Initialize, or this line throws.
        if ( keyQuest != null && Utility.IsActive( sortieView.gameObject ) && keyQuest.QuestId == 5 ) {
            StartCoroutine( CheckTroopDispatchTutorial() );
        }
    }

    public void HideTroopDispatchTutorial() {
        // Passing null clears all guides before the map controller runs its own tutorial check.
        OnTutorialIndexChanged( null, Vector3.zero );

        mapController.CheckTroopDispatchTutorial();
    }

    IEnumerator CheckTroopDispatchTutorial() {
        HideTroopDispatchTutorial();
        // The check below runs one frame later, after the guides destroyed above are gone.
        yield return null;

        var unit = sortieModel.CurrentUnit;

        var deckButton = sortieView.DeckButton;
        var sortieButton = sortieView.SortieButton;

        var village = mapController.MapModel.Village.Villages.GetById<Solleren.TSS.RPC.Village>( mapController.MapModel.Village.CurrentVillageId );
        var villagePOS = new Point( village.VillageX, village.VillageY );
        var tilePOS = new Point( sortieModel.CurrentTileX, sortieModel.CurrentTileY );
        var tile = GameModel.Current.WorldMap.MapData[tilePOS.X, tilePOS.Y];

        // Example: village (10,10) and tile (11,9) give distances 1 and 1, which pass; tile
        // (12,10) gives 2, so no guide appears.
        int tileDistX = Math.Abs( villagePOS.X - tilePOS.X );
        int tileDistY = Math.Abs( villagePOS.Y - tilePOS.Y );

        var dist = new List<Int16> { 0, 1 };

        // A guide appears only with a selected unit on a tile whose TilePower is 1, and only if
        // the tile is no more than one step from the village on both axes.
        if ( unit != null && tile.TilePower == 1 &&// 農村
            dist.Any( x => tileDistX == x ) && dist.Any( y => tileDistY == y ) ) {// 砦0,1距離
            // With no attack-role member, the guide points at the deck button instead of the
            // sortie button.
            if ( unit.IsEmpty( CardCharacter.Role.ATTACK ) ) {
                var pos = new Vector3();
                if ( deckButton ) {
                    pos = deckButton.position;
                    // The offset lifts the guide 32 units above the button; a non-zero z makes
                    // TutorialView keep this depth instead of computing one from the camera.
                    pos.y += 32;
                    pos.z -= 1;
                    OnTutorialIndexChanged( TutorialViewModel.GetCurrentQuestTutorial( TutorialName.DecisionIndicator ), pos );
                }
            } else if ( sortieModel.CurrentUnitTroopStatus != null && sortieModel.CurrentUnitTroopStatus.CanDispatchFlg == 0 && Utility.IsActive( sortieButton.gameObject ) ) {
                var pos = new Vector3();
                pos = sortieButton.transform.position;
                pos.y += 40;
                pos.z -= 1;
                OnTutorialIndexChanged( TutorialViewModel.GetCurrentQuestTutorial( TutorialName.DecisionIndicator ), pos );
            }
        }
    }
}
