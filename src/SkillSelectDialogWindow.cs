/*
 * Builds a column of skill rows from ButtonStruct entries, each row an instance of the column
 * prefab. Each row's SkillSelectColumn gets the entry's action, label, detail text and message.
 * SetDialogData rebuilds the rows, and either close button destroys them and dismisses the panel
 * manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Solleren.TSS.Constant;
using EZGUI;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class SkillSelectDialogWindow : MonoBehaviour
{
	[SerializeField]
	private CommonPanelBackground background;

	[SerializeField]
	private GameObject skillColumnPrefab;
	
	// 閉じるボタン
	[SerializeField]
	private UIButton closeButton;

	[SerializeField]
	private UIPanelManager panelManager;

	[SerializeField]
	private SpriteText message;

	private const int maxAddableSkillCount = 3;

	private List<GameObject> skillViewList = new List<GameObject>();

	#region Mono
	private void Start ()
	{
		background.CloseButton.SetInputDelegate(OnCloseButton);
		background.Title = TermDefinition.Instance.SkillAddUnion;
		closeButton.SetInputDelegate(OnCloseButton);
		closeButton.Text = TermDefinition.Instance.Close;
		message.Text = Constants.DefaultFontColorTag + TermDefinition.Instance.UnionSelectTheSkillMessage;

	}

	#endregion
	
	private void CreateSkillPrefab(ButtonStruct[] skillList)
	{
		// Rows are stacked downward 68.5 apart from y = 85, giving 85, 16.5 and -52 for three
		// rows. Entries beyond maxAddableSkillCount are not shown.
		float ySkillPos = 85f;

		// Rows from an earlier call are destroyed before the list is replaced.
		DestroySkillPrefab();
		skillViewList = new List<GameObject>();

		int position = Math.Min(skillList.Length, maxAddableSkillCount);
		Utility.SetActiveSelf(gameObject, true);
		// クローン生成
		for (int i = 0 ; i < position ; i++)
		{
			// 生成
			var skillObject = GameObject.Instantiate(skillColumnPrefab) as GameObject;
			// 親を自分にして、ポジションを設定
			skillObject.transform.parent = gameObject.transform;
			skillObject.transform.localPosition = new Vector3(0,ySkillPos,-0.1f);

			skillViewList.Add(skillObject);

			// Every shown entry needs skillMst set, but the two-argument ButtonStruct constructor
			// leaves it null.
			string strTargetText = skillList[i].skillMst.GetSkillDetailText(1);
			
			var skillSelectColumn = skillViewList[i].GetComponent<SkillSelectColumn>();
			skillSelectColumn.SetData(
				skillList[i].func,
				skillList[i].text,
				strTargetText,
				skillList[i].message );
			
			ySkillPos -= 68.5f;
			
		}

	}

	private void DestroySkillPrefab()
	{
		if (skillViewList != null)
		{
			foreach (var item in skillViewList)
			{
				// Unity defers Destroy to the end of the frame, and the list itself is not emptied
				// here.
				GameObject.Destroy(item);
			}
		}
	}
	
	private void OnCloseButton(ref POINTER_INFO ptr)
	{
		if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
		{
			DestroySkillPrefab();
			panelManager.Dismiss();
		}
	}
	
	public void SetDialogData(string confirmationText, ButtonStruct[] skillList, ButtonStruct back)
	{
		CreateSkillPrefab(skillList);

	}
	
	private void OnInput(ref POINTER_INFO ptr)
	{
		if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			// The tapped button's data must hold a ButtonStruct, whose func is run directly.
			ExecFunc((ButtonStruct)(ptr.targetObj.gameObject.GetComponent<UIButton>().data));
		}
	}

	private void ExecFunc(ButtonStruct buttonStruct)
	{
		buttonStruct.func();
	}

	public class ButtonStruct
	{
		/// <summary>
		/// スキルボタンのテキスト
		/// </summary>
		public string text;
		/// <summary>
		/// スキルボタン選択時のメッセージ
		/// </summary>
		public string message;
		/// <summary>
		/// スキルボタン選択時の処理
		/// </summary>
		public Action func;
		/// <summary>
		/// スキルのマスタ
		/// </summary>
		public SkillMaster skillMst;

		public ButtonStruct(string text, Action func)
			: this(text, func, null, null)
		{
		}

		public ButtonStruct(string text, Action func, SkillMaster skillMst, string message)
		{
			this.text = text;
			this.func = func;
			this.message = message;
			this.skillMst = skillMst;
			
		}
	}
}
