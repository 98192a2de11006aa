using Solleren.TSS.Models;


/// <summary>
/// RecommendedAllianceProfileMockInitializer の概要の説明です
/// </summary>
public class RecommendedAllianceProfileMockInitializer : IMockInitializer
{
	public RecommendedAllianceProfileMockInitializer()
	{
	}
	
	/// <summary>
	/// モックデータを作成する
	/// </summary>
	public void InitializeMock()
	{

	}
}
