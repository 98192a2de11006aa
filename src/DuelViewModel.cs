/*
 * Static helpers that turn duel grades and result types into sprite UV rects and rank names. Rank
 * icons come from a five-column grid on one atlas. Rank names are looked up by 1-based grade in
 * the term definitions, with "???" outside the accepted range.
 */
using Solleren.TSS.Models;
using UnityEngine;

public class DuelViewModel
{
	private static readonly Rect rankUpBattleSpriteUVs = new Rect(0.5488281f, 0.001953125f, 0.44921875f, 0.115234375f);

	private static readonly Rect rankDownBattleSpriteUVs = new Rect(0.5488281f, 0.119140625f, 0.44921875f, 0.115234375f);

	private static int rewardMaxNormalRank = 20;

	/// <summary>
	/// Grades are 1-based cells of a five-wide grid, each 190 by 96 in a 950-unit texture: grade 7
	/// gives index 6, column 1, row 1, so x = 0.2 and y ≈ 0.101, with width 190/950 and height
	/// 96/950.
	/// </summary>
	public static Rect GetDuelRankIconUVs(int grade)
	{
		int index = grade - 1;
		float x = 190f * (float)(index % 5) / 950f;
		float y = 96f * (float)(index / 5) / 950f;
		float width = 0.2f;
		float height = 0.101052634f;
		return new Rect(x, y, width, height);
	}

	/// <summary>
	/// Type 1 gives the rank-up sprite and 2 the rank-down sprite; null or any other value gives an
	/// all-zero Rect.
	/// </summary>
	public static Rect GetRankBattleSpriteUVs(int? type)
	{
		Rect result = default(Rect);
		if (type != null)
		{
			switch (type.Value)
			{
			case 1:
				result = DuelViewModel.rankUpBattleSpriteUVs;
				return result;
			case 2:
				result = DuelViewModel.rankDownBattleSpriteUVs;
				return result;
			}
		}
		return result;
	}

	/// <summary>
	/// Builds a new 33-entry array on each call; entry i holds the name for grade i + 1.
	/// </summary>
	private static string[] GetDuelRankStrings()
	{
		return new string[]
		{
			TermDefinition.Instance.DuelRank001,
			TermDefinition.Instance.DuelRank002,
			TermDefinition.Instance.DuelRank003,
			TermDefinition.Instance.DuelRank004,
			TermDefinition.Instance.DuelRank005,
			TermDefinition.Instance.DuelRank006,
			TermDefinition.Instance.DuelRank007,
			TermDefinition.Instance.DuelRank008,
			TermDefinition.Instance.DuelRank009,
			TermDefinition.Instance.DuelRank010,
			TermDefinition.Instance.DuelRank011,
			TermDefinition.Instance.DuelRank012,
			TermDefinition.Instance.DuelRank013,
			TermDefinition.Instance.DuelRank014,
			TermDefinition.Instance.DuelRank015,
			TermDefinition.Instance.DuelRank016,
			TermDefinition.Instance.DuelRank017,
			TermDefinition.Instance.DuelRank018,
			TermDefinition.Instance.DuelRank019,
			TermDefinition.Instance.DuelRank020,
			TermDefinition.Instance.DuelRank021,
			TermDefinition.Instance.DuelRank022,
			TermDefinition.Instance.DuelRank023,
			TermDefinition.Instance.DuelRank024,
			TermDefinition.Instance.DuelRank025,
			TermDefinition.Instance.DuelRank026,
			TermDefinition.Instance.DuelRank027,
			TermDefinition.Instance.DuelRank028,
			TermDefinition.Instance.DuelRank029,
			TermDefinition.Instance.DuelRank030,
			TermDefinition.Instance.DuelRank031,
			TermDefinition.Instance.DuelRank032,
			TermDefinition.Instance.DuelRank033
		};
	}

	/// <summary>
	/// Reads the reward grade from GameModel.Current.Duel; returns empty when it is null and "???"
	/// for grades outside 1 to 20, such as 21.
	/// </summary>
	public static string GetRewardDuelRankString()
	{
		string result = string.Empty;
		int? rewardGrade = GameModel.Current.Duel.RewardGrade;
		if (rewardGrade != null)
		{
			int index = rewardGrade.Value - 1;
			if (0 <= index && index < DuelViewModel.rewardMaxNormalRank)
			{
				result = DuelViewModel.GetDuelRankStrings()[index];
			}
			else
			{
				result = "???";
			}
		}
		return result;
	}

	/// <summary>
	/// Accepts grades 1 to 33; 0 or 34, for example, yields "???".
	/// </summary>
	public static string GetDuelRankString(int duelRank)
	{
		string result = "???";
		int index = duelRank - 1;
		if (0 <= index && index < DuelViewModel.GetDuelRankStrings().Length)
		{
			result = DuelViewModel.GetDuelRankStrings()[index];
		}
		return result;
	}
}
