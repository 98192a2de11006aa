/*
 * Shows a paged picture guide over the quest web view and then sends the player on. StartQuestNavi
 * loads a text table and then a set of textures, builds one panel per texture using its load
 * position as the panel index, and suspends the game's stacked tasks. The page buttons move
 * between panels and refresh the caption from the text entry at the same index. Update
 * re-evaluates the buttons every frame and shows a scene or close button on the last page. Leaving
 * hides and clears the panels, then either changes scene or reopens the quest page; only the close
 * path resumes the suspended tasks.
 */
using System;
using System.Collections.Generic;
using EZGUI;
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.Constant;

/// <summary>
/// クエスト選択メニュー
/// </summary>
public class QuestNavigationController : MonoBehaviour
{
    /// <summary>
    /// ダイアログのレイアウト要素。
    /// </summary>
    [SerializeField]
    private CommonPanelBackground background;

    /// <summary>
    /// ページめくり（戻る）ボタン。
    /// </summary>
    [SerializeField]
    private UIButton panelPrevButton;

    /// <summary>
    /// ページめくり（送る）ボタン。
    /// </summary>
    [SerializeField]
    private UIButton panelNextButton;

    /// <summary>
    /// 遷移ボタン。
    /// </summary>
    [SerializeField]
    private UIButton changeSceneButton;

    /// <summary>
    /// クエストナビゲーションの補足説明テキストです。
    /// </summary>
    [SerializeField]
    private SpriteText explanation;

    /// <summary>
    /// クエストナビゲーションのパネル（Prefab）マネージャーです。
    /// </summary>
    [SerializeField]
    private UIPanelManager panelManager;

    /// <summary>
    /// パネルの登録元であるPrefab
    /// </summary>
    [SerializeField]
    private GameObject questNavigationPanelPrefab;

    #region Local Members
    /// <summary>
    /// クエストリストのテーブル
    /// </summary>
    private List<string> _explanationTextList;

    /// <summary>
    /// 遷移先シーン名
    /// </summary>
    private string _nextSceneName;
    #endregion

    /// <summary>
    /// Wires the background's close button and the page buttons; the scene button is wired later in
    /// CheckBtnEnable, because its handler depends on the next scene's title.
    /// </summary>
    private void Start()
    {
        background.CloseButton.SetInputDelegate(OnClose);
        panelPrevButton.SetInputDelegate(OnPanelPrevButton);
        panelNextButton.SetInputDelegate(OnPanelNextButton);
    }

    private void Update()
    {
        // Runs every frame so the button states follow the current panel, however it changed.
        CheckBtnEnable();
    }

    /// <summary>
    /// Unity ナビゲーションを開始する。
    /// </summary>
    /// <param name="assetName">ナビゲーションメニュー用Asset名</param>
    /// <param name="nextSceneName">遷移先シーン名</param>
    public void StartQuestNavi(string assetName, string nextSceneName)
    {
        // An empty asset name does nothing: the indicator is not started and the previous scene
        // name is kept.
        if (string.IsNullOrEmpty(assetName))
        {
            return;
        }
        _nextSceneName = nextSceneName;
        GameModel.Current.IndicatorController.BeginIndicator();

        // The text table is fetched first, then the textures; the UI is built only inside the
        // texture callback, where x.Result is read.
        GameModel.Current.User.getQuestNaviTextTableAsync().OnComplete(x =>
        {
            GameModel.Current.AssetLoader.GetQuestNavigateShow(assetName,
                textures =>
    {
                        // Clears panels left by an earlier call and nulls the text list, so a
                        // table without this asset leaves captions on the fallback text.
                        Close(); // 画面が存在している場合は画面を閉じる

                        if (x.Result.ContainsKey(assetName))
                        {
                            _explanationTextList = x.Result[assetName];
                        }

                        Utility.SetActiveRecursively(this.gameObject, true);
                        var index = 0;
                        foreach (Texture2D texture in textures)
                        {
                            var panel = Instantiate(questNavigationPanelPrefab);
                            panel.transform.parent = panelManager.transform;
                            panelManager.AddChild(panel.gameObject);
                            // The panel index equals the texture's position, which
                            // GetExplanationText uses to pick the caption at that same position.
                            panel.GetComponent<UIPanel>().index = index;
                            var sprite = panel.GetComponent<SimpleSprite>();
                            var material = new Material(Shader.Find("Mobile/Unlit (Supports Lightmap)")); // マテリアルは気にしない
                            sprite.SetMaterial(material);
                            sprite.SetTexture(texture);
                            // A full 0 to 1 UV rect maps the whole texture onto the sprite.
                            sprite.SetUVs(new Rect(0f, 0f, 1f, 1f));


                            index++;
                        }
                        // Shows page 0 at once, without a transition.
                        panelManager.BringInImmediate(0);

                        if (panelManager.CurrentPanel != null)
                        {
                            explanation.Text = GetExplanationText(panelManager.CurrentPanel.index);
                        }

                        // Ends the indicator started above, then closes the web view and suspends
                        // the stacked tasks until OnClose resumes them.
                        GameModel.Current.IndicatorController.EndIndicator();
                        // 下に隠れている IPad の WebView を閉じておく。
                        GameModel.Current.WebViewController.Close();
                        
                        // スタックされているタスクを一時停止
                        GameModel.Current.SuspendTasks();
                    });
        });

    }

    /// <summary>
    /// ナビゲーションを閉じる。
    /// </summary>
    private void Close()
    {
        // Hides the whole object tree first, then removes and destroys the panels under the
        // manager and drops the text list.
        Utility.SetActiveRecursively(this.gameObject, false);
        // Panelをすべて消す
        for (int index = 0; index < panelManager.transform.childCount; index++)
        {
            var child = panelManager.transform.GetChild(index);
            panelManager.RemoveChild(child.gameObject);
            Destroy(child.gameObject);
        }
        _explanationTextList = null;
    }

    /// <summary>
    /// 探索クエストページを Web で開く。
    /// </summary>
    private void OpenQuestPage()
    {
        string tssid = GameModel.Current.User.TssID;
        GameModel.Current.WebViewController.Close();
        // Opens the same index URL that QuestController opens when no quest id is pending.
        string url = GameModel.Current.HtmlBaseURL + "/quest/index.php?TSSID=" + tssid;
        GameModel.Current.WebViewController.Open(url);
    }

    /// <summary>
    /// 遷移先シーンへ移動する
    /// </summary>
    private void MoveNavigationScene()
    {
        // Does nothing when no scene name was given.
        if (!string.IsNullOrEmpty(_nextSceneName))
        {
            GameModel.Current.SceneChanger.Change(_nextSceneName);
        }
    }

    /// <summary>
    /// パネルについての説明テキストを取得する
    /// </summary>
    private string GetExplanationText(int index)
    {
        var explanationText = string.Empty;
        try
        {
            // Any failure reading the entry, such as a null list or an index past its end, falls
            // back to the term-table text with the same prefix.
            explanationText = @"[#24162A]" + _explanationTextList[index]; // KVSの改行については \n で表現されている。
        }
        catch
        {
            explanationText = @"[#24162A]" + Solleren.TSS.Constant.Term.TermDefinition.Instance.Not_Exist_ResourceInfo;
        }

        // Turns the two characters backslash and n into a real line break; for example, the stored
        // text A\nB becomes two lines.
        explanationText = explanationText.Replace(@"\n", "\n");

        return explanationText;
    }

    /// <summary>
    /// １アイテム戻る のハンドラです。
    /// </summary>
    private void OnPanelPrevButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            panelManager.MoveBack();
            // The caption is read from the panel that is current after the move.
            explanation.Text = GetExplanationText(panelManager.CurrentPanel.index);
        }
    }

    /// <summary>
    /// １アイテム送る のハンドラです。
    /// </summary>
    private void OnPanelNextButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // On the last page, where the index equals the count minus one (index 2 with three
            // panels), Next leaves the guide. It closes, then opens the quest page when no scene
            // was given, or changes to that scene. Otherwise it brings in the following panel.
            var panels = panelManager.GetComponentsInChildren<UIPanel>();
            // 次に送ろうとしてるİパネルの位置が、パネルの数を超えていたら遷移する
            if (panels.Length - 1 == panelManager.CurrentPanel.index)
            {
                Close();
                if (string.IsNullOrEmpty(_nextSceneName))
                {
                    OpenQuestPage();
                }
                else
                {
                    MoveNavigationScene();
                }
            }
            else
            {
                panelManager.BringIn(panelManager.CurrentPanel.index + 1);
                explanation.Text = GetExplanationText(panelManager.CurrentPanel.index);
            }
        }
    }

    private void CheckBtnEnable()
    {
        // Nothing to update until a panel has been shown.
        if (this.panelManager.CurrentPanel == null)
        {
            return;
        }

        // 表示下限だったら戻ボタン無効化
        if (this.panelManager.CurrentPanel.index == 0)
        {
            // The enabled flag is written only when it differs from the wanted state.
            if (this.panelPrevButton.controlIsEnabled)
            {
                this.panelPrevButton.controlIsEnabled = false;
            }
        }
        else
        {
            if (!this.panelPrevButton.controlIsEnabled)
            {
                this.panelPrevButton.controlIsEnabled = true;
            }
        }

        // Panels are counted from the manager's children on every frame.
        var panels = panelManager.GetComponentsInChildren<UIPanel>();

        // 最終ページだったら送ボタン無効化
        if (panels.Length - 1 == panelManager.CurrentPanel.index)
        {
            // On the last page, Next is disabled and the scene button is shown.
            this.panelNextButton.controlIsEnabled = false;
            this.changeSceneButton.Hide(false);

            var title = string.Empty;
            // A title is used only when a scene name is set and listed in the table. An empty
            // title gives a close label wired to OnClose; otherwise the label is formatted with
            // the title and wired to OnChangeSceneButton. The delegate is reassigned every frame.
            if (!string.IsNullOrEmpty(_nextSceneName) && ReadOnlyMemory.SceneTitleTable.ContainsKey(_nextSceneName))
            {
                title = ReadOnlyMemory.SceneTitleTable[_nextSceneName].Title;
            }

            if (string.IsNullOrEmpty(title))
            {
                this.changeSceneButton.Text = Solleren.TSS.Constant.Term.TermDefinition.Instance.Close;
                ((AutoSpriteControlBase)this.changeSceneButton).SetInputDelegate(OnClose);
            }
            else
            {
                this.changeSceneButton.Text = string.Format(Solleren.TSS.Constant.Term.TermDefinition.Instance.GoTo, title);
                ((AutoSpriteControlBase)this.changeSceneButton).SetInputDelegate(OnChangeSceneButton);
            }
        }
        else
        {
            // On any earlier page, Next is enabled and the scene button is hidden.
            this.panelNextButton.controlIsEnabled = true;
            this.changeSceneButton.Hide(true);
        }
    }

    /// <summary>
    /// 遷移ボタン押下時のイベントです。
    /// </summary>
    /// <param name="ptr">入力イベント情報</param>
    private void OnChangeSceneButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // This handler is wired only when a title was found, which needs a non-empty scene
            // name, so MoveNavigationScene changes scene here.
            Close();
            MoveNavigationScene();
        }
    }

    /// <summary>
    /// 閉じるボタン押下時のイベント
    /// </summary>
    private void OnClose(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // This is the only exit path that resumes the tasks suspended in StartQuestNavi.
            Close();
            OpenQuestPage();
            GameModel.Current.ResumeTasks();
        }
    }
}
