using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

/// <summary>
/// フルスクリーンイラストコンポーネントクラス
/// </summary>
public class CardFullScreenIllust : MonoBehaviour
{
	/// <summary>
	/// Instantiated lazily on the first ShowFullScreenIllust call, not in Awake.
	/// </summary>
	[SerializeField]
	private GameObject cardIllustPrefab;
	/// <summary>
	/// フルスクリーンイラストのコンポーネントを保持する
	/// </summary>
	private CardIllustView cardIllustView;
	/// <summary>
	/// カード番号
	/// </summary>
	private int cardNumber;
	/// <summary>
	/// レベル
	/// </summary>
	private int level;

	/// <summary>
	/// カード番号とレベルを保存する
	/// </summary>
	/// <param name="cardNumber">カード番号</param>
	/// <param name="level">レベル</param>
	public void SetParams(int cardNumber, int level)
	{
		// Stores the values only; they are read when ShowFullScreenIllust opens the illustration.
		this.cardNumber = cardNumber;
		this.level = level;
		// Hides an illustration left open for a previous card so it does not stay on screen after
		// the card changes.
		if (this.cardIllustView != null)
		{
			// フルスクリーンイラストを非アクティブにする
			Utility.SetActiveRecursively(this.cardIllustView.gameObject, false);
		}
	}

	/// <summary>
	/// フルスクリーンイラストを表示する
	/// </summary>
	/// <param name="mat">マテリアル</param>
	public void ShowFullScreenIllust(Material mat)
	{
		// One view is created and reused; later calls only reopen it with the stored card number
		// and level.
		if (this.cardIllustView == null)
		{
			// The rotation is applied once at creation, so it also holds for every reopen.
			this.cardIllustView = Utility.InstantiateGetComponent<CardIllustView>(this.gameObject, cardIllustPrefab);
			// Z軸を中心に90度回転させて表示させる
			this.cardIllustView.transform.rotation = Quaternion.AngleAxis(90, Vector3.forward);
		}
		// イラストを開く
		this.cardIllustView.Open(cardNumber, level, mat);
	}
}
