using Solleren.TSS.RPC;

/// <summary>
/// 同盟の役職の名前（User.AlliancePostType と比べる）。Normal は役職の無い一般の同盟員
/// </summary>
public static class AlliancePostType
{
	public const AlliancePost Normal = AlliancePost.None;
}
