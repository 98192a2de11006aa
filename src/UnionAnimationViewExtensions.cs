using System.Collections.Generic;
using Solleren.TSS.Models;

/// <summary>
/// UnionAnimationView の呼び出しを、UnionDeckView が渡す引数名で受ける
/// </summary>
public static class UnionAnimationViewExtensions
{
	/// <summary>
	/// データ設定. limitBreakSkillId は限界突破で変化するスキルID (SetData の operatedSkillId).
	/// </summary>
	public static void SetData(this UnionAnimationView view, CardModelBase cardModel, int baseCardId, IEnumerable<int> materialCardIds, int? limitBreakSkillId)
	{
		view.SetData(cardModel, baseCardId, materialCardIds, limitBreakSkillId);
	}
}
